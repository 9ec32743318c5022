/*
 * Lets the user pick a biller within a fixed category, builds up to five customer-parameter input
 * boxes for that biller, and sends the entered values as a bill-fetch request. The biller is
 * chosen on BillerNameScreen, opened when the biller-name box gains focus. On return, OnAppearing
 * reads BillerNameScreen.BillerNamevalue, resolves the biller id, loads the category's billers,
 * and checks the biller's status. When BillPaymentScreen.Flag is "false" it then calls
 * CustomerDetails, which fetches the field definitions and hands them to AddFields to configure
 * Text1 to Text5. State is shared through static fields here and static members of AppState and
 * BBPSViewModel, so values outlive a single screen instance.
 */
namespace OblaVo.Views.BBPS
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Acr.UserDialogs;
    using ElveTro.Models;
    using PrineRo.FHttpClient.AppState;
    using PrineRo.Popup;
    using OblaVo.ViewModels;
    using PrineRo.Views.OtherServices;
    using Rg.Plugins.Popup.Services;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    /// <summary>
    /// Class for biller details screen.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BbpsDetailsScreen : ContentPage
    {
        /// <summary>
        /// Set in OnAppearing from the PaymentAmtExactness of the biller whose name matches the
        /// chosen one; being static, it keeps the last biller's value across screen instances.
        /// </summary>
        public static string amountEnableDisableflag = "";
        /// <summary>
        /// Set to true by each recognised mode branch in CustomerDetails; when true, the field
        /// definitions are fetched and laid out, otherwise all five boxes are hidden.
        /// </summary>
        public bool checkbillmode;
        /// <summary>
        /// Category passed to the constructor; OnAppearing writes it back into the read-only
        /// category box on every appearance.
        /// </summary>
        public static string category ;
        /// <summary>
        /// Used only by the catch block in OnAppearing to hide the loading indicator when setup
        /// fails.
        /// </summary>
        LoaderViewModel lovm = new LoaderViewModel();
        public static string id;
        /// <summary>
        /// Resolved from the chosen biller name in OnAppearing, then used for the status lookup,
        /// the field lookup in CustomerDetails and the request in FetchBill_Clicked.
        /// </summary>
        public static string billerid;
        /// <summary>
        /// Copy of the name shown in the biller-name box, used to look up billerid.
        /// </summary>
        public static string billername;
    
        /// <summary>
        /// Snapshot of bbpsvm.observableBillerList taken after GetBillerByCategory, searched by
        /// name for the payment-amount exactness.
        /// </summary>
        List<Biller> billerList = new List<Biller>();
        /// <summary>
        /// Field definitions returned by GetFields; static, and cleared in OnAppearing before a new
        /// biller is loaded.
        /// </summary>
        public static List<CustomerParams> billerField = new List<CustomerParams>();
        /// <summary>
        /// Working list read by AddFields; it is cleared before each load because CustomerDetails
        /// appends to it, and AddFields may rewrite an entry's name or MaxLength in place.
        /// </summary>
        List<CustomerParams> list = new List<CustomerParams>();
        /// <summary>
        /// Binding context of the page and the source of every biller and field lookup except the
        /// bill fetch itself.
        /// </summary>
        BBPSViewModel bbpsvm = new BBPSViewModel();
        /// <summary>
        /// Number of customer fields for the current biller. AddFields has branches only for 1 to
        /// 5; any other value, including 0, configures no box.
        /// </summary>
        public static int count;
        /// <summary>
        /// Minimum lengths of the five boxes, held statically. Each AddFields branch writes only
        /// the slots up to count, so higher slots keep values from an earlier biller.
        /// </summary>
        public static int minlength1;
        public static int minlength2;
        public static int minlength3;
        public static int minlength4;
        public static int minlength5;


        public string amountEnableDisable = ""; 


        /// <summary>
        /// Initializes a new instance of the <see cref="BbpsDetailsScreen"/> class.
        /// </summary>
        public BbpsDetailsScreen(string Category)
        {
            // Must run before any named control such as paymentAmount or BillerCategory is
            // touched, because those fields are filled by the XAML load.
            this.InitializeComponent();
            this.InitializeScreen();
            // The amount box stays hidden until AddFields finds a field flagged for the payment
            // amount.
            paymentAmount.IsVisible = false;
            
            // Both flags start as "N" for every new screen, so a previous biller's amount or fee
            // setting does not apply before fields are loaded.
            AppState.payment_amount_flag = "N";
            AppState.conve_amount_flag = "N";
            category = Category;
            BillerName.EntryText = "";
            // The panel with the customer fields stays hidden until CustomerDetails shows it.
            DynamicStack.IsVisible = false;
            BillerCategory.EntryText = category;
            // The category comes from the caller and cannot be edited here.
            BillerCategory.IsEnabled = false;
        }
        void InitializeScreen()
        {
            // Binds the XAML to the same view model instance used for biller lookups, so bound
            // values reflect those lookups.
            this.BindingContext = bbpsvm;

        }

        /// <summary>
        /// Builds the authenticator list from the five boxes, pairing each label (Text) with the
        /// typed value (EntryText). Blank boxes are skipped, so if only Text1 and Text3 are filled
        /// the list holds two entries, in that order. The list goes with billerid to
        /// GetBillDetailsBillDesk on a fresh BBPSViewModel, not on bbpsvm.
        /// </summary>
        private async void FetchBill_Clicked(object sender, EventArgs e)
        {
            BillFetchAppRequest billFetch = new BillFetchAppRequest();
            billFetch.auth = new List<BillDeskAuthenticator>();

            if (!string.IsNullOrEmpty(Text1.EntryText))
                billFetch.auth.Add(new BillDeskAuthenticator { authenticatorName = Text1.Text, authenticatorValue = Text1.EntryText });
            if (!string.IsNullOrEmpty(Text2.EntryText))
                billFetch.auth.Add(new BillDeskAuthenticator { authenticatorName = Text2.Text, authenticatorValue = Text2.EntryText });
            if (!string.IsNullOrEmpty(Text3.EntryText))
                billFetch.auth.Add(new BillDeskAuthenticator { authenticatorName = Text3.Text, authenticatorValue = Text3.EntryText });
            if (!string.IsNullOrEmpty(Text4.EntryText))
                billFetch.auth.Add(new BillDeskAuthenticator { authenticatorName = Text4.Text, authenticatorValue = Text4.EntryText });
            if (!string.IsNullOrEmpty(Text5.EntryText))
                billFetch.auth.Add(new BillDeskAuthenticator { authenticatorName = Text5.Text, authenticatorValue = Text5.EntryText });
            // Only the auth list from billFetch is passed; the request object just serves to hold
            // it.
            await new BBPSViewModel().GetBillDetailsBillDesk(billerid, billFetch.auth, "656t3");
        }

        /// <summary>
        /// Runs on every appearance, including the return from BillerNameScreen, which is how a
        /// newly chosen biller gets loaded.
        /// </summary>
        protected async override void OnAppearing()
        {


            base.OnAppearing();

            // Hides the field panel and each box before anything is reloaded; each box ends up
            // hidden because false is the last value set.
            DynamicStack.IsVisible = false;
            Text1.Visibility = true;
            Text1.Visibility = false;
            Text2.Visibility = true;
            Text2.Visibility = false;
            Text3.Visibility = true;
            Text3.Visibility = false;
            Text4.Visibility = true;
            Text4.Visibility = false;
            Text5.Visibility = true;
            Text5.Visibility = false;

            BillerCategory.EntryText = category;
            BillerCategory.IsEnabled = false;
            // Does nothing further until a biller has been chosen; both back handlers reset this
            // value to null, so a later visit starts without one.
            if (BillerNameScreen.BillerNamevalue != null)
            {
                UserDialogs.Instance.ShowLoading("Processing .. ");
                // Keeps the loading indicator up for a fixed five seconds before any lookup
                // begins.
                await Task.Delay(5000);
                try
                {
                    string Billername = BillerNameScreen.BillerNamevalue;
                    BillerName.IsEnabled = true;
                    BillerName.EntryText = Billername;
                    billername = BillerName.EntryText;
                    // The id is resolved from the displayed name, so the name must match what the
                    // view model knows.
                    billerid = bbpsvm.GetBillerID(billername);
                    // Reloads the billers for the category identified by BillerNameScreen.idNo so
                    // their payment-amount exactness can be read.
                    await bbpsvm.GetBillerByCategory(BillerNameScreen.idNo, "IND");
                    billerList = bbpsvm.observableBillerList.ToList<Biller>();
                    // FirstOrDefault yields null when no biller has exactly this name; reading
                    // PaymentAmtExactness then throws, and control passes to the catch block with
                    // the fields not loaded.
                    amountEnableDisableflag = billerList.FirstOrDefault(s => s.BillerName == Billername).PaymentAmtExactness;
                    ElveTro.Models.BillDesk.BillDeskRetrieveBillerByBillerIdResponse biller = await bbpsvm.GetBillDeskRetrieveBillerByBillerIdRequest(billerid);
                    // An inactive biller only triggers an error popup; setup carries on and the
                    // fields are still built.
                    if(biller.biller_status != "ACTIVE")
                    {
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(Billername + " is not active. ", 1), true);
                    }
                    MobileNumber.EntryText = "";
                    // Both lists are cleared before loading because CustomerDetails appends to
                    // list; without this a second biller's fields would follow the first one's and
                    // count would be their sum.
                    billerField.Clear();
                    list.Clear();
                    // Fields are loaded only when BillPaymentScreen.Flag holds the string "false";
                    // otherwise the panel stays hidden.
                    if(BillPaymentScreen.Flag == "false")
                        await CustomerDetails();
                    // Clears any values typed for a previous biller after the boxes are
                    // reconfigured.
                    Text1.EntryText = null;
                    Text2.EntryText = null;
                    Text3.EntryText = null;
                    Text4.EntryText = null;
                    Text5.EntryText = null;

                    // The loading indicator is hidden here only on success; the catch block hides
                    // it through lovm instead.
                    UserDialogs.Instance.HideLoading();
                }
                catch (Exception ex)
                {
                    // The exception is not shown to the user; the loading indicator is removed and
                    // the name box's label background is reset.
                    ex.ToString();
                    await lovm.HideLoading();
                    // Reads the colour from application resources, so the key BackgroundColorWhite
                    // must be defined there for this cast to succeed.
                    BillerName.LabelBackground = (Color)Application.Current.Resources["BackgroundColorWhite"];
                }
            }
        }

        /// <summary>
        /// Chooses how the field panel is shown from a mode value, loads the biller's field
        /// definitions into list, sets count and calls AddFields. Because mode is set to "3" just
        /// below, the mode "3" branch is the one that runs: the panel and fetch button are shown,
        /// the pay button is hidden and checkbillmode becomes true.
        /// </summary>
        public async Task CustomerDetails()
        {
            string mode = "3";
           
            if (mode == "ex")
            {
                await DisplayAlert(AppState.BankName, AppState.Something_Went_Wrong, "OK");
                await Navigation.PopAsync();
            }
            else
            {
                if (mode == "1")
                {
                    DynamicStack.IsVisible = true;
                    fetchbill.IsVisible = true;
                    pay.IsVisible = false;
                    checkbillmode = true;
                }
                else if (mode == "2")
                {
                    DynamicStack.IsVisible = true;
                    pay.IsVisible = true;
                    fetchbill.IsVisible = false;
                    checkbillmode = true;
                }
                else if (mode == "3")
                {
                    DynamicStack.IsVisible = true;
                    fetchbill.IsVisible = true;
                    pay.IsVisible = false;
                    checkbillmode = true;
                }
                else
                {
                    await DisplayAlert(AppState.BankName, AppState.Something_Went_Wrong, "OK");
                    await Navigation.PopAsync();
                }
                // With checkbillmode true, the definitions for billerid are copied into list in
                // order, so list[0] drives Text1, list[1] drives Text2, and so on.
                if (checkbillmode)
                {
                    billerField = await bbpsvm.GetFields(billerid);
                    foreach (CustomerParams param in billerField)
                    {
                        list.Add(param);
                    }
                    // count is taken from list, which OnAppearing cleared beforehand, so it equals
                    // the number of definitions just fetched.
                    count = list.Count;
                    // AddFields contains no await, so although it is declared async it finishes
                    // its whole layout before this call returns.
                    AddFields();
                }
                else
                {
                    // Leaves all five boxes hidden, each ending on false.
                    Text1.Visibility = true;
                    Text1.Visibility = false;
                    Text2.Visibility = true;
                    Text2.Visibility = false;
                    Text3.Visibility = true;
                    Text3.Visibility = false;
                    Text4.Visibility = true;
                    Text4.Visibility = false;
                    Text5.Visibility = true;
                    Text5.Visibility = false;
                }
            }
        }

        /// <summary>
        /// Configures one box per field for count values 1 to 5. A field name is either a plain
        /// label or a pipe-separated form such as "Amount|Y", where the part after the first pipe
        /// is a flag. "Y" marks the payment amount, and "BOU_CONV_FEE" marks a convenience fee
        /// whose value is taken from MinLength. Each pipe field writes payment_amount_flag as "Y"
        /// or "N", so later fields overwrite earlier ones, and the final step uses amountField to
        /// restore "Y". The paymentAmount box is shown only when the flag ends as "Y".
        /// </summary>
        public async void AddFields()
        {
            paymentAmount.IsVisible = false;
            // Checks all fields up front for a "Y" flag. Example: "Amount|Y" followed by "Consumer
            // No|N" leaves payment_amount_flag at "N" after the per-field code, but amountField is
            // true, so the flag is set back to "Y" at the end.
            bool amountField = count >= 1 && count <= 5 && list.Take(count).Any(p => p.name.Contains('|') && p.name.Split('|')[1] == "Y");
            // Five fields: all five boxes are shown and each is configured from the entry at the
            // same position.
            if (count == 5)
            {
                Text1.Visibility = true;
                Text2.Visibility = true;
                Text3.Visibility = true;
                Text4.Visibility = true;
                Text5.Visibility = true;

                // A pipe name sets the flags and puts only the part before the pipe in the box
                // label; a plain name is used whole and is also recorded in
                // BBPSViewModel.textlabel1 and AppState.Custmorercase1.
                if (list[0].name.Contains('|'))
                {
                    string reference0 = list[0].name.Split('|')[0];
                    if (list[0].name.Split('|')[1] == "Y")
                    {
                        AppState.payment_amount_flag = "Y";
                        Text1.Text = list[0].name.Split('|')[0];
                    }
                    else
                    {
                        AppState.payment_amount_flag = "N";
                    }
                    if (list[0].name.Split('|')[1] == "BOU_CONV_FEE")
                    {
                        if (!string.IsNullOrEmpty(list[0].MinLength.ToString()))
                        {
                            // The fee amount is read from MinLength and converted to double;
                            // conve_amount_flag then tells later code that a fee applies.
                            AppState.conve_amount = (double)list[0].MinLength;
                            AppState.conve_amount_flag = "Y";
                        }
                    }
                    // Assigned whatever the flag, so the label never shows the pipe suffix.
                    Text1.Text = list[0].name.Split('|')[0];

                }
                else
                {
                    // textlabel and Custmorercase slots are written only for plain names in this
                    // branch, so for pipe names they keep earlier values.
                    Text1.Text = list[0].name;
                    BBPSViewModel.textlabel1 = list[0].name;
                    AppState.Custmorercase1 = list[0].name;

                }
                if (list[1].name.Contains('|'))
                {
                    string reference1 = list[1].name.Split('|')[0];
                    if (list[1].name.Split('|')[1] == "Y")
                    {
                        AppState.payment_amount_flag = "Y";
                        Text2.Text = list[1].name.Split('|')[0];
                    }
                    else
                    {
                        AppState.payment_amount_flag = "N";
                    }
                    if (list[1].name.Split('|')[1] == "BOU_CONV_FEE")
                    {
                        if (!string.IsNullOrEmpty(list[1].MinLength.ToString()))
                        {
                            AppState.conve_amount = (double)list[1].MinLength;
                            AppState.conve_amount_flag = "Y";
                        }
                    }
                    // The stored entry's name is replaced with its label part, so later reads of
                    // list[1].name no longer see the flag.
                    list[1].name = reference1;
                    Text2.Text = list[1].name;

                }
                else
                {
                    Text2.Text = list[1].name;
                    BBPSViewModel.textlabel2 = list[1].name;
                    AppState.Custmorercase2 = list[1].name;

                }
                if (list[2].name.Contains('|'))
                {
                    string reference2 = list[2].name.Split('|')[0];
                    if (list[2].name.Split('|')[1] == "Y")
                    {
                        AppState.payment_amount_flag = "Y";
                        Text3.Text = list[2].name.Split('|')[0];
                    }
                    else
                    {
                        AppState.payment_amount_flag = "N";
                    }
                    if (list[2].name.Split('|')[1] == "BOU_CONV_FEE")
                    {
                        if (!string.IsNullOrEmpty(list[2].MinLength.ToString()))
                        {
                            AppState.conve_amount = (double)list[2].MinLength;
                            AppState.conve_amount_flag = "Y";
                        }
                    }
                    list[2].name = reference2;
                    Text3.Text = list[2].name;

                }
                else
                {
                    Text3.Text = list[2].name;
                    BBPSViewModel.textlabel3 = list[2].name;
                    AppState.Custmorercase3 = list[2].name;

                }
                if (list[3].name.Contains('|'))
                {
                    string reference3 = list[3].name.Split('|')[0];
                    if (list[3].name.Split('|')[1] == "Y")
                    {
                        AppState.payment_amount_flag = "Y";
                        Text4.Text = list[3].name.Split('|')[0];
                    }
                    else
                    {
                        AppState.payment_amount_flag = "N";
                    }
                    if (list[3].name.Split('|')[1] == "BOU_CONV_FEE")
                    {
                        if (!string.IsNullOrEmpty(list[3].MinLength.ToString()))
                        {
                            AppState.conve_amount = (double)list[3].MinLength;
                            AppState.conve_amount_flag = "Y";
                        }
                    }
                    list[3].name = reference3;
                    Text4.Text = list[3].name;

                }
                else
                {
                    Text4.Text = list[3].name;
                    BBPSViewModel.textlabel4 = list[3].name;
                    AppState.Custmorercase4 = list[3].name;
                }
                if (list[4].name.Contains('|'))
                {
                    string reference4 = list[4].name.Split('|')[0];
                    if (list[4].name.Split('|')[1] == "Y")
                    {
                        AppState.payment_amount_flag = "Y";
                        Text5.Text = list[4].name.Split('|')[0];
                    }
                    else
                    {
                        AppState.payment_amount_flag = "N";
                    }
                    if (list[4].name.Split('|')[1] == "BOU_CONV_FEE")
                    {
                        if (!string.IsNullOrEmpty(list[4].MinLength.ToString()))
                        {
                            AppState.conve_amount = (double)list[4].MinLength;
                            AppState.conve_amount_flag = "Y";
                        }
                    }
                    list[4].name = reference4;
                    Text5.Text = list[4].name;

                }
                else
                {
                    Text5.Text = list[4].name;
                    BBPSViewModel.textlabel5 = list[4].name;
                    AppState.Custmorercase5 = list[4].name;
                }

                // Keyboard type, maximum length, minimum length and mandatory setting are copied
                // from the matching definition; in this branch a MaxLength of 0 is passed to the
                // box unchanged.
                Text1.StringKeyboard = list[0].FieldType;
                Text2.StringKeyboard = list[1].FieldType;
                Text3.StringKeyboard = list[2].FieldType;
                Text4.StringKeyboard = list[3].FieldType;
                Text5.StringKeyboard = list[4].FieldType;

                Text1.MaxLength = list[0].MaxLength;
                Text2.MaxLength = list[1].MaxLength;
                Text3.MaxLength = list[2].MaxLength;
                Text4.MaxLength = list[3].MaxLength;
                Text5.MaxLength = list[4].MaxLength;

                minlength1 = list[0].MinLength;
                minlength2 = list[1].MinLength;
                minlength3 = list[2].MinLength;
                minlength4 = list[3].MinLength;
                minlength5 = list[4].MinLength;
                Text1.IsMandatory = list[0].IsMandatory;
                Text2.IsMandatory = list[1].IsMandatory;
                Text3.IsMandatory = list[2].IsMandatory;
                Text4.IsMandatory = list[3].IsMandatory;
                Text5.IsMandatory = list[4].IsMandatory;
            }
            else if (count == 4)
            {
                Text1.Visibility = true;
                Text2.Visibility = true;
                Text3.Visibility = true;
                Text4.Visibility = true;
                if (list[0].name.Contains('|'))
                {
                    string reference0 = list[0].name.Split('|')[0];
                    if (list[0].name.Split('|')[1] == "Y")
                    {
                        AppState.payment_amount_flag = "Y";
                        Text1.Text = list[0].name.Split('|')[0];

                    }
                    else
                    {
                        AppState.payment_amount_flag = "N";

                    }
                    if (list[0].name.Split('|')[1] == "BOU_CONV_FEE")
                    {
                        if (!string.IsNullOrEmpty(list[0].MinLength.ToString()))
                        {
                            AppState.conve_amount = (double)list[0].MinLength;
                            AppState.conve_amount_flag = "Y";
                        }
                    }

                    // The label is the part before the first pipe, e.g. "Consumer No|N" gives
                    // "Consumer No".
                    Text1.Text = reference0;
                }
                else
                {
                    Text1.Text = list[0].name;
                    BBPSViewModel.textlabel1 = list[0].name;
                    AppState.Custmorercase1 = list[0].name;
                }
                if (list[1].name.Contains('|'))
                {
                    string reference1 = list[1].name.Split('|')[0];
                    if (list[1].name.Split('|')[1] == "Y")
                    {
                        AppState.payment_amount_flag = "Y";
                        Text2.Text = list[1].name.Split('|')[0];
                    }
                    else
                    {
                        AppState.payment_amount_flag = "N";
                    }
                    if (list[1].name.Split('|')[1] == "BOU_CONV_FEE")
                    {
                        if (!string.IsNullOrEmpty(list[1].MinLength.ToString()))
                        {
                            AppState.conve_amount = (double)list[1].MinLength;
                            AppState.conve_amount_flag = "Y";
                        }
                    }
                    Text2.Text = reference1;

                }
                else
                {
                    Text2.Text = list[1].name;
                    BBPSViewModel.textlabel2 = list[1].name;
                    AppState.Custmorercase2 = list[1].name;
                }
                if (list[2].name.Contains('|'))
                {
                    string reference2 = list[2].name.Split('|')[0];
                    if (list[2].name.Split('|')[1] == "Y")
                    {
                        AppState.payment_amount_flag = "Y";
                        Text3.Text = list[2].name.Split('|')[0];
                    }
                    else
                    {
                        AppState.payment_amount_flag = "N";
                    }
                    if (list[2].name.Split('|')[1] == "BOU_CONV_FEE")
                    {
                        if (!string.IsNullOrEmpty(list[2].MinLength.ToString()))
                        {
                            AppState.conve_amount = (double)list[2].MinLength;
                            AppState.conve_amount_flag = "Y";
                        }
                    }
                    Text3.Text = reference2;

                }
                else
                {
                    Text3.Text = list[2].name;
                    BBPSViewModel.textlabel3 = list[2].name;
                    AppState.Custmorercase3 = list[2].name;

                }
                if (list[3].name.Contains('|'))
                {
                    string reference3 = list[3].name.Split('|')[0];
                    if (list[3].name.Split('|')[1] == "Y")
                    {
                        AppState.payment_amount_flag = "Y";
                        Text4.Text = list[3].name.Split('|')[0];
                    }
                    else
                    {
                        AppState.payment_amount_flag = "N";
                    }
                    if (list[3].name.Split('|')[1] == "BOU_CONV_FEE")
                    {
                        if (!string.IsNullOrEmpty(list[3].MinLength.ToString()))
                        {
                            AppState.conve_amount = (double)list[3].MinLength;
                            AppState.conve_amount_flag = "Y";
                        }
                    }
                    Text4.Text = reference3;

                }
                else
                {
                    Text4.Text = list[3].name;
                    BBPSViewModel.textlabel4 = list[3].name;
                    AppState.Custmorercase4 = list[3].name;

                }
                // These overwrite the textlabel values with the full names; since this branch does
                // not rewrite list names, a pipe name such as "Amount|Y" is stored with its
                // suffix.
                BBPSViewModel.textlabel1 = list[0].name;
                BBPSViewModel.textlabel2 = list[1].name;
                BBPSViewModel.textlabel3 = list[2].name;
                BBPSViewModel.textlabel4 = list[3].name;
                Text1.StringKeyboard = list[0].FieldType;
                Text2.StringKeyboard = list[1].FieldType;
                Text3.StringKeyboard = list[2].FieldType;
                Text4.StringKeyboard = list[3].FieldType;

                Text1.MaxLength = list[0].MaxLength;
                Text2.MaxLength = list[1].MaxLength;
                Text3.MaxLength = list[2].MaxLength;
                Text4.MaxLength = list[3].MaxLength;

                minlength1 = list[0].MinLength;
                minlength2 = list[1].MinLength;
                minlength3 = list[2].MinLength;
                minlength4 = list[3].MinLength;
                Text1.IsMandatory = list[0].IsMandatory;
                Text2.IsMandatory = list[1].IsMandatory;
                Text3.IsMandatory = list[2].IsMandatory;
                Text4.IsMandatory = list[3].IsMandatory;
                // The Custmorercase slots are likewise set to the full names, replacing those
                // written above.
                AppState.Custmorercase1 = list[0].name;
                AppState.Custmorercase2 = list[1].name;
                AppState.Custmorercase3 = list[2].name;
                AppState.Custmorercase4 = list[3].name;
                // The unused fifth slot is cleared so a previous biller's fifth field name does
                // not remain.
                AppState.Custmorercase5 = null;
                // A MaxLength of 0 is replaced by 20 in the stored definitions, and the boxes are
                // assigned again below because they already received the raw values.
                for (int i = 0; i < 4; i++)
                {
                    if (list[i].MaxLength == 0)
                    {
                        list[i].MaxLength = 20;
                    }
                }
                Text1.MaxLength = list[0].MaxLength;
                Text2.MaxLength = list[1].MaxLength;
                Text3.MaxLength = list[2].MaxLength;
                Text4.MaxLength = list[3].MaxLength;

            }
            else if (count == 3)
            {
                Text1.Visibility = true;
                Text2.Visibility = true;
                Text3.Visibility = true;
                if (list[0].name.Contains('|'))
                {
                    string reference0 = list[0].name.Split('|')[0];
                    if (list[0].name.Split('|')[1] == "Y")
                    {
                        AppState.payment_amount_flag = "Y";
                        Text1.Text = list[0].name.Split('|')[0];
                    }
                    else
                    {
                        AppState.payment_amount_flag = "N";
                    }
                    if (list[0].name.Split('|')[1] == "BOU_CONV_FEE")
                    {
                        if (!string.IsNullOrEmpty(list[0].MinLength.ToString()))
                        {
                            AppState.conve_amount = (double)list[0].MinLength;
                            AppState.conve_amount_flag = "Y";
                        }
                    }

                    Text1.Text = reference0;
                }
                else
                {
                    Text1.Text = list[0].name;
                    BBPSViewModel.textlabel1 = list[0].name;
                    AppState.Custmorercase1 = list[0].name;
                }
                if (list[1].name.Contains('|'))
                {
                    string reference1 = list[1].name.Split('|')[0];
                    if (list[1].name.Split('|')[1] == "Y")
                    {
                        AppState.payment_amount_flag = "Y";
                        Text2.Text = list[1].name.Split('|')[0];
                    }
                    else
                    {
                        AppState.payment_amount_flag = "N";
                    }
                    if (list[1].name.Split('|')[1] == "BOU_CONV_FEE")
                    {
                        if (!string.IsNullOrEmpty(list[1].MinLength.ToString()))
                        {
                            AppState.conve_amount = (double)list[1].MinLength;
                            AppState.conve_amount_flag = "Y";
                        }
                    }
                    Text2.Text = reference1;
                }
                else
                {
                    Text2.Text = list[1].name;
                    BBPSViewModel.textlabel2 = list[1].name;
                    AppState.Custmorercase2 = list[1].name;
                }
                if (list[2].name.Contains('|'))
                {
                    string reference2 = list[2].name.Split('|')[0];
                    if (list[2].name.Split('|')[1] == "Y")
                    {
                        AppState.payment_amount_flag = "Y";
                        Text3.Text = list[2].name.Split('|')[0];
                    }
                    else
                    {
                        AppState.payment_amount_flag = "N";
                    }
                    if (list[2].name.Split('|')[1] == "BOU_CONV_FEE")
                    {
                        if (!string.IsNullOrEmpty(list[2].MinLength.ToString()))
                        {
                            AppState.conve_amount = (double)list[2].MinLength;
                            AppState.conve_amount_flag = "Y";
                        }
                    }
                    Text3.Text = reference2;
                }
                else
                {
                    Text3.Text = list[2].name;
                    BBPSViewModel.textlabel3 = list[2].name;
                    AppState.Custmorercase3 = list[2].name;

                }               
                // As in the four-field branch, these overwrite the textlabel values with the full,
                // possibly pipe-suffixed names.
                BBPSViewModel.textlabel1 = list[0].name;
                BBPSViewModel.textlabel2 = list[1].name;
                BBPSViewModel.textlabel3 = list[2].name;
                Text1.StringKeyboard = list[0].FieldType;
                Text2.StringKeyboard = list[1].FieldType;
                Text3.StringKeyboard = list[2].FieldType;


                Text1.MaxLength = list[0].MaxLength;
                Text2.MaxLength = list[1].MaxLength;
                Text3.MaxLength = list[2].MaxLength;
                minlength1 = list[0].MinLength;
                minlength2 = list[1].MinLength;
                minlength3 = list[2].MinLength;
                Text1.IsMandatory = list[0].IsMandatory;
                Text2.IsMandatory = list[1].IsMandatory;
                Text3.IsMandatory = list[2].IsMandatory;
                AppState.Custmorercase1 = list[0].name;
                AppState.Custmorercase2 = list[1].name;
                AppState.Custmorercase3 = list[2].name;
                // Slots 4 and 5 are cleared so they do not keep names from a biller with more
                // fields.
                AppState.Custmorercase4 = null;
                AppState.Custmorercase5 = null;
                // Example: a field with MaxLength 0 first gets 0 on its box, then 20 here, and the
                // box is updated to 20 just below.
                for (int i = 0; i < 3; i++)
                {
                    if (list[i].MaxLength == 0)
                    {
                        list[i].MaxLength = 20;
                    }
                }
                Text1.MaxLength = list[0].MaxLength;
                Text2.MaxLength = list[1].MaxLength;
                Text3.MaxLength = list[2].MaxLength;
            }
            else if (count == 2)
            {
                Text1.Visibility = true;
                Text2.Visibility = true;
                if (list[0].name.Contains('|'))
                {
                    string reference0 = list[0].name.Split('|')[0];
                    if (list[0].name.Split('|')[1] == "Y")
                    {
                        AppState.payment_amount_flag = "Y";
                        Text1.Text = list[0].name.Split('|')[0];
                    }
                    else
                    {
                        AppState.payment_amount_flag = "N";
                    }
                    if (list[0].name.Split('|')[1] == "BOU_CONV_FEE")
                    {
                        if (!string.IsNullOrEmpty(list[0].MinLength.ToString()))
                        {
                            AppState.conve_amount = (double)list[0].MinLength;
                            AppState.conve_amount_flag = "Y";
                        }
                    }

                    Text1.Text = reference0;
                }
                else
                {
                    Text1.Text = list[0].name;
                    BBPSViewModel.textlabel1 = list[0].name;
                    AppState.Custmorercase1 = list[0].name;
                }
                if (list[1].name.Contains('|'))
                {
                    string reference1 = list[1].name.Split('|')[0];
                    if (list[1].name.Split('|')[1] == "Y")
                    {
                        AppState.payment_amount_flag = "Y";
                        Text2.Text = list[1].name.Split('|')[0];
                    }
                    else
                    {
                        AppState.payment_amount_flag = "N";
                    }
                    if (list[1].name.Split('|')[1] == "BOU_CONV_FEE")
                    {
                        if (!string.IsNullOrEmpty(list[1].MinLength.ToString()))
                        {
                            AppState.conve_amount = (double)list[1].MinLength;
                            AppState.conve_amount_flag = "Y";
                        }
                    }
                    Text2.Text = reference1;
                }
                else
                {
                    Text2.Text = list[1].name;
                    BBPSViewModel.textlabel2 = list[1].name;
                    AppState.Custmorercase2 = list[1].name;
                }
                Text1.StringKeyboard = list[0].FieldType;
                Text2.StringKeyboard = list[1].FieldType;


                Text1.MaxLength = list[0].MaxLength;
                Text2.MaxLength = list[1].MaxLength;



                minlength1 = list[0].MinLength;
                minlength2 = list[1].MinLength;
                Text1.IsMandatory = list[0].IsMandatory;
                Text2.IsMandatory = list[1].IsMandatory;


                // Slots 3 to 5 are cleared.
                AppState.Custmorercase3 = null;
                AppState.Custmorercase4 = null;
                AppState.Custmorercase5 = null;
                // Zero maximum lengths become 20 and are reapplied to the two boxes below.
                for (int i = 0; i < 2; i++)
                {
                    if (list[i].MaxLength == 0)
                    {
                        list[i].MaxLength = 20;
                    }
                }
                Text1.MaxLength = list[0].MaxLength;
                Text2.MaxLength = list[1].MaxLength;
            }

            else if (count == 1)
            {
                if (list[0].name.Contains('|'))
                {
                    string[] price = list[0].name.Split('|');
                    string reference0 = list[0].name.Split('|')[0];
                    // With three parts the second part is tested: "Y" sets the amount flag,
                    // "BOU_CONV_FEE" takes MinLength as the fee, anything else sets the amount
                    // flag to "N"; the label is the first part.
                    if (price.Length == 3)
                    {
                        if (price[1] == "Y")
                        {
                            AppState.payment_amount_flag = "Y";
                            Text1.Text = list[0].name.Split('|')[0];
                        }
                        else if (price[1] == "BOU_CONV_FEE")
                        {
                            AppState.conve_amount = (double)list[0].MinLength;
                            AppState.conve_amount_flag = "Y";
                        }
                        else
                        {
                            AppState.payment_amount_flag = "N";
                        }
                        Text1.Text = price[0];
                    }
                    else if (price.Length == 2)
                    {
                        if (price[1] == "Y")
                        {
                            AppState.payment_amount_flag = "Y";
                            Text1.Text = list[0].name.Split('|')[0];
                        }
                        else
                        {
                            AppState.payment_amount_flag = "N";
                        }
                        Text1.Text = reference0;
                        BBPSViewModel.textlabel1 = reference0;

                    }
                }
                else
                {
                    Text1.Text = list[0].name;
                    BBPSViewModel.textlabel1 = list[0].name;
                    AppState.Custmorercase1 = list[0].name;
                }
                // Shown after the label is chosen, whichever name form was used.
                Text1.Visibility = true;


                Text1.StringKeyboard = list[0].FieldType;


                Text1.IsMandatory = list[0].IsMandatory;

                Text1.MaxLength = list[0].MaxLength;



                minlength1 = list[0].MinLength;

                // Custmorercase1 gets the full name, including any pipe suffix, and slots 2 to 5
                // are cleared.
                AppState.Custmorercase1 = list[0].name;
                AppState.Custmorercase2 = null;
                AppState.Custmorercase3 = null;
                AppState.Custmorercase4 = null;
                AppState.Custmorercase5 = null;
                // A MaxLength of 0 becomes 20 in the stored definition and is applied to the box
                // again below, replacing the 0 set above.
                if (list[0].MaxLength == 0)
                {
                    list[0].MaxLength = 20;
                }

                Text1.IsMandatory = list[0].IsMandatory;


                Text1.MaxLength = list[0].MaxLength;
            }
            // Restores "Y" if any field carried the "Y" flag, whatever order the per-field code
            // wrote the flag in.
            if (amountField)
            {
                AppState.payment_amount_flag = "Y";
            }
            // payment_amount_flag is written only by fields containing a pipe or by amountField.
            // With only plain names it keeps its last value, from the constructor's "N" or an
            // earlier AddFields call, and that value decides whether the amount box appears.
            if (AppState.payment_amount_flag == "Y")
            {

                paymentAmount.IsVisible = true;
                paymentAmount.IsEnabled = true;
            }
        }

        /// <summary>
        /// Sets BBPSViewModel.onBackseconfTime and clears the chosen biller before popping, so the
        /// next OnAppearing for this screen type starts without a biller.
        /// </summary>
        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            BBPSViewModel.onBackseconfTime = true;
            BillerNameScreen.BillerNamevalue = null;
            await this.Navigation.PopAsync();
        }

        /// <summary>
        /// Applies the same state changes for the hardware back button; returning false lets the
        /// platform carry out the default back navigation.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            BBPSViewModel.onBackseconfTime = true;
            BillerNameScreen.BillerNamevalue = null;
            return false;
        }
        /// <summary>
        /// Opens the biller list when the name box gains focus; the choice comes back through
        /// BillerNameScreen.BillerNamevalue, which OnAppearing reads on return.
        /// </summary>
        private async void BillerName_Focused(object sender, FocusEventArgs e)
        {
            try
            {
                UserDialogs.Instance.ShowLoading("Processing .. ");
                // The loading indicator shown just above is not hidden in this method, including
                // when the catch block runs.
                await Navigation.PushAsync(new BillerNameScreen());
            }
            catch(Exception ex)
            {
                // Any navigation error is discarded and the user is not told.
                ex.ToString();
            }
        }

        private void FetchClicked(object sender, EventArgs e)
        {
            
        }
    }
}
