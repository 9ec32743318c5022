/*
 * Drives a page where a user enters a payee's account number, its confirmation and an IFSC code,
 * checks them on the device, then asks the view model to look up the bank name and, once that
 * succeeds, the payee name. Leaving the IFSC entry runs only the IFSC checks and the bank lookup.
 * The validate button checks the account fields first, then repeats the IFSC checks; on success it
 * reveals the name, PIN, address and add controls and hides itself. Both lookups go through the
 * one view model instance that is also the page's binding context. Their outcome is recorded in
 * static ifscvalidate flags on view model classes.
 */
using System;
using Xamarin.Forms;
using System.Text.RegularExpressions;
using Acr.UserDialogs;
using System.Threading.Tasks;
using OblaVo.ViewModels;

namespace OblaVo.Views.ManagePayee
{
    public partial class AddBeneNeftRtgsScreen : ContentPage
    {
        /// <summary>
        /// One view model instance for the page's lifetime, used both as the XAML binding context
        /// and for every lookup, so bound values and lookup results share one object.
        /// </summary>
        ManageBeneNeftRtgsViewModel mbvm = new ManageBeneNeftRtgsViewModel();
        public AddBeneNeftRtgsScreen()
        {
            InitializeComponent();
            InitializeScreen();
        }

        private void InitializeScreen()
        {
            // Set after InitializeComponent so the controls built from XAML already exist when
            // this context reaches them.
            BindingContext = mbvm;
        }

        void Backbutton_Clicked(System.Object sender, System.EventArgs e)
        {

            // Removes this page from the navigation stack, returning to whichever page pushed it.
            Navigation.PopAsync();
        }

        /// <summary>
        /// Runs when the IFSC entry loses focus; each failed check shows an error on the entry and
        /// returns, so only the first problem found is reported.
        /// </summary>
        async void IFSCUnfocused(System.Object sender, Xamarin.Forms.FocusEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(ifsc.EntryText))
                {
                    // Setting false before true makes the value actually change even when it was
                    // already true, so anything that reacts only to a change fires again.
                    ifsc.IsError = false;
                    ifsc.IsError = true;
                    ifsc.ErrorText = "Enter IFSC Code";

                    return;
                }
                // The pattern is anchored only at the end, so it checks the last eleven
                // characters: four letters, a zero, then six more. For example "ABCD0123456"
                // matches, and "XXABCD0123456" also matches, which is why the length check
                // follows.
                if (!Regex.IsMatch(ifsc.EntryText, @"[A-Z|a-z]{4}[0][[A-Z|a-z|0-9]{6}$"))
                {

                    ifsc.IsError = false;
                    ifsc.IsError = true;
                    ifsc.ErrorText = " Please enter valid IFSC Code";

                    return;
                }
                if (ifsc.EntryText.Length > 11)
                {
                    ifsc.IsError = false;
                    ifsc.IsError = true;
                    ifsc.ErrorText = "Please enter valid IFSC Code";

                    return;
                }
                // Reached only by codes that passed the format and length checks; codes with this
                // prefix are turned away with a pointer to the within-bank flow.
                if (ifsc.EntryText.StartsWith("UBIN0CG"))
                {

                    ifsc.IsError = false;
                    ifsc.IsError = true;
                    ifsc.ErrorText = "Use within Bank Beneficiary to add GARNENO accounts";
                    return;
                }
                UserDialogs.Instance.ShowLoading("", null);
                // Keeps the loader up for one second before the lookup starts.
                await Task.Delay(1000);
                // A null or empty result is treated as an unknown IFSC in the else branch.
                string bankna = await mbvm.IFSCUnfocessed(ifsc.EntryText);

                if (!string.IsNullOrEmpty(bankna))
                {
                    bnkname.IsVisible = true;
                    bnkname.EntryText = bankna;
                    ManageBeneNeftRtgsViewModel.ifscvalidate = true;

                }
                else
                {
                    ManageBeneNeftRtgsViewModel.ifscvalidate = false;
                    ifsc.IsError = false;
                    ifsc.IsError = true;
                    ifsc.ErrorText = "Please enter Valid IFSC";
                    bnkname.IsVisible = false;
                    // bankna is null or empty here, so this clears the now hidden bank name field.
                    bnkname.EntryText = bankna;
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// Order matters: account checks, then IFSC checks without the prefix rule used on unfocus,
        /// then the bank lookup, and only if that returns a name, the payee name lookup.
        /// </summary>
        async void valaccbtn_Clicked(System.Object sender, System.EventArgs e)
        {

            try
            {
                if (string.IsNullOrEmpty(Accno.EntryText))
                {
                    Accno.IsError = false;
                    Accno.IsError = true;
                    Accno.ErrorText = "Enter Beneficiary Account Number";
                    return;
                }
                // Also anchored only at the end, so a trailing allowed character is enough to
                // match; the 5 to 25 length check below bounds the input. For example, a 12-digit
                // number passes both.
                if (!Regex.IsMatch(Accno.EntryText, @"[[A-Z|a-z|0-9]{1,25}$"))
                {
                    Accno.IsError = false;
                    Accno.IsError = true;
                    Accno.ErrorText = "Please enter valid Account number";
                    return;
                }
                if (Accno.EntryText.Length < 5 || Accno.EntryText.Length > 25)
                {
                    Accno.IsError = false;
                    Accno.IsError = true;
                    Accno.ErrorText = "Please enter valid Account Number";
                    return;
                }
                if (string.IsNullOrEmpty(InterconfirmAccNo.EntryText))
                {
                    InterconfirmAccNo.IsError = false;
                    InterconfirmAccNo.IsError = true;
                    InterconfirmAccNo.ErrorText = "Enter confirm Account Number";
                    return;

                }
                // Plain string comparison, so case and spaces count: "12ab" and "12AB" are treated
                // as different.
                if (Accno.EntryText != InterconfirmAccNo.EntryText)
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
                if (!Regex.IsMatch(ifsc.EntryText, @"[A-Z|a-z]{4}[0][[A-Z|a-z|0-9]{6}$"))
                {

                    ifsc.IsError = false;
                    ifsc.IsError = true;
                    ifsc.ErrorText = " Please enter valid IFSC code";

                    return;
                }
                if (ifsc.EntryText.Length > 11)
                {
                    ifsc.IsError = false;
                    ifsc.IsError = true;
                    ifsc.ErrorText = "Please enter valid IFSC code";

                    return;
                }
                UserDialogs.Instance.ShowLoading("Validating IFSC...", null);
                await Task.Delay(1000);
                string bankna = await mbvm.IFSCUnfocessed(ifsc.EntryText);

                if (!string.IsNullOrEmpty(bankna))
                {
                    bnkname.IsVisible = true;
                    bnkname.EntryText = bankna;
                    AddBeneficiaryViewModel.ifscvalidate = true;
                    UserDialogs.Instance.ShowLoading("Validating Account Number...", null);
                    // Uses both the account number and the IFSC that just resolved to a bank name.
                    string benna = await mbvm.BenNameValidateByAccno(Accno.EntryText, ifsc.EntryText);
                    tpin.IsVisible = true;
                    benname.IsVisible = true;
                    BennameInfo.IsVisible = true;
                    BenNote.IsVisible = true;
                    valaccbtn.IsVisible = false;
                    addbtn.IsVisible = true;
                    address.IsVisible = true;


                    benname.EntryText = benna;
                    // An empty name means the lookup could not confirm the payee; the name is then
                    // shown in the info text only when one came back.
                    if (benna != "")
                    {
                        benname.EntryText = benna;
                        benname.IsEnabled = false;
                        BenNameInfoText.Text = "Payee name as per beneficiary bank \n" + benna;
                    }
                    else
                    {
                        // The name field stays disabled here too, so the nickname entry is the
                        // only extra input this branch opens.
                        benname.IsEnabled = false;
                        BenNameInfoText.Text = " The Payee's account details could not be verified. Please proceed with caution.";
                        NEFTnickname.IsVisible = true;
                    }

                }
                else
                {
                    AddBeneficiaryViewModel.ifscvalidate = false;
                    ifsc.IsError = false;
                    ifsc.IsError = true;
                    ifsc.ErrorText = "Please enter valid IFSC";
                    bnkname.IsVisible = false;
                    bnkname.EntryText = bankna;

                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
    }
}
