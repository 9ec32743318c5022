/*
 * Code-behind for a form that sets up a recurring transfer: the user picks a debit account, a
 * transfer type, a frequency, and then either a start/end date pair or a day of month plus a
 * number of periods. Each frequency handler writes a one-letter code to the static Freq on
 * StandingInstructionViewModel and recomputes end dates. The Days and period entries validate what
 * is typed, derive the next execution date and set enddate1 to that date plus period × months per
 * step. The date pickers keep the end date at least one frequency step after the start. All dates
 * move between controls as dd/MM/yyyy text and are parsed back with Convert.ToDateTime.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;
using ElveTro.Models;
using PrineRo.FHttpClient.AppState;
using OblaVo.ViewModels;

namespace OblaVo.Views.OtherServices.StandingInstruction
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StandingInstructions : ContentPage
    {
        /// <summary>
        /// Public handle on the start-date control, assigned from the XAML field in
        /// InitializeScreen; the handlers below use the startdate field directly.
        /// </summary>
        public PrineRo.Components.FinDateTextField StartDate
        {
            get;
            set;
        }
        public PrineRo.Components.FinDateTextField EndDate
        {
            get;
            set;
        }

        /// <summary>
        /// Backing list for the credit-account picker. accountlist_SelectedIndexchanged refills
        /// this same instance, which is why that handler clears ItemsSource before assigning it
        /// again.
        /// </summary>
        List<string> creditaccountList_Data = new List<string>();
        List<string> Date = new List<string>();
        List<string> creditperiod = new List<string>();
        /// <summary>
        /// These collections are static, so every instance of this page shares them. This page only
        /// reads them: PayeeList and P2ADetailPayeeList counts in the transfer handler, and the two
        /// detail lists in the name lookups.
        /// </summary>
        public static ObservableCollection<string> PayeeList = new ObservableCollection<string>();
        public static ObservableCollection<BeneficiaryList> A2ADetailPayeeList = new ObservableCollection<BeneficiaryList>();
        public static ObservableCollection<BeneficiaryList> P2ADetailPayeeList = new ObservableCollection<BeneficiaryList>();
        public static ObservableCollection<string> P2APayeeListNames = new ObservableCollection<string>();
        public static ObservableCollection<string> A2APayeeListNames = new ObservableCollection<string>();
        /// <summary>
        /// Serves as the BindingContext and supplies the debit accounts, own-account loading and
        /// account-number validation. Its Freq member is static, so the frequency chosen here is
        /// shared by every instance.
        /// </summary>
        StandingInstructionViewModel _standingtransaction = new StandingInstructionViewModel();
        public string Duration;
        /// <summary>
        /// Holds the text of the most recent transfer-type selection.
        /// </summary>
        public string txnType;
        /// <summary>
        /// Minimum allowed end date, recomputed on every check in enddate_FinDateSelected.
        /// </summary>
        DateTime tempDate;

        /// <summary>
        /// The transfer-type picker offers two entries. transferlist_SelectedIndexchanged compares
        /// them as literal strings, so the two places must use identical text.
        /// </summary>
        public StandingInstructions()
        {
            InitializeScreen();
            InitializeComponent();
            List<string> stansfer = new List<string>();
            stansfer.Add("Within Bank Accounts");
            stansfer.Add("Own Account");
            transferlist.ItemsSource = stansfer;
        }

        /// <summary>
        /// Points the StartDate and EndDate properties at the XAML date controls and binds the page
        /// to the view model.
        /// </summary>
        void InitializeScreen()
        {
            (DateTime.Now).GetType();
            StartDate = startdate;
            EndDate = enddate;
            BindingContext = _standingtransaction;
            System.Globalization.DateTimeFormatInfo df = new System.Globalization.DateTimeFormatInfo();
            df.ShortDatePattern = "dd/MM/yyyy";
        }

        /// <summary>
        /// Runs when the box is checked and when it is unchecked. The frequency code changes only
        /// on check, but both dates are reset to tomorrow either way.
        /// </summary>
        private void daily_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (daily.IsChecked == true)
            {
                StandingInstructionViewModel.Freq = "";
                StandingInstructionViewModel.Freq = "D";
            }
            // In a custom format, "/" stands for the current culture's date separator, so a
            // culture that uses '-' would produce dd-MM-yyyy. The Replace forces slashes.
            string stdate = DateTime.Now.Date.AddDays(1).ToString("dd/MM/yyyy").Replace('-', '/');
            string enddate = DateTime.Now.Date.AddDays(1).ToString("dd/MM/yyyy").Replace('-', '/');
            startdate.EntryText = stdate;
            this.enddate.EntryText = enddate;
        }

        /// <summary>
        /// The Days entry chooses between two paths. If it is empty or "0", the start becomes
        /// tomorrow and the end one month from today (today 10/05 gives start 11/05 and end 10/06).
        /// Otherwise only enddate1 changes, to the execution date plus period months.
        /// </summary>
        private void monthly_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (monthly.IsChecked == true)
            {
                StandingInstructionViewModel.Freq = "";
                StandingInstructionViewModel.Freq = "M";
            }
            string stdate, enddates;

            if (string.IsNullOrEmpty(Days.EntryText) || Days.EntryText == "0")
            {
                stdate = DateTime.Now.Date.AddDays(1).ToString("dd/MM/yyyy").Replace('-', '/');
                enddates = DateTime.Now.Date.AddMonths(1).ToString("dd/MM/yyyy").Replace('-', '/');
                startdate.EntryText = stdate;
                enddate.EntryText = enddates;
            }
            else
            {
                // Empty period text becomes "0", which the next branch treats as one period rather
                // than none.
                string cperiod = period.EntryText == null || period.EntryText == "" ? "0" : period.EntryText;

                if (cperiod == "0")
                {
                    // Parses the execution date with current-culture rules. Empty or non-date text
                    // makes Convert throw a FormatException.
                    enddates = (Convert.ToDateTime(Executiondate.EntryText).AddMonths(1)).ToString("dd/MM/yyyy").Replace("-", "/");
                }
                else
                {

                    enddates = (Convert.ToDateTime(Executiondate.EntryText).AddMonths(Convert.ToInt32(cperiod))).ToString("dd/MM/yyyy").Replace("-", "/");
                }
                enddate1.EntryText = enddates;
            }
        }

        /// <summary>
        /// Same two paths as monthly. With a day of month set, enddate1 is the execution date plus
        /// 3 × period months, so period 2 gives six months. The handler also resets creditperiod.
        /// </summary>
        private void quarterly_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (quarterly.IsChecked == true)
            {
                StandingInstructionViewModel.Freq = "";
                StandingInstructionViewModel.Freq = "Q";
            }
            if (string.IsNullOrEmpty(Days.EntryText) || Days.EntryText == "0")
            {
                string stdate = DateTime.Now.Date.AddDays(1).ToString("dd/MM/yyyy").Replace('-', '/');

                string enddates = DateTime.Now.Date.AddMonths(4).ToString("dd/MM/yyyy").Replace('-', '/');
                startdate.EntryText = stdate;
                enddate.EntryText = enddates;
            }
            else
            {
                string cperiod = period.EntryText == null || period.EntryText == "" ? "0" : period.EntryText;
                string enddates;
                if (cperiod == "0")
                {
                    enddates = (Convert.ToDateTime(Executiondate.EntryText).AddMonths(3)).ToString("dd/MM/yyyy").Replace("-", "/");
                }
                else
                {


                    enddates = (Convert.ToDateTime(Executiondate.EntryText).AddMonths(Convert.ToInt32(cperiod)*3)).ToString("dd/MM/yyyy").Replace("-", "/");
                }
                enddate1.EntryText = enddates;
            }
            // Replaces the period choices with 1 to 4. The half-year and year handlers do the same
            // with 1 to 2 and with 1.
            this.creditperiod.Clear();
            for (int i = 1; i <= 4; i++)
            {
                creditperiod.Add(i.ToString());
            }
        }

        /// <summary>
        /// Same two paths with six-month steps. An empty Days gives a start of tomorrow and an end
        /// six months from today. Otherwise enddate1 is the execution date plus 6 × period months,
        /// so execution 05/01 with period 2 ends on 05/01 a year later.
        /// </summary>
        private void halfyear_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (halfyear.IsChecked == true)
            {
                StandingInstructionViewModel.Freq = "";
                StandingInstructionViewModel.Freq = "H";
            }

            if (string.IsNullOrEmpty(Days.EntryText) || Days.EntryText == "0")
            {
                string stdate = DateTime.Now.Date.AddDays(1).ToString("dd/MM/yyyy").Replace('-', '/');

                string enddates = DateTime.Now.Date.AddMonths(6).ToString("dd/MM/yyyy").Replace('-', '/');
                startdate.EntryText = stdate;
                enddate.EntryText = enddates;
            }
            else
            {
                string cperiod = period.EntryText == null || period.EntryText == "" ? "0" : period.EntryText;

                if (cperiod == "0")
                {

                    string enddates = (Convert.ToDateTime(Executiondate.EntryText).AddMonths(6)).ToString("dd/MM/yyyy").Replace("-", "/");
                    enddate1.EntryText = enddates;
                }
                else
                {
                    int cp = Convert.ToInt32(cperiod) * 6;

                    string enddates = (Convert.ToDateTime(Executiondate.EntryText).AddMonths(cp)).ToString("dd/MM/yyyy").Replace("-", "/");
                    enddate1.EntryText = enddates;
                }
            }

            this.creditperiod.Clear();
            for (int i = 1; i <= 2; i++)
            {
                creditperiod.Add(i.ToString());
            }
        }

        /// <summary>
        /// Yearly steps. With a day of month set, enddate1 is the execution date plus 12 × period
        /// months. The empty-Days branch adds a year to the current time, but the date-only format
        /// drops the time of day.
        /// </summary>
        private void year_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (year.IsChecked == true)
            {
                StandingInstructionViewModel.Freq = "";
                StandingInstructionViewModel.Freq = "Y";
            }
            if (string.IsNullOrEmpty(Days.EntryText) || Days.EntryText == "0")
            {
                this.startdate.EntryText = DateTime.Now.Date.AddDays(1).ToString("dd/MM/yyyy").Replace('-', '/');
                this.enddate.EntryText = DateTime.Now.AddYears(1).ToString("dd/MM/yyyy").Replace('-', '/');
            }
            else
            {
                string cperiod = period.EntryText == null || period.EntryText == "" ? "0" : period.EntryText;

                string enddates;
                if (cperiod == "0")
                {
                    enddates = (Convert.ToDateTime(Executiondate.EntryText).AddMonths(12)).ToString("dd/MM/yyyy").Replace("-", "/");

                }
                else
                {
                    enddates = (Convert.ToDateTime(Executiondate.EntryText).AddMonths(Convert.ToInt32(cperiod)*12)).ToString("dd/MM/yyyy").Replace("-", "/");
                }
                enddate1.EntryText = enddates;
            }
            this.creditperiod.Clear();
            for (int i = 1; i <= 1; i++)
            {
                creditperiod.Add(i.ToString());
            }
        }

        /// <summary>
        /// Pops this page off the navigation stack without awaiting the transition.
        /// </summary>
        private void Backbutton_Clicked(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }

        /// <summary>
        /// Runs on every appearance. It rebinds the debit accounts from the view model and resets
        /// start and end to tomorrow, which replaces any dates chosen before.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            accountlist.ItemsSource = _standingtransaction.AccountsourceList_Data;
            string stdate = DateTime.Now.Date.AddDays(1).ToString("dd/MM/yyyy").Replace('-', '/');
            string enddate = DateTime.Now.Date.AddDays(1).ToString("dd/MM/yyyy").Replace('-', '/');
            startdate.EntryText = stdate;
            this.enddate.EntryText = enddate;
            // Fills the day-of-month choices with 1 to 30 and the period choices with 1 to 360.
            for (int i = 1; i <= 30; i++)
            {
                Date.Add(i.ToString());
            }
            for (int i = 1; i <= 360; i++)
            {
                creditperiod.Add(i.ToString());
            }
        }

        /// <summary>
        /// Moves the end date to the new start plus the span of the checked frequency: six months,
        /// one month, four months or one year. With daily or nothing checked it adds one day.
        /// AddMonths clamps to month end, so a monthly start of 31/01 gives an end of 28/02 or
        /// 29/02.
        /// </summary>
        private void startdate_FinDateSelected(object sender, DateChangedEventArgs e)
        {
            DateTime dates = e.NewDate;
            if (halfyear.IsChecked == true)
            {
                enddate.EntryText = dates.AddMonths(6).ToString("dd/MM/yyyy").Replace('-', '/');
            }
            else if (monthly.IsChecked == true)
            {
                enddate.EntryText = dates.AddMonths(1).ToString("dd/MM/yyyy").Replace('-', '/');
            }
            else if (quarterly.IsChecked == true)
            {
                enddate.EntryText = dates.AddMonths(4).ToString("dd/MM/yyyy").Replace('-', '/');
            }
            else if (year.IsChecked == true)
            {
                enddate.EntryText = dates.AddYears(1).ToString("dd/MM/yyyy").Replace('-', '/');
            }
            else
            {
                enddate.EntryText = dates.AddDays(1).ToString("dd/MM/yyyy").Replace('-', '/');
            }
        }

        /// <summary>
        /// Checks the text in both entries, not e.NewDate, in two steps. An end before the start
        /// only raises an alert and leaves the entry as it is. Otherwise an end before start plus
        /// the frequency span raises an alert and moves the end to exactly that minimum. Daily has
        /// no branch, so it is not checked. The alerts are not awaited, so the reset happens while
        /// the alert is still on screen.
        /// </summary>
        private void enddate_FinDateSelected(object sender, DateChangedEventArgs e)
        {
            DateTime dates = e.NewDate;
            if (halfyear.IsChecked == true)
            {
                // Example: start 15/03 gives tempDate 15/09. An end of 01/09 is moved to 15/09,
                // while an end of 20/09 is kept.
                tempDate = Convert.ToDateTime(startdate.EntryText).AddMonths(6);
                if (Convert.ToDateTime(enddate.EntryText) < Convert.ToDateTime(startdate.EntryText))
                {
                    DisplayAlert(AppState.BankName, "End Date Cannot Be Less Than Start Date", "OK");
                }
                else if (Convert.ToDateTime(enddate.EntryText) < tempDate)
                {
                    DisplayAlert(AppState.BankName, "End Date Should be Minimum Half Year", "OK");
                    enddate.EntryText = (Convert.ToDateTime(startdate.EntryText).AddMonths(6)).ToString("dd/MM/yyyy").Replace('-', '/');
                }

            }
            else if (monthly.IsChecked == true)
            {
                tempDate = Convert.ToDateTime(startdate.EntryText).AddMonths(1);
                if (Convert.ToDateTime(enddate.EntryText) < Convert.ToDateTime(startdate.EntryText))
                {
                    DisplayAlert(AppState.BankName, "End Date Cannot Be Less Than Start Date", "OK");
                }
                else if (Convert.ToDateTime(enddate.EntryText) < tempDate)
                {
                    DisplayAlert(AppState.BankName, "End Date Should be Minimum 1 Month", "OK");
                    enddate.EntryText = (Convert.ToDateTime(startdate.EntryText).AddMonths(1)).ToString("dd/MM/yyyy").Replace('-', '/');
                }
            }
            else if (quarterly.IsChecked == true)
            {
                tempDate = Convert.ToDateTime(startdate.EntryText).AddMonths(4);
                if (Convert.ToDateTime(enddate.EntryText) < Convert.ToDateTime(startdate.EntryText))
                {
                    DisplayAlert(AppState.BankName, "End Date Cannot Be Less Than Start Date", "OK");
                }
                else if (Convert.ToDateTime(enddate.EntryText) < tempDate)
                {
                    DisplayAlert(AppState.BankName, "End Date Should be Minimum 1 Quater", "OK");
                    enddate.EntryText = (Convert.ToDateTime(startdate.EntryText).AddMonths(4)).ToString("dd/MM/yyyy").Replace('-', '/');
                }
            }
            else if (year.IsChecked == true)
            {
                tempDate = Convert.ToDateTime(startdate.EntryText).AddYears(1);
                if (Convert.ToDateTime(enddate.EntryText) < Convert.ToDateTime(startdate.EntryText))
                {
                    DisplayAlert(AppState.BankName, "End Date Cannot Be Less Than Start Date", "OK");
                }
                else if (Convert.ToDateTime(enddate.EntryText) < tempDate)
                {
                    DisplayAlert(AppState.BankName, "End Date Should be Minimum 1 Year", "OK");
                    enddate.EntryText = (Convert.ToDateTime(startdate.EntryText).AddYears(1)).ToString("dd/MM/yyyy").Replace('-', '/');
                }

            }
        }

        /// <summary>
        /// Shows a loading overlay while it works. "Within Bank Accounts" shows the free-text
        /// account field and hides the credit picker. "Own Account" awaits the view model's load
        /// for the selected debit account, then shows the credit picker bound to
        /// CreditAccountNumber. The IMPS branch only warns when either payee collection is empty.
        /// </summary>
        private async void transferlist_SelectedIndexchanged(object sender, EventArgs e)
        {
            txnType = transferlist.SelectedValue;
            if (transferlist.SelectedValue != "NEFT")
            {
                UserDialogs.Instance.ShowLoading("");
                if (transferlist.SelectedValue == "Within Bank Accounts")
                {
                    BeneAccNo.IsEnabled = true;
                    BeneAccNo.IsVisible = true;
                    creditacc.IsVisible = false;
                }
                if (transferlist.SelectedValue == "Own Account")
                {
                    await _standingtransaction.GetOwnAccoun(accountlist.SelectedValue);
                    BeneAccNo.IsVisible = false;
                    creditacc.IsVisible = true;
                    // A bindable property ignores assignment of the value it already holds.
                    // Nulling first makes the picker reload even when CreditAccountNumber is the
                    // same collection instance as before.
                    creditacc.ItemsSource = null;
                    creditacc.ItemsSource = StandingInstructionViewModel.CreditAccountNumber;


                }
                else if (transferlist.SelectedValue == "IMPS-Other Bank")
                {
                    if (PayeeList.Count == 0 || P2ADetailPayeeList.Count == 0)
                    {
                        await DisplayAlert(AppState.BankName, "No Payee Found", "OK");
                    }
                }
                UserDialogs.Instance.HideLoading();


            }
        }

        private async void BeneAccNo_Unfocused(object sender, FocusEventArgs e)
        {
        }

        /// <summary>
        /// Returns the first payee whose payeeName equals Name under ordinal, case-sensitive string
        /// equality, or null when there is none. With duplicate names the earliest entry wins.
        /// </summary>
        public BeneficiaryList getA2APayeeList(string Name)
        {
            return A2ADetailPayeeList.FirstOrDefault(x => x.payeeName == Name);
        }

        public BeneficiaryList getP2APayeeList(string Name)
        {
            return P2ADetailPayeeList.FirstOrDefault(x => x.payeeName == Name);
        }

        private void IFSCUnfocused(object sender, FocusEventArgs e)
        {
        }

        /// <summary>
        /// The credit choices are every account in the login response except the selected debit
        /// account, compared by the PrdAcctId15Digit text. Accounts A, B and C with B as debit
        /// leave A and C. The source and the selection are cleared first because the same list
        /// instance is refilled and assigned again.
        /// </summary>
        private void accountlist_SelectedIndexchanged(object sender, EventArgs e)
        {
            creditacc.ItemsSource = null;
            creditacc.SelectedValue = null;
            creditaccountList_Data.Clear();
            foreach (FSwitchValidationAccountDetails item in AppState.Current.LoginResponse.AccountDetailslst)
            {
                if (item.PrdAcctId15Digit != accountlist.SelectedValue)
                {
                    creditaccountList_Data.Add(item.PrdAcctId15Digit);
                }
            }
            creditacc.ItemsSource = creditaccountList_Data;

        }

        /// <summary>
        /// Derives the execution date from a day of month. A day on or before today's day moves to
        /// next month, a later day stays in this month: on the 20th, day 5 gives the 5th of next
        /// month and day 25 the 25th of this month. The built "d/M/yyyy" text is parsed with
        /// current-culture rules by Convert.
        /// </summary>
        private void Days_SelectedIndexchanged(object sender, EventArgs e)
        {
            DateTime today = DateTime.Now;
            string day = Days.EntryText;
            if (Convert.ToInt32(day) == today.Day || (Convert.ToInt32(day) < today.Day))
            {
                // Month and year both come from this shifted date, so a December entry moves to
                // January of the following year.
                var day1 = DateTime.Now.AddMonths(1);
                string execu = (Convert.ToDateTime(day + "/" + day1.Month.ToString() + "/" + day1.Year.ToString())).ToString("dd/MM/yyyy").Replace("-", "/");
                Executiondate.EntryText = execu;
            }
            else
            {
                string execu = (Convert.ToDateTime(day + "/" + DateTime.Now.Month.ToString() + "/" + DateTime.Now.Year.ToString())).ToString("dd/MM/yyyy").Replace("-", "/");
                Executiondate.EntryText = execu;
            }
        }

        /// <summary>
        /// Recomputes enddate1 as the execution date plus period × 6, 1, 3 or 12 months, according
        /// to the checked frequency. With no frequency checked nothing changes. Empty or
        /// non-numeric period text makes Convert.ToInt32 throw.
        /// </summary>
        private void period_SelectedIndexchanged(object sender, EventArgs e)
        {
            string enddates;
            if (halfyear.IsChecked == true)
            {
                int cp = Convert.ToInt32(period.EntryText) * 6;
                enddates = (Convert.ToDateTime(Executiondate.EntryText).AddMonths(cp)).ToString("dd/MM/yyyy").Replace("-", "/");
                enddate1.EntryText = enddates;
            }
            else if (monthly.IsChecked == true)
            {
                enddates = (Convert.ToDateTime(Executiondate.EntryText).AddMonths(Convert.ToInt32(period.EntryText))).ToString("dd/MM/yyyy").Replace("-", "/");
                enddate1.EntryText = enddates;
            }
            else if (quarterly.IsChecked == true)
            {
                enddates = (Convert.ToDateTime(Executiondate.EntryText).AddMonths(Convert.ToInt32(period.EntryText) * 3)).ToString("dd/MM/yyyy").Replace("-", "/");
                enddate1.EntryText = enddates;
            }
            else if (year.IsChecked == true)
            {
                enddates = (Convert.ToDateTime(Executiondate.EntryText).AddMonths(Convert.ToInt32(period.EntryText) * 12)).ToString("dd/MM/yyyy").Replace("-", "/");
                enddate1.EntryText = enddates;
            }
        }

        /// <summary>
        /// Validates the Days text in order: forbidden punctuation, anything other than up to three
        /// digits, zero, then above 30. Only values from 1 to 30 reach date derivation, which then
        /// also refreshes enddate1 from the period.
        /// </summary>
        private async void Days_TextChanged(object sender, TextChangedEventArgs e)
        {
            DateTime today = DateTime.Now;
            string day = Days.EntryText;
            if (!String.IsNullOrEmpty(day))
            {
                if (day.Contains("/") || day.Contains(".") || day.Contains(",") || day.Contains("&") || day.Contains("!") || day.Contains("#"))
                {
                    Days.IsError = false;
                    Days.IsError = true;
                    Days.ErrorText = "Please enter valid day";
                }
                else if (!Regex.IsMatch(day.Trim(), "^[0-9]{0,3}$"))
                {
                    Days.IsError = false;
                    Days.IsError = true;
                    Days.ErrorText = "Please enter valid day";
                }
                else if (Convert.ToDouble(day) == 0)
                {
                    Days.IsError = false;
                    Days.IsError = true;
                    Days.ErrorText = "Please enter valid day";
                }
                else if (Convert.ToDouble(day) <= 30)
                {
                    // A day on or before today's moves to next month. On 31 January, day 30 builds
                    // "30/2/yyyy", which fails the parse below, so an error shows and
                    // Executiondate keeps its old value.
                    if (Convert.ToDouble(day) == today.Day || (Convert.ToDouble(day) < today.Day))
                    {
                        var day1 = DateTime.Now.AddMonths(1);
                        string[] date1 = { day, "/", day1.Month.ToString(), "/", day1.Year.ToString() };
                        // Exact parsing with the invariant culture and "d/M/yyyy" accepts the
                        // unpadded day and month built here, and rejects a day beyond the month's
                        // length instead of rolling it into the next month.
                        if (!DateTime.TryParseExact(String.Concat(date1), "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime execDate))
                        {
                            Days.IsError = true;
                            Days.ErrorText = "Please enter valid day";
                            return;
                        }
                        string execu = execDate.ToString("dd/MM/yyyy").Replace("-", "/");
                        Executiondate.EntryText = execu;
                    }
                    else
                    {
                        string[] date1 = { day, "/", DateTime.Now.Month.ToString(), "/", DateTime.Now.Year.ToString() };
                        if (!DateTime.TryParseExact(String.Concat(date1), "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime execDate))
                        {
                            Days.IsError = true;
                            Days.ErrorText = "Please enter valid day";
                            return;
                        }
                        string execu = execDate.ToString("dd/MM/yyyy").Replace("-", "/");
                        Executiondate.EntryText = execu;
                    }
                    // Unlike the frequency handlers, an empty period here stays "0", so
                    // AddMonths(0) makes enddate1 equal to the execution date.
                    string enddates;
                    string cperiod = period.EntryText == null || period.EntryText == "" ? "0" : period.EntryText;
                    if (halfyear.IsChecked == true)
                    {
                        int cp = Convert.ToInt32(cperiod) * 6;
                        enddates = (Convert.ToDateTime(Executiondate.EntryText).AddMonths(cp)).ToString("dd/MM/yyyy").Replace("-", "/");
                        enddate1.EntryText = enddates;
                    }
                    else if (monthly.IsChecked == true)
                    {
                        enddates = (Convert.ToDateTime(Executiondate.EntryText).AddMonths(Convert.ToInt32(cperiod))).ToString("dd/MM/yyyy").Replace("-", "/");
                        enddate1.EntryText = enddates;
                    }
                    else if (quarterly.IsChecked == true)
                    {
                        enddates = (Convert.ToDateTime(Executiondate.EntryText).AddMonths(Convert.ToInt32(cperiod) * 3)).ToString("dd/MM/yyyy").Replace("-", "/");
                        enddate1.EntryText = enddates;
                    }
                    else if (year.IsChecked == true)
                    {
                        enddates = (Convert.ToDateTime(Executiondate.EntryText).AddMonths(Convert.ToInt32(cperiod) * 12)).ToString("dd/MM/yyyy").Replace("-", "/");
                        enddate1.EntryText = enddates;
                    }
                }
                else
                {
                    await DisplayAlert("Info", "Please enter valid date", "Ok");
                    Days.IsError = true;
                    Days.IsError = false;
                    Days.ErrorText = "Please enter valid date";
                }
            }
        }

        /// <summary>
        /// Uses the same validation chain as Days_TextChanged, then accepts values below 365. Empty
        /// text also raises the alert. Accepted values set enddate1 to the execution date plus
        /// period × the frequency's step in months.
        /// </summary>
        private async void period_TextChanged(object sender, TextChangedEventArgs e)
        {
            string cperiod = period.EntryText;
            if (!string.IsNullOrEmpty(cperiod))
            {
                if (cperiod.Contains("/") || cperiod.Contains(".") || cperiod.Contains(",") || cperiod.Contains("&") || cperiod.Contains("!") || cperiod.Contains("#"))
                {
                    period.IsError = false;
                    period.IsError = true;
                    period.ErrorText = "Please enter valid period";
                }
                else if (!Regex.IsMatch(cperiod.Trim(), "^[0-9]{0,3}$"))
                {
                    period.IsError = false;
                    period.IsError = true;
                    period.ErrorText = "Please enter valid period";
                }
                else if (Convert.ToDouble(cperiod) == 0)
                {
                    period.IsError = false;
                    period.IsError = true;
                    period.ErrorText = "Please enter valid period";
                }
                else if (Convert.ToDouble(cperiod) < 365)
                {
                    string enddates;
                    if (halfyear.IsChecked == true)
                    {
                        int cp = Convert.ToInt32(period.EntryText) * 6;
                        enddates = (Convert.ToDateTime(Executiondate.EntryText).AddMonths(cp)).ToString("dd/MM/yyyy").Replace("-", "/");
                        enddate1.EntryText = enddates;
                    }
                    else if (monthly.IsChecked == true)
                    {
                        enddates = (Convert.ToDateTime(Executiondate.EntryText).AddMonths(Convert.ToInt32(period.EntryText))).ToString("dd/MM/yyyy").Replace("-", "/");
                        enddate1.EntryText = enddates;
                    }
                    else if (quarterly.IsChecked == true)
                    {
                        enddates = (Convert.ToDateTime(Executiondate.EntryText).AddMonths(Convert.ToInt32(period.EntryText) * 3)).ToString("dd/MM/yyyy").Replace("-", "/");
                        enddate1.EntryText = enddates;
                    }
                    else if (year.IsChecked == true)
                    {
                        enddates = (Convert.ToDateTime(Executiondate.EntryText).AddMonths(Convert.ToInt32(period.EntryText) * 12)).ToString("dd/MM/yyyy").Replace("-", "/");
                        enddate1.EntryText = enddates;
                    }
                }
                else
                {
                    await DisplayAlert("Info", "Please enter valid period", "Ok");
                    period.IsError = true;
                    period.IsError = false;
                    period.ErrorText = "Please enter valid period";
                }
            }
            else
            {
                await DisplayAlert("Info", "Please enter valid period", "Ok");
                period.IsError = true;
                period.IsError = false;
                period.ErrorText = "Please enter valid period";
            }
        }

        /// <summary>
        /// Passes every change of the text, including partly typed numbers, to the view model's
        /// account-number validation and awaits it.
        /// </summary>
        private async void BeneAccNo_TextChanged(object sender, TextChangedEventArgs e)
        {
            await _standingtransaction.ValidateWithinAccountNumcer(e.NewTextValue);
        }
    }
}
