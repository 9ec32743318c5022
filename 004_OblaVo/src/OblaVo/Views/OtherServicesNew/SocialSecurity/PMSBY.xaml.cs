/*
 * A page where a logged-in customer fills in a scheme enrollment form: picking one of their
 * accounts, nominee details and, for a minor nominee, guardian details. The constructor binds the
 * view model, stops both date pickers at today and fills the account picker from the login
 * response. Each appearance refills the relation pickers from one shared list, prefills the
 * customer name and hides the guardian section. The nominee's date of birth decides the minor flag
 * and guardian visibility. The relation pickers turn display labels into short codes on the view
 * model, and the terms checkbox controls the button named btn.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Acr.UserDialogs;
using PrineRo.Helpers;
using OblaVo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PrineRo.FHttpClient.AppState;
using PrineRo.FHttpClient;
namespace OblaVo.Views.OtherServicesNew.SocialSecurity
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PMSBY : ContentPage
    {
        /// <summary>
        /// Filled by BindAccountNumber, which swaps in a fresh list, so the picker must be given
        /// this field only after that call returns.
        /// </summary>
        public List<string> accountList_Data = new List<string>();
        /// <summary>
        /// One list instance backs both relation pickers and is cleared and refilled on each
        /// appearance, so repeat visits do not add duplicate entries.
        /// </summary>
        List<string> relation = new List<string>();
        /// <summary>
        /// Also the page's BindingContext; the handlers below write the minor flag and relation
        /// codes into it.
        /// </summary>
        SSschemeViewModel ss = new SSschemeViewModel();

        public PMSBY()
        {

            InitializeComponent();
            BindingContext = ss;
            // Capping both date pickers at today keeps future birth dates out.
            nomiDob.MaxDate = DateTime.Now;
        
            guardDob.MaxDate = DateTime.Now;

            // BindAccountNumber has no await, so it runs to completion here, before ItemsSource is
            // set on the next line.
            BindAccountNumber();
            accountlist.ItemsSource = accountList_Data;

        }
        private async void BindAccountNumber()
        {
            try
            {
                // A new list replaces the old one, so the picker keeps pointing at the old list
                // unless ItemsSource is set again.
                accountList_Data = new List<string>();
                // A null login response or account list throws here, and the catches below just
                // hide the loading dialog, leaving the list empty or partly filled.
                foreach (var Item in AppState.Current.LoginResponse.AccountDetailslst)
                {
                    accountList_Data.Add(Item.PrdAcctId15Digit);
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
            // The loading dialog stays up for at least one second before the page's normal
            // appearing logic runs.
            UserDialogs.Instance.ShowLoading();
            await Task.Delay(1000);
            base.OnAppearing();
            try
            {
                // Cleared first because this runs each time the page appears, not only once.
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

                // Both pickers share the same list, so any entry added here must also get a case
                // in both switch handlers.
                nomineerel.ItemsSource = relation;
                guardrel.ItemsSource = relation;
         
                name.EntryText = AppState.Current.LoginResponse.CustomerName;

                // The guardian section starts hidden on each appearance until a nominee birth date
                // marks a minor.
                guardian.IsVisible = false;

                UserDialogs.Instance.HideLoading();
            }
            catch (Exception)
            {
                UserDialogs.Instance.HideLoading();

            }

            // Hides the dialog again after the try/catch, whichever path ran.
            UserDialogs.Instance.HideLoading();

        }
        /// <summary>
        /// Computes the nominee's age in whole years. The year difference is cut by one if this
        /// year's birthday is still ahead. Example: born eighteen years before the current year
        /// with the birthday next month gives 18, but adding 18 years lands after today, so age is
        /// 17. The nominee is a minor, the flag is "Y" and the guardian section shows.
        /// </summary>
        void nomiDob_DateSelected(object sender, DateChangedEventArgs e)
        {
            int year = DateTime.Now.Year;
            int dobyear = Convert.ToDateTime(nomiDob.EntryText).Date.Year;
            var age = year - dobyear;
            if (Convert.ToDateTime(nomiDob.EntryText).Date.AddYears(age) > DateTime.Now.Date)
                age--;
            if (age< 18)
            {
                isminor.Checked = true;
                guardian.IsVisible = true;
                ss.PMSBYMinorFlag = "Y";
            }
            else
            {
                guardian.IsVisible = false;
                isminor.Checked = false;
                ss.PMSBYMinorFlag = "N";
            }          
        }
        /// <summary>
        /// Shows the guardian section on every change of the checkbox, whether it became checked or
        /// unchecked.
        /// </summary>
        void isminor_CheckChanged(object sender, CheckedChangedEventArgs e)
        {
            guardian.IsVisible = true;
        }
        /// <summary>
        /// Checking enables and shows btn; unchecking only disables it, so it stays visible once
        /// shown.
        /// </summary>
        void terms_CheckChanged(object sender, CheckedChangedEventArgs e)
        {
            if (terms.Checked)
            {
                btn.IsEnabled = true;
                btn.IsVisible = true;

            }
            else
            {
                btn.IsEnabled = false;

            }
        }

        /// <summary>
        /// Returns to the previous page on the navigation stack.
        /// </summary>
        async void backbutton_Clicked(object sender, EventArgs e)
        {

            await Navigation.PopAsync();
        }

        /// <summary>
        /// Maps each of the 18 labels in the relation list to its short code, for example "MANAGING
        /// DIRECTOR" to "MD". A value with no case, such as no selection, leaves the previously
        /// stored code unchanged.
        /// </summary>
        void guardrel_SelectedIndexchanged(object sender, EventArgs e)
        {
            switch (guardrel.SelectedValue)
            {
                case "BROTHER":
                    ss.PMSBYGuardianRelcode = "BRO";
                    break;
                case "CHAIRMAN":
                    ss.PMSBYGuardianRelcode = "CHAIR";
                    break;
                case "DIRECTOR":
                    ss.PMSBYGuardianRelcode = "DIREC";
                    break;
                case "DAUGHTER":
                    ss.PMSBYGuardianRelcode = "DTR";
                    break;
                case "FATHER":
                    ss.PMSBYGuardianRelcode = "FAT";
                    break;
                case "GUARDIAN":
                    ss.PMSBYGuardianRelcode = "GUARD";
                    break;
                case "HUSBAND":
                    ss.PMSBYGuardianRelcode = "HUS";
                    break;
                case "MANAGING PARTNER":
                    ss.PMSBYGuardianRelcode = "MANPA";
                    break;
                case "MANAGING DIRECTOR":
                    ss.PMSBYGuardianRelcode = "MD";
                    break;
                case "MOTHER":
                    ss.PMSBYGuardianRelcode = "MOT";
                    break;
                case "OTHERS":
                    ss.PMSBYGuardianRelcode = "OTH";
                    break;
                case "PARTNER":
                    ss.PMSBYGuardianRelcode = "PARTN";
                    break;
                case "PROPRIETOR":
                    ss.PMSBYGuardianRelcode = "PROP";
                    break;
                case "SISTER":
                    ss.PMSBYGuardianRelcode = "SIS";
                    break;
                case "SON":
                    ss.PMSBYGuardianRelcode = "SON";
                    break;
                case "TREASURER":
                    ss.PMSBYGuardianRelcode = "TREAS";
                    break;
                case "TRUSTEE":
                    ss.PMSBYGuardianRelcode = "TRUST";
                    break;
                case "WIFE":
                    ss.PMSBYGuardianRelcode = "WIF";
                    break;
               
            }
        }

        /// <summary>
        /// Uses the same label-to-code table as the guardian picker but stores the result in the
        /// nominee code, so the two switches and the relation list must be kept in step.
        /// </summary>
        void nomineerel_SelectedIndexchanged(object sender, EventArgs e)
        {
            switch (nomineerel.SelectedValue)
            {
                case "BROTHER":
                    ss.PMSBYNomineeRelcode = "BRO";
                    break;
                case "CHAIRMAN":
                    ss.PMSBYNomineeRelcode = "CHAIR";
                    break;
                case "DIRECTOR":
                    ss.PMSBYNomineeRelcode = "DIREC";
                    break;
                case "DAUGHTER":
                    ss.PMSBYNomineeRelcode = "DTR";
                    break;
                case "FATHER":
                    ss.PMSBYNomineeRelcode = "FAT";
                    break;
                case "GUARDIAN":
                    ss.PMSBYNomineeRelcode = "GUARD";
                    break;
                case "HUSBAND":
                    ss.PMSBYNomineeRelcode = "HUS";
                    break;
                case "MANAGING PARTNER":
                    ss.PMSBYNomineeRelcode = "MANPA";
                    break;
                case "MANAGING DIRECTOR":
                    ss.PMSBYNomineeRelcode = "MD";
                    break;
                case "MOTHER":
                    ss.PMSBYNomineeRelcode = "MOT";
                    break;
                case "OTHERS":
                    ss.PMSBYNomineeRelcode = "OTH";
                    break;
                case "PARTNER":
                    ss.PMSBYNomineeRelcode = "PARTN";
                    break;
                case "PROPRIETOR":
                    ss.PMSBYNomineeRelcode = "PROP";
                    break;
                case "SISTER":
                    ss.PMSBYNomineeRelcode = "SIS";
                    break;
                case "SON":
                    ss.PMSBYNomineeRelcode = "SON";
                    break;
                case "TREASURER":
                    ss.PMSBYNomineeRelcode = "TREAS";
                    break;
                case "TRUSTEE":
                    ss.PMSBYNomineeRelcode = "TRUST";
                    break;
                case "WIFE":
                    ss.PMSBYNomineeRelcode = "WIF";
                    break;
                
            }
        }

    }
}
