/*
 * Runs a nominee entry form page. The constructor makes ss the binding context, caps both
 * birth-date pickers at today and fills the account picker from the logged-in customer's accounts.
 * Each time the page appears, it shows a loading dialog, waits one second, fills both relation
 * pickers from one shared list, prefills the name and hides the guardian section. Choosing a
 * nominee birth date sets minor status, which shows or hides the guardian section and sets
 * ss.MinorFlag. Relation choices become short codes stored on ss, and the terms checkbox controls
 * the submit button.
 */
using Acr.UserDialogs;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using OblaVo.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace PrineRo.Views.OtherServicesNew.SocialSecurity
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PMJJBYAdd : ContentPage
    {
        /// <summary>
        /// Display labels shared by the nominee and guardian pickers; each switch below must match
        /// these strings exactly.
        /// </summary>
        List<String> relation = new List<String>();
        /// <summary>
        /// One view model instance serves both as the XAML binding context and as the target of the
        /// handlers, so bound fields and the minor flag and relation codes written here end up on
        /// the same object.
        /// </summary>
        SSschemeViewModel ss = new SSschemeViewModel();
        /// <summary>
        /// BindAccountNumber replaces this list with a new instance, so ItemsSource must be
        /// assigned after that call.
        /// </summary>
        public List<string> accountList_Data = new List<string>();

        public PMJJBYAdd()
        {
            InitializeComponent();
            BindingContext = ss;
            // Capping at today stops future birth dates, so the age check never sees a date after
            // today.
            nomiDob.MaxDate = DateTime.Now;
            guardDob.MaxDate = DateTime.Now;
            // The method contains no await, so it runs to completion before the next line binds
            // its list.
            BindAccountNumber();
            accountlist.ItemsSource = accountList_Data;
        }

        /// <summary>
        /// Collects the 15-digit account id of each account in the login response. Any exception,
        /// such as a missing login response, is swallowed after hiding the loading dialog, which
        /// leaves the list empty or partly filled.
        /// </summary>
        private async void BindAccountNumber()
        {
            try
            {
                // Makes a new list rather than clearing the old one, which is why the picker
                // binding must come after this method returns.
                accountList_Data = new List<string>();

                foreach (var i in AppState.Current.LoginResponse.AccountDetailslst)
                {
                    accountList_Data.Add(i.PrdAcctId15Digit);

                }
            }
            catch (RestClientException)
            {
                UserDialogs.Instance.HideLoading();
            }
            catch (Exception)
            {
                UserDialogs.Instance.HideLoading();
            }
        }

        protected override async void OnAppearing()
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            UserDialogs.Instance.ShowLoading("");
            // The loading dialog stays up during this one-second wait, before the base handler
            // runs and the pickers are filled.
            await Task.Delay(1000);
            base.OnAppearing();
            try
            {
                // The page can appear more than once, for example after returning from a pushed
                // page, and clearing first stops the labels from being added twice.
                relation.Clear();
                relation.Add("BROTHER");
                relation.Add("CHAIRMAN");
                relation.Add("DIRECTOR");
                relation.Add("DAUGHTER");
                relation.Add("FATHER");
                relation.Add("GUARDIAN");
                relation.Add("HUSBAND");
                relation.Add("MANAGING PARTNER");
                relation.Add("MANAGING DIRECTOR");
                relation.Add("MOTHER");
                relation.Add("PARTNER");
                relation.Add("PROPRIETOR");
                relation.Add("SISTER");
                relation.Add("SON");
                relation.Add("TREASURER");
                relation.Add("TRUSTEE");
                relation.Add("WIFE");
                relation.Add("OTHERS");

                // Both pickers share the same list instance, and its order here is the order shown
                // to the user.
                nomineerel.ItemsSource = relation;
                guardrel.ItemsSource = relation;
                name.EntryText = AppState.Current.LoginResponse.CustomerName;
                // The guardian section is hidden on every appearance, but isminor and ss.MinorFlag
                // keep whatever values they had before.
                guardian.IsVisible = false;
                UserDialogs.Instance.HideLoading();
            }
            catch (Exception e)
            {
                UserDialogs.Instance.HideLoading();
            }
            // Hides the dialog again after the try and catch, so it is closed on both the success
            // path and the exception path.
            UserDialogs.Instance.HideLoading();

        }

        private void nomiDob_DateSelected(object sender, DateChangedEventArgs e)
        {
            // Reads the date by parsing the picker's EntryText rather than from the event
            // arguments, then drops the time part.
            DateTime VarDOB = Convert.ToDateTime(nomiDob.EntryText).Date;
            // The nominee is a minor only if their 18th birthday is still ahead. For someone born
            // 17 years ago, that birthday is a year away, so they count as a minor. For someone
            // born exactly 18 years ago today, the dates are equal, so they count as an adult.
            if (VarDOB.Date.AddYears(18) > DateTime.Now.Date)
            {
                isminor.Checked = true;
                guardian.IsVisible = true;
                ss.MinorFlag = "Y";
            }
            else
            {
                guardian.IsVisible = false;
                isminor.Checked = false;
                ss.MinorFlag = "N";
            }


        }

        private async void backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }



        /// <summary>
        /// Turns the chosen nominee label into its short code on ss, for example "BROTHER" into
        /// "BRO". An unmatched or null selection falls to default and leaves the earlier code
        /// unchanged.
        /// </summary>
        private void nomineerel_SelectedIndexchanged(object sender, EventArgs e)
        {
            switch (nomineerel.SelectedValue)
            {
                case "BROTHER":
                    ss.PMJBYNomineeRelcode = "BRO";
                    break;
                case "CHAIRMAN":
                    ss.PMJBYNomineeRelcode = "CHAIR";
                    break;
                case "DIRECTOR":
                    ss.PMJBYNomineeRelcode = "DIREC";
                    break;
                case "DAUGHTER":
                    ss.PMJBYNomineeRelcode = "DTR";
                    break;
                case "FATHER":
                    ss.PMJBYNomineeRelcode = "FAT";
                    break;
                case "GUARDIAN":
                    ss.PMJBYNomineeRelcode = "GUARD";
                    break;
                case "HUSBAND":
                    ss.PMJBYNomineeRelcode = "HUS";
                    break;
                case "MANAGING PARTNER":
                    ss.PMJBYNomineeRelcode = "MANPA";
                    break;
                case "MANAGING DIRECTOR":
                    ss.PMJBYNomineeRelcode = "MD";
                    break;
                case "MOTHER":
                    ss.PMJBYNomineeRelcode = "MOT";
                    break;
                case "OTHERS":
                    ss.PMJBYNomineeRelcode = "OTH";
                    break;
                case "PARTNER":
                    ss.PMJBYNomineeRelcode = "PARTN";
                    break;
                case "PROPRIETOR":
                    ss.PMJBYNomineeRelcode = "PROP";
                    break;
                case "SISTER":
                    ss.PMJBYNomineeRelcode = "SIS";
                    break;
                case "SON":
                    ss.PMJBYNomineeRelcode = "SON";
                    break;
                case "TREASURER":
                    ss.PMJBYNomineeRelcode = "TREAS";
                    break;
                case "TRUSTEE":
                    ss.PMJBYNomineeRelcode = "TRUST";
                    break;
                case "WIFE":
                    ss.PMJBYNomineeRelcode = "WIF";
                    break;
                default:
                    break;

            }
        }
        /// <summary>
        /// Uses the same label-to-code table as the nominee picker, but writes the result to the
        /// guardian relation code.
        /// </summary>
        private void guardrel_SelectedIndexchanged(object sender, EventArgs e)
        {
            switch (guardrel.SelectedValue)
            {
                case "BROTHER":
                    ss.PMJBYGuardianRelcode = "BRO";
                    break;
                case "CHAIRMAN":
                    ss.PMJBYGuardianRelcode = "CHAIR";
                    break;
                case "DIRECTOR":
                    ss.PMJBYGuardianRelcode = "DIREC";
                    break;
                case "DAUGHTER":
                    ss.PMJBYGuardianRelcode = "DTR";
                    break;
                case "FATHER":
                    ss.PMJBYGuardianRelcode = "FAT";
                    break;
                case "GUARDIAN":
                    ss.PMJBYGuardianRelcode = "GUARD";
                    break;
                case "HUSBAND":
                    ss.PMJBYGuardianRelcode = "HUS";
                    break;
                case "MANAGING PARTNER":
                    ss.PMJBYGuardianRelcode = "MANPA";
                    break;
                case "MANAGING DIRECTOR":
                    ss.PMJBYGuardianRelcode = "MD";
                    break;
                case "MOTHER":
                    ss.PMJBYGuardianRelcode = "MOT";
                    break;
                case "OTHERS":
                    ss.PMJBYGuardianRelcode = "OTH";
                    break;
                case "PARTNER":
                    ss.PMJBYGuardianRelcode = "PARTN";
                    break;
                case "PROPRIETOR":
                    ss.PMJBYGuardianRelcode = "PROP";
                    break;
                case "SISTER":
                    ss.PMJBYGuardianRelcode = "SIS";
                    break;
                case "SON":
                    ss.PMJBYGuardianRelcode = "SON";
                    break;
                case "TREASURER":
                    ss.PMJBYGuardianRelcode = "TREAS";
                    break;
                case "TRUSTEE":
                    ss.PMJBYGuardianRelcode = "TRUST";
                    break;
                case "WIFE":
                    ss.PMJBYGuardianRelcode = "WIF";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Checking the box enables and shows the button. Unchecking only disables it, so the
        /// button stays visible once it has been shown.
        /// </summary>
        private void terms_CheckChanged(object sender, CheckedChangedEventArgs e)
        {
            if (terms.Checked == true)
            {
                btn.IsEnabled = true;
                btn.IsVisible = true;
            }
            else
            {
                btn.IsEnabled = false;
            }
        }
    }
}
