/*
 * Code-behind for a Xamarin.Forms page that adds a payee; the constructor picks which entry panel
 * and title to show from a mode string and binds a new AddBeneficiaryViewModel built from that
 * same mode. Focus-loss and button handlers first check the account and IFSC fields locally,
 * marking the failing field with an error text, and only then call the view-model's asynchronous
 * lookups. Lookup results are written into static members of AddBeneficiaryViewModel
 * (ifscvalidate, accvalidate, ifscentered), so that state belongs to the class rather than to this
 * page's instance. In the account-number flow the IFSC lookup must succeed before the payee-name
 * lookup runs, and only then is the add button revealed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Acr.UserDialogs;
using PrineRo.Components;
using PrineRo.FHttpClient.AppState;
using OblaVo.Models;
using OblaVo.ViewModels;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Views.ManagePayee
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddBeneficiary : ContentPage
    {
        /// <summary>
        /// Holds the two account-type labels that become the picker's items; the list is filled
        /// once in the constructor.
        /// </summary>
        List<string> actype = new List<string>();
        AddBeneficiaryViewModel ABVM;
		/// <summary>
		/// The payeemode string selects the visible panel; any value other than the four listed
		/// cases falls to default, which shows the same panel as "INTRA" but with a different
		/// title.
		/// </summary>
		public AddBeneficiary(string payeemode)
		{
            InitializeComponent();

            actype.Add("Saving Bank Account");
            actype.Add("Current Account");
            acctypeintra.ItemsSource = actype;
          
            switch (payeemode)
            {
                case "INTRA":
                    obrelixBene.IsVisible = true;
                    title.Text = "Manage Beneficiary";
                    impsmobilenoBene.IsVisible = false;
                    impsaccnoBene.IsVisible = false;
                    addbtn.IsVisible = true;
                    neftrtgsBene.IsVisible = false;
                    break;
                case "IMPS- Mobile Number":
                    impsmobilenoBene.IsVisible = true;
                    title.Text = "Manage Beneficiary";
                    obrelixBene.IsVisible = false;
                    impsaccnoBene.IsVisible = false;
                    addbtn.IsVisible = true;
                    neftrtgsBene.IsVisible = false;
                    break;
                case "INTER":
                    impsaccnoBene.IsVisible = true;
                    title.Text = "Manage Beneficiary";
                    obrelixBene.IsVisible = false;
                    impsmobilenoBene.IsVisible = false;
                    // In this mode the add button starts hidden; valaccbtn_Clicked reveals it only
                    // after both lookups have run.
                    addbtn.IsVisible = false;
                    neftrtgsBene.IsVisible = false;
                    break;
                case "NEFT/RTGS":

                    neftrtgsBene.IsVisible = true;
                    title.Text = "Add NEFT/RTGS Beneficiary";
                    obrelixBene.IsVisible = false;
                    impsmobilenoBene.IsVisible = false;
                    addbtn.IsVisible = true;
                    impsaccnoBene.IsVisible = false;
                    break;
                default:
                    obrelixBene.IsVisible = true;
                    title.Text = "Add Intra Beneficiary";
                    impsmobilenoBene.IsVisible = false;
                    impsaccnoBene.IsVisible = false;
                    addbtn.IsVisible = true;
                    neftrtgsBene.IsVisible = false;
                    break;
            }



            // Runs after the switch, so the view-model is created with the same mode string that
            // chose the visible panel.
            InitializeScreen(payeemode);
        }

        private void InitializeScreen(string mode)
        {
            ABVM = new AddBeneficiaryViewModel(mode);
            this.BindingContext = ABVM;
        }
        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
        /// <summary>
        /// Runs when the IFSC field loses focus; the account checks only set error texts and never
        /// return, so the IFSC checks and lookup still run even when the account number is invalid.
        /// </summary>
        private async void FinIFSCTextField_UnFocused(object sender, FocusEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(interAccNo.EntryText))
                {
                    // Resetting to false before true means the assignment of true is always a
                    // change, even when the field was already in error.
                    interAccNo.IsError = false;
                    interAccNo.IsError = true;
                    interAccNo.ErrorText = "Enter Beneficiary Account Number";
                }
                else if (!Regex.IsMatch(interAccNo.EntryText, @"[[A-Z|a-z|0-9]{1,25}$"))
                {
                    interAccNo.IsError = false;
                    interAccNo.IsError = true;
                    interAccNo.ErrorText = "Please enter valid Account number";
                }
                else if (interAccNo.EntryText.Length < 5 || interAccNo.EntryText.Length > 25)
                {
                    interAccNo.IsError = false;
                    interAccNo.IsError = true;
                    interAccNo.ErrorText = "Please enter valid Account Number";
                }
                else if (string.IsNullOrEmpty(InterconfirmAccNo.EntryText))
                {
                    InterconfirmAccNo.IsError = false;
                    InterconfirmAccNo.IsError = true;
                    InterconfirmAccNo.ErrorText = "Enter confirm Account Number";
                }
                else if (interAccNo.EntryText != InterconfirmAccNo.EntryText)
                {
                    InterconfirmAccNo.IsError = false;
                    InterconfirmAccNo.IsError = true;
                    InterconfirmAccNo.ErrorText = "Beneficiary Account Number and confirm Account Number should be same";
                }

                // Each IFSC failure returns, so the server lookup below is reached only with a
                // non-empty value that passed every local check.
                if (string.IsNullOrEmpty(ifsc.EntryText))
                {
                    ifsc.IsError = false;
                    ifsc.IsError = true;
                    ifsc.ErrorText = "Enter IFSC code";
                    return;
                }
                else if (!Regex.IsMatch(ifsc.EntryText, @"[A-Z|a-z]{4}[0][[A-Z|a-z|0-9]{6}$"))
                {
                    ifsc.IsError = false;
                    ifsc.IsError = true;
                    ifsc.ErrorText = " Please enter valid IFSC code";
                    return;
                }
                else if (ifsc.EntryText.Length > 11)
                {
                    ifsc.IsError = false;
                    ifsc.IsError = true;
                    ifsc.ErrorText = "Please enter valid IFSC code";
                    return;
                }
                else if (ifsc.EntryText.StartsWith("UBIN0CG") == true)
                {
                    ifsc.IsError = false;
                    ifsc.IsError = true;
                    ifsc.ErrorText = "Use within Bank Beneficiary to add GARNENO accounts";
                    return;
                }
                UserDialogs.Instance.ShowLoading();
                // Waits one second after showing the loading dialog before starting the lookup.
                await Task.Delay(1000);
                // A non-empty result is taken as the bank name and shown below the field; an empty
                // or null result counts as an invalid IFSC.
                var bnkncodle = await ABVM.IFSCUnfocessed(ifsc.EntryText);
                if (!(string.IsNullOrEmpty(bnkncodle)))
                {
                    this.bnkname.IsVisible = true;
                    this.bnkname.EntryText = bnkncodle;
                    // Static flag on the view-model class, so its value persists beyond this page
                    // instance.
                    AddBeneficiaryViewModel.ifscvalidate = true;

                }
                else
                {

                    AddBeneficiaryViewModel.ifscvalidate = false;
                    ifsc.IsError = false;
                    ifsc.IsError = true;
                    ifsc.ErrorText = "Please enter valid IFSC";
                    bnkname.IsVisible = false;
                    // Copies the empty lookup result into the hidden bank-name field, clearing any
                    // name left from an earlier successful lookup.
                    bnkname.EntryText = bnkncodle;
                    return;
                }
            }

            catch (Exception ex)
            {

                // Any exception is discarded here, leaving the fields as they were when it was
                // thrown.
                ex.ToString();
            }
        }
        /// <summary>
        /// Runs when the within-bank account fields lose focus; nothing happens unless both are
        /// non-empty.
        /// </summary>
        private async void FinNumField_Unfocused(object sender, FocusEventArgs e)
        {
            try
            {
                if (!(string.IsNullOrEmpty(acno.EntryText) || string.IsNullOrEmpty(conacno.EntryText)))
                {
                    if (acno.EntryText == conacno.EntryText)
                    {
                        UserDialogs.Instance.ShowLoading();
                        // The confirm field's text is sent, which equals acno's text at this point
                        // because of the comparison above.
                        var accho = await ABVM.AccNumberUnFocused(conacno.EntryText);
                        if (!(string.IsNullOrEmpty(accho)))
                        {


                            AddBeneficiaryViewModel.accvalidate = true;
                            // The non-empty lookup result is stored in ifscentered; a null or
                            // empty result instead marks both fields invalid.
                            AddBeneficiaryViewModel.ifscentered = accho;





                        }
                        else
                        {

                            AddBeneficiaryViewModel.accvalidate = false;
                            conacno.IsError = false;
                            conacno.IsError = true;
                            conacno.ErrorText = "Please enter valid Account Number";
                            acno.IsError = false;
                            acno.IsError = true;
                            acno.ErrorText = "Please enter valid Account Number";
                            return;

                        }
                    }
                    else
                    {
                        // A mismatch only flags the confirm field; no lookup is made and
                        // accvalidate keeps its previous value.
                        conacno.IsError = false;
                        conacno.IsError = true;
                        conacno.ErrorText = "Account number does not match the above account number";
                    }
                }
            }
            catch (Exception ex)
            {

                ex.ToString();
            }
        }

        private void InterAccNo_Unfocused(object sender, FocusEventArgs e)
        {
        }
        /// <summary>
        /// Strips every non-digit character, e.g. "12a3" becomes "123"; writing entry.Text raises
        /// this handler again, but the second pass finds nothing to change, so it does not loop.
        /// </summary>
        void acno_TextChanged(object sender, TextChangedEventArgs e)
        {
            var entry = sender as Entry;
            if (!(string.IsNullOrEmpty(e.NewTextValue)))
            {
                string nameFilter = new string(e.NewTextValue.Where(c => char.IsDigit(c)).ToArray());
                if (entry.Text != nameFilter)
                {
                    entry.Text = nameFilter;
                }
            }
            // Reads acno.EntryText rather than the event's new value; the confirm field stays
            // disabled until at least eight characters are present.
            if (this.acno.EntryText.Length >= 8)
            {
                this.conacno.IsEnabled = true;
                this.acno.ReturnType = ReturnType.Next;
            }
            else
            {
                this.acno.ReturnType = ReturnType.Done;
                this.conacno.IsEnabled = false;
            }
        }
        /// <summary>
        /// Same eight-character gate as acno_TextChanged for the inter-bank confirm field, but
        /// without filtering out non-digits.
        /// </summary>
        void interAccNo_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.interAccNo.EntryText.Length >= 8)
            {
                this.InterconfirmAccNo.IsEnabled = true;
                this.interAccNo.ReturnType = ReturnType.Next;
            }
            else
            {
                this.InterconfirmAccNo.IsEnabled = false;
                this.interAccNo.ReturnType = ReturnType.Done;
            }
        }

        /// <summary>
        /// Repeats the account and IFSC checks of FinIFSCTextField_UnFocused, but here every
        /// failure returns, so no lookup runs on invalid input.
        /// </summary>
        private async void valaccbtn_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(interAccNo.EntryText))
                {
                    interAccNo.IsError = false;
                    interAccNo.IsError = true;
                    interAccNo.ErrorText = "Enter Beneficiary Account Number";
                    return;
                }
                else if (!Regex.IsMatch(interAccNo.EntryText, @"[[A-Z|a-z|0-9]{1,25}$"))
                {
                    interAccNo.IsError = false;
                    interAccNo.IsError = true;
                    interAccNo.ErrorText = "Please enter valid Account number";
                    return;
                }
                else if (interAccNo.EntryText.Length < 5 || interAccNo.EntryText.Length > 25)
                {
                    interAccNo.IsError = false;
                    interAccNo.IsError = true;
                    interAccNo.ErrorText = "Please enter valid Account Number";
                    return;
                }
                else if (string.IsNullOrEmpty(InterconfirmAccNo.EntryText))
                {
                    InterconfirmAccNo.IsError = false;
                    InterconfirmAccNo.IsError = true;
                    InterconfirmAccNo.ErrorText = "Enter confirm Account Number";
                    return;
                }
                else if (interAccNo.EntryText != InterconfirmAccNo.EntryText)
                {
                    InterconfirmAccNo.IsError = false;
                    InterconfirmAccNo.IsError = true;
                    InterconfirmAccNo.ErrorText = "Beneficiary Account Number and confirm Account Number should be same";
                    return;
                }

                if (string.IsNullOrEmpty(ifsc.EntryText))
                {
                    ifsc.IsError = false;
                    ifsc.IsError = true;
                    ifsc.ErrorText = "Enter IFSC code";
                    return;
                }
                else if (!Regex.IsMatch(ifsc.EntryText, @"[A-Z|a-z]{4}[0][[A-Z|a-z|0-9]{6}$"))
                {
                    ifsc.IsError = false;
                    ifsc.IsError = true;
                    ifsc.ErrorText = " Please enter valid IFSC code";
                    return;
                }
                else if (ifsc.EntryText.Length > 11)
                {
                    ifsc.IsError = false;
                    ifsc.IsError = true;
                    ifsc.ErrorText = "Please enter valid IFSC code";
                    return;
                }
                // The loading dialog text is updated between the two lookups so the user sees
                // which stage is running.
                UserDialogs.Instance.ShowLoading("Validating IFSC...");
                await Task.Delay(1000);
                var bankcodle = await ABVM.IFSCUnfocessed(ifsc.EntryText);
                if (!(string.IsNullOrEmpty(bankcodle)))
                {
                    this.bnkname.IsVisible = true;
                    this.bnkname.EntryText = bankcodle;
                    AddBeneficiaryViewModel.ifscvalidate = true;

                    UserDialogs.Instance.ShowLoading("Validating Account Number...");
                    // The payee-name lookup is made only after the IFSC lookup has returned a bank
                    // name, and it uses the account number and IFSC as typed.
                    var benname = await ABVM.BenNameValidateByAccno(interAccNo.EntryText, ifsc.EntryText);
                    this.Interbenname.IsVisible = true;
                    this.BennameInfo.IsVisible = true;
                    this.tpininter.IsVisible = true;
                    this.BenNote.IsVisible = true;
                    // Once the lookups complete, the validate button is swapped for the add
                    // button, and the TPIN, note and name-info views are revealed.
                    this.valaccbtn.IsVisible = false;
                    this.addbtn.IsVisible = true;
                    // A returned name is shown read-only; with an empty string the name field is
                    // still disabled but left blank, a caution message is shown and the nickname
                    // field is revealed.
                    if (benname != "")
                    {
                        Interbenname.EntryText = benname;
                        Interbenname.IsEnabled = false;

                        BenNameInfoText.Text = "Payee name as per beneficiary bank \n" + benname;

                    }
                    else
                    {
                        Interbenname.IsEnabled = false;
                        BenNameInfoText.Text = " The Payee's account details could not be verified. Please proceed with caution.";
                        this.Internickname.IsVisible = true;
                    }
                }
                else
                {

                    // A failed IFSC lookup leaves the name-lookup views hidden and the validate
                    // button visible, so the user can correct the code and try again.
                    AddBeneficiaryViewModel.ifscvalidate = false;
                    ifsc.IsError = false;
                    ifsc.IsError = true;
                    ifsc.ErrorText = "Please enter valid IFSC";
                    bnkname.IsVisible = false;
                    bnkname.EntryText = bankcodle;
                    return;
                }
            }

            catch (Exception ex)
            {

                ex.ToString();
            }
        }
        /// <summary>
        /// Clears the shared AppState.Otppage flag every time this page disappears, including when
        /// another page is pushed on top of it.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            AppState.Otppage = false;

        }
    }
}
