/*
 * Collects the details for opening a fixed or recurring deposit and passes them to a popup for
 * confirmation. The string given to the constructor picks the deposit type, and "FD" means fixed
 * deposit. The constructor fills the tenure picker, the scheme picker and the account list.
 * OnAppearing loads the relation and country lists and disables the state and city pickers. Picker
 * handlers cascade from country to state to city and store the codes the view model returns for
 * each pick. Checkbox handlers toggle the nominee and guardian sections and set the auto-renew,
 * minor and terms flags, which Proceed_ButtonClicked checks before handing every collected value
 * to AcceptPopup.
 */
namespace PrineRo.Views.OtherServices.FD
{
    using System;
    using System.Collections.Generic;
    using OblaVo.Views.Calculator;
    using PrineRo.Views;
    using OblaVo.ViewModels;
    using OblaVo.Popup;
    using Rg.Plugins.Popup.Services;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using NavigationPage = Xamarin.Forms.NavigationPage;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OpenFD : ContentPage
    {
        public string FDTYPE;
        /// <summary>
        /// Holds "Y" or "N" as set by renewcheckBox_CheckedChanged; Proceed_ButtonClicked sends the
        /// view model's copy of this value, not this field.
        /// </summary>
        public string AutoRenew;
        OpenFDRDViewModel opviewmodel;
        /// <summary>
        /// Filled from view model lookups when the nominee city and state pickers change, and
        /// passed to AcceptPopup; they stay null until a pick is made.
        /// </summary>
        public string citycode;
        public string statecode;
        /// <summary>
        /// Constructor argument: "FD" selects fixed deposit behaviour, and any other value is
        /// treated as recurring deposit.
        /// </summary>
        string Flag;
        string guardianstatecode;
        string guardiancitycode;
        /// <summary>
        /// Nominee age in whole years, computed in age_FinDateSelected; a value under 18 marks the
        /// nominee as a minor.
        /// </summary>
        public int Minorage;
        /// <summary>
        /// These display names must match the strings in productscheme_FinSelectionIndexChanged
        /// exactly, or no scheme code is set.
        /// </summary>
        List<String> protypeschemeRD = new List<string>();
        List<String> protypeschemeFD = new List<string>();
        public OpenFD(string flag)
        {
            IntializeScreen();
            Flag = flag;
            InitializeComponent();
            // The view model gets the same flag and becomes the binding context. Checkbox is
            // static, so it is reset here to stop a terms acceptance on an earlier page instance
            // from carrying over.
            opviewmodel = new OpenFDRDViewModel(flag);
            BindingContext = opviewmodel;
            OpenFDRDViewModel.Checkbox = false;
            List<String> monthsList = new List<string>();
            // BindAccountNumber contains no await, so it runs to completion here and
            // accountList_Data is filled before it becomes the picker source below.
            BindAccountNumber();

            protypeschemeRD.Add("RECURRING DEP FI SCHEME");
            protypeschemeFD.Add("FIXED DEPOSIT-MONTHLY INTEREST SCHEME");
            protypeschemeFD.Add("FIXED DEPOSIT-REINVESTMENT SCHEME");
            // Blocks future dates of birth for the nominee.
            age.MaxDate = DateTime.Now;
            // Tenure runs from 6 to 120 months. Fixed deposits get every month, which is 115
            // values. Recurring deposits get only multiples of 3 (6, 9, ..., 120), which is 39
            // values.
            for (int i = 6; i <= 120; i++)
            {
                if (flag == "FD")
                {
                    monthsList.Add(i.ToString());
                }
                else
                {
                    if (i % 3 == 0)
                    {
                        monthsList.Add(i.ToString());
                    }

                }

            }
            EntryMonths.ItemsSource=monthsList;
           
            // Product code "1" is fixed deposit and "2" is recurring deposit. The days entry is
            // hidden for recurring deposits, which matches the check in Proceed_ButtonClicked that
            // requires days only when Flag is "FD".
            if (flag == "FD")
            {
                producttype.EntryText = "Fixed Deposit";

                productscheme.IsEnabled = true;

                Title = "Fixed Deposit";
                autorenewStack.IsVisible = true;
                title.Text = "Open Fixed Deposit";
                productscheme.ItemsSource = protypeschemeFD;
                opviewmodel.productcd = "1";
                EntryDays.IsVisible = true;
            }
            else
            {
                producttype.EntryText = "Recurring Deposit";
                producttype.Text = "Product Type";
                Title = "Recurring Deposit";
                title.Text = "Open Recurring Deposit";
                autorenewStack.IsVisible = false;

                productscheme.IsEnabled = true;
                productscheme.ItemsSource = protypeschemeRD;
                opviewmodel.productcd = "2";
                EntryDays.IsVisible = false;


            }
            stack.IsVisible = false;
            calcroi1.IsVisible = true;
            calcroi2.IsVisible = false;
            maturityValue.IsVisible = false;
            // The state list is attached now, but OnAppearing disables this picker until a country
            // is chosen.
            PickerState.ItemsSource = opviewmodel.stateList_Data;
            accountlist.ItemsSource = accountList_Data;
        }
        /// <summary>
        /// Field initializers run before the constructor body, so this list exists when
        /// BindAccountNumber adds to it.
        /// </summary>
        public List<string> accountList_Data = new List<string>();
        async void BindAccountNumber()
        {
            // If there is no login response or no account list, the null-conditional yields null
            // and the account picker stays empty.
            var accountDetailList = PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse?.AccountDetailslst;
            if (accountDetailList != null)
            {

                foreach (var data in accountDetailList)
                {
                    accountList_Data.Add(data.PrdAcctId15Digit);
                  
                }
            }
        }

        void IntializeScreen()
        {
        }

        /// <summary>
        /// Runs each time the page appears, including on return from the calculator page. Each
        /// time, the relation lists are rebuilt and the state and city pickers are disabled again.
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            List<string> protitlelist = new List<string>();
            List<string> relationlist = new List<string>();
            List<string> guardiranrelationlist = new List<string>();
            List<string> producttype = new List<string>();
            relationlist.Add("India");
            producttype.Add("Fixed Deposit");
            producttype.Add("Recurring Deposit");
            protitlelist.Add("BROTHER");
            protitlelist.Add("DAUGHTER");
            protitlelist.Add("FATHER");
            protitlelist.Add("GUARDIAN");
            protitlelist.Add("HUSBAND");
            protitlelist.Add("MOTHER");
            protitlelist.Add("PROPRIETOR");
            protitlelist.Add("SISTER");
            protitlelist.Add("SON");
            protitlelist.Add("WIFE");
            protitlelist.Add("OTHERS");

            PickerRelation.ItemsSource = protitlelist;

            guardiranrelationlist.Add("COURT APPOINTED");
            guardiranrelationlist.Add("OTHER");
            guardiranrelationlist.Add("DEFACTO GUARDIAN");
            guardiranrelationlist.Add("FATHER");
            guardiranrelationlist.Add("MOTHER");

            // The guardian relation options go to nomineePickerRelation, and Proceed passes that
            // picker's value with the guardian fields.
            nomineePickerRelation.ItemsSource = guardiranrelationlist;
            PickerCity.Opacity = 0.4;
            PickerCity.IsEnabled = false;
            PickerState.IsEnabled = false;
            PickerState.Opacity = 0.4;
            // Both country pickers share a one-entry list; picking it runs the matching country
            // handler, which enables the state picker.
            PickerCountry.ItemsSource = relationlist;
            gaurdPickerCountry.ItemsSource = relationlist;


        }
        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
        async void CalculateRoi_Clicked(object sender, EventArgs e)
        {

            await Navigation.PushAsync(new CalculatorOptionScreen());
        }
        void CalculateRoi2_Clicked(object sender, EventArgs e)
        {

        }
        void MaturityValue_Clicked(object sender, EventArgs e)
        {
            maturityvalueEntryField.IsVisible = true;

        }
        /// <summary>
        /// Hiding the nominee section also drops the date-of-birth requirement, because
        /// Proceed_ButtonClicked checks age only while nomineestack is visible.
        /// </summary>
        void NomineeCheckNo_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (NomineeCheckNo.IsChecked == true)
            {
                nomineestack.IsVisible = false;
            }
            else
            {
                nomineestack.IsVisible = true;
            }

        }
        /// <summary>
        /// All error flags are set before the single check, so every failing field shows its
        /// message at once. Name, address and picker fields are not validated here and may reach
        /// the popup as null.
        /// </summary>
        async void Proceed_ButtonClicked(object sender, EventArgs e)
        {
            EntryAmount.ErrorText = "Please enter amount";
            EntryAmount.IsError = string.IsNullOrEmpty(EntryAmount.EntryText);
            EntryMonths.ErrorText = "Please select months";
            EntryMonths.IsError = EntryMonths.SelectedValue == null;
            EntryDays.ErrorText = "Please enter days";
            EntryDays.IsError = Flag == "FD" && string.IsNullOrEmpty(EntryDays.EntryText);
            age.ErrorText = "Please select nominee date of birth";
            age.IsError = nomineestack.IsVisible && string.IsNullOrEmpty(age.EntryText);
            if (EntryAmount.IsError || EntryMonths.IsError || EntryDays.IsError || age.IsError)
            {
                return;
            }
            if (OpenFDRDViewModel.Checkbox == false)
            {
                await DisplayAlert("", "Please accept terms and conditions", "OK");
                return;
            }
            // Argument order must match the AcceptPopup constructor. The relation pickers' values
            // appear twice, once among the nominee and guardian details and again after the
            // scheme.
            await PopupNavigation.Instance.PushAsync(new AcceptPopup(Flag, accountlist.SelectedValue, EntryAmount.EntryText, opviewmodel.Autorenew, name.EntryText, PickerRelation.SelectedValue,
                address1.EntryText, address2.EntryText, PickerCity.SelectedValue, PickerState.SelectedValue, pin.EntryText, opviewmodel.MinorFlag,
                nomineename.EntryText, nomineePickerRelation.SelectedValue, nomineeaddress1.EntryText, nomineeaddress2.EntryText, gaurdPickerCountry.SelectedValue,
                gaurdPickerState.SelectedValue, gaurdPickerCity.SelectedValue, pincode.EntryText, statecode, citycode, guardianstatecode, guardiancitycode,
                opviewmodel.scheme, PickerRelation.SelectedValue, nomineePickerRelation.SelectedValue, opviewmodel.productcd, EntryMonths.SelectedValue, EntryDays.EntryText, age.EntryText));
        }
        async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            await Xamarin.Essentials.Launcher.OpenAsync(new Uri("https://lender.example/banking-products/deposits/deposit-interest-rates"));
        }
        void renewcheckBox_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {

            if (renewcheckBox.IsChecked == true)
            {
                this.AutoRenew = "Y";
                opviewmodel.Autorenew = "Y";
            }
            else
            {
                this.AutoRenew = "N";
                opviewmodel.Autorenew = "N";
            }
        }

        /// <summary>
        /// Any product text other than "Fixed Deposit" selects the recurring list. The view model's
        /// scheme is not cleared, so the earlier code stays until a new scheme is picked.
        /// </summary>
        void producttype_SelectedIndexchanged(object sender, System.EventArgs e)
        {
           
            var selectedProduct = producttype.EntryText;
            productscheme.IsEnabled = true;
            if (selectedProduct == "Fixed Deposit")
            {
                productscheme.ItemsSource = protypeschemeFD;
                opviewmodel.productcd = "1";
            }
            else
            {
                productscheme.ItemsSource = protypeschemeRD;
                opviewmodel.productcd = "2";
            }
        }
        /// <summary>
        /// After the guardian section is revealed, the view scrolls a fixed 650 units down from the
        /// current offset to bring it into view.
        /// </summary>
        async void nomineeCheckboxYes_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (nomineeCheckboxYes.IsChecked == true)
            {
                Guardianstack.IsVisible = true;
                var y = this.scroll.ScrollY + 650;
                await scroll.ScrollToAsync(0, y, true);
            }
            else
            {
                Guardianstack.IsVisible = false;
            }


        }

        /// <summary>
        /// Counts the year difference and subtracts one if this year's birthday has not come yet.
        /// For example, someone born in June, checked in March fourteen years later, gets 14, which
        /// becomes 13 because the birthday is still ahead.
        /// </summary>
        int GetAge(DateTime bornDate)
        {
            DateTime today = DateTime.Today;
            int age = today.Year - bornDate.Year;
            if (bornDate > today.AddYears(-age)) age--;
            return age;
        }

        void age_FinDateSelected(object sender, DateChangedEventArgs e)
        {
            var CustomerBornDate = age.EntryText;
            // Convert.ToDateTime parses the entry text with the current culture and throws on text
            // it cannot parse.
            Minorage = GetAge(Convert.ToDateTime(CustomerBornDate));
            if (Minorage < 18)
            {
                // Changing IsChecked raises nomineeCheckboxYes_CheckedChanged, which shows or
                // hides the guardian section, so age alone drives that section here.
                nomineeCheckboxYes.IsChecked = true;
                nomineeCheckboxNo.IsChecked = false;
                opviewmodel.MinorFlag = "Y";
            }
            else
            {
                nomineeCheckboxYes.IsChecked = false;
                nomineeCheckboxNo.IsChecked = true;
                opviewmodel.MinorFlag = "N";
            }
        }

        /// <summary>
        /// Only reveals the nominee section; hiding it is left to NomineeCheckNo_CheckedChanged.
        /// </summary>
        void NomineeCheckYes_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (e.Value)
            {
                nomineestack.IsVisible = true;
            }
        }

        void PickerState_SelectedIndexchanged(object sender, System.EventArgs e)
        {
            // The city picker is cleared before onCityChange reloads cityList_Data for the new
            // state, so cities from the previous state cannot stay selected.
            PickerCity.ItemsSource = null;
            PickerCity.SelectedIndex = 0;
            PickerCity.SelectedValue = null;
            opviewmodel.onCityChange(PickerState.SelectedValue);
            PickerCity.ItemsSource = opviewmodel.cityList_Data;
            PickerCity.IsEnabled = true;
            PickerCity.Opacity = 1;
            statecode = opviewmodel.statecodemethod(PickerState.SelectedValue);
        }

        void PickerCity_SelectedIndexchanged(object sender, System.EventArgs e)
        {
            citycode = opviewmodel.citycodemethod(PickerCity.SelectedValue);

        }

        /// <summary>
        /// The static flag set here is what Proceed_ButtonClicked reads to decide whether terms
        /// were accepted.
        /// </summary>
        void FinCheckbox_CheckChanged(object sender, CheckedChangedEventArgs e)
        {
            if (termscheck.Checked == true)
            {
                OpenFDRDViewModel.Checkbox = true;
            }
            else
            {
                OpenFDRDViewModel.Checkbox = false;
            }
        }

        void gaurdPickerCountry_SelectedIndexchanged(object sender, System.EventArgs e)
        {
            gaurdPickerState.ItemsSource = opviewmodel.stateList_Data;
            gaurdPickerState.IsEnabled = true;
            gaurdPickerState.Opacity = 1;
        }

        void gaurdPickerState_SelectedIndexchanged(object sender, System.EventArgs e)
        {
            // Follows the same reset, reload and code lookup as the nominee state handler, but it
            // stores the result in the guardian state code.
            gaurdPickerCity.ItemsSource = null;
            gaurdPickerCity.SelectedIndex = 0;
            gaurdPickerCity.SelectedValue = null;
            opviewmodel.onCityChange(gaurdPickerState.SelectedValue);
            gaurdPickerCity.ItemsSource = opviewmodel.cityList_Data;
            gaurdPickerCity.IsEnabled = true;
            gaurdPickerCity.Opacity = 1;
            guardianstatecode = opviewmodel.Guardianstatecodemethod(gaurdPickerState.SelectedValue);
        }

        void gaurdPickerCity_SelectedIndexchanged(object sender, System.EventArgs e)
        {
            guardiancitycode = opviewmodel.Guardiancitycodemethod(gaurdPickerCity.SelectedValue);
        }
        /// <summary>
        /// Maps the chosen display name to the scheme code kept on the view model; a name that
        /// matches none of these leaves the previous code in place.
        /// </summary>
        void productscheme_FinSelectionIndexChanged(object sender, System.EventArgs e)
        {

            if (productscheme.SelectedValue == "FIXED DEPOSIT-MONTHLY INTEREST SCHEME")
            {
                opviewmodel.scheme = "FMOGP";
            }
            else if (productscheme.SelectedValue == "FIXED DEPOSIT-REINVESTMENT SCHEME")

            {
                opviewmodel.scheme = "KLDGP";
            }
            else if (productscheme.SelectedValue == "RECURRING DEP FI SCHEME")
            {
                opviewmodel.scheme = "RDGFI";
            }
            else if (productscheme.SelectedValue == "RECURRING DEPOSIT")
            {
                opviewmodel.scheme = "RDOGP";
            }

        }

        /// <summary>
        /// Picking a country enables the nominee state picker, which OnAppearing left disabled and
        /// dimmed.
        /// </summary>
        void PickerCountry_SelectedIndexchanged(object sender, System.EventArgs e)
        {
            PickerState.ItemsSource = opviewmodel.stateList_Data;
            PickerState.IsEnabled = true;
            PickerState.Opacity = 1;

        }
    }
}
