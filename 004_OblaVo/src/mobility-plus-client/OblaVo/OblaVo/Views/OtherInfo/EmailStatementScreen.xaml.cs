/*
 * Lets the user pick the date range for an emailed account statement. The constructor builds the
 * page, binds it to an EmailStatementViewModel made from the account number and balance label, and
 * copies the two XAML date fields into public properties. Each CheckedChanged handler fills both
 * fields with a preset range formatted dd/MM/yyyy and locks them, while month3 unlocks them for
 * manual entry. OnAppearing resets the fields according to whether month3 is checked.
 */
using OblaVo.ViewModels;

using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.OtherInfo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmailStatementScreen : ContentPage
    {
        /// <summary>
        /// Point at the XAML fields fromDate and tillDate once InitializeScreen has run, so they
        /// are null before that.
        /// </summary>
        public PrineRo.Components.FinDateTextField FromDate { get; set; }
        public PrineRo.Components.FinDateTextField TillDate { get; set; }

        public EmailStatementScreen(string accountnumber, string TotalBalanceLabel)
        {
            InitializeComponent();
            InitializeScreen(accountnumber, TotalBalanceLabel);
            Navigation.PopAsync();
        }

        /// <summary>
        /// Has to run after InitializeComponent, because the fromDate and tillDate fields are only
        /// created by it.
        /// </summary>
        void InitializeScreen(string accountnumber, string TotalBalanceLabel)
        {
            FromDate = fromDate;
            TillDate = tillDate;

            BindingContext = new EmailStatementViewModel(accountnumber, TotalBalanceLabel);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            FromDate.Text = "Select From Date";
            tillDate.Text = " Select To date";
            // With month3 checked the user types both dates; otherwise the page shows the same
            // one-month range that month1 sets.
            if (month3.IsChecked)
            {
                FromDate.IsEnabled = true;
                tillDate.IsEnabled = true;
            }
            else
            {
                string tilldatevalue = DateTime.Now.Date.AddDays(-1).ToString("dd/MM/yyyy");
                // AddMonths clamps to the end of a shorter month, so on the 31st of a month that
                // follows a 30-day month the range starts on the 30th.
                string fromdatevalue = DateTime.Now.Date.AddMonths(-1).ToString("dd/MM/yyyy");
                FromDate.EntryText = fromdatevalue;
                tillDate.EntryText = tilldatevalue;
                FromDate.IsEnabled = false;
                tillDate.IsEnabled = false;
            }

        }

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
        /// <summary>
        /// Six months back to yesterday. This runs on any change of month2, unchecking included,
        /// because IsChecked is not read.
        /// </summary>
        private void month2_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            string tilldatevalue = DateTime.Now.Date.AddDays(-1).ToString("dd/MM/yyyy");
            string fromdatevalue = DateTime.Now.Date.AddMonths(-6).ToString("dd/MM/yyyy");
            FromDate.EntryText = fromdatevalue;
            tillDate.EntryText = tilldatevalue;
            FromDate.IsEnabled = false;
            tillDate.IsEnabled = false;

        }

        /// <summary>
        /// Switches to a custom range by unlocking both fields and showing placeholder text in
        /// them.
        /// </summary>
        private void month3_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            FromDate.Text = "Select From Date";
            tillDate.Text = " Select To date";
            FromDate.IsEnabled = true;
            TillDate.IsEnabled = true;
            FromDate.EntryText = "DD MM YYYY";
            tillDate.EntryText = "DD MM YYYY";

        }

        /// <summary>
        /// Three months back to yesterday.
        /// </summary>
        private void month4_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            string tillDateValue = DateTime.Now.Date.AddDays(-1).ToString("dd/MM/yyyy");
            string fromDateValue = DateTime.Now.Date.AddMonths(-3).ToString("dd/MM/yyyy");
            FromDate.EntryText = fromDateValue;
            tillDate.EntryText = tillDateValue;
            FromDate.IsEnabled = false;
            tillDate.IsEnabled = false;
        }

        private void month5_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // This is 31 March of the current year. In May the range runs from 1 April last year
            // to 31 March this year, while in February it runs from 1 April last year to
            // yesterday.
            DateTime tilldate = new DateTime(DateTime.Today.Year, 4, 1).AddDays(-1);
            string tilldatevalue = (tilldate < DateTime.Today ? tilldate : DateTime.Today.AddDays(-1)).ToString("dd/MM/yyyy");
            string fromdatevalue = new DateTime(DateTime.Today.Year - 1, 4, 1).ToString("dd/MM/yyyy");
            FromDate.EntryText = fromdatevalue;
            tillDate.EntryText = tilldatevalue;
            FromDate.IsEnabled = false;
            tillDate.IsEnabled = false;
        }

        private void month1_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // Runs only when month1 becomes checked, not when it is cleared.
            if (month1.IsChecked)
            {
                try
                {
                    string tilldatevalue = DateTime.Now.Date.AddDays(-1).ToString("dd/MM/yyyy");
                    string fromdatevalue = DateTime.Now.Date.AddMonths(-1).ToString("dd/MM/yyyy");
                    FromDate.EntryText = fromdatevalue;
                    tillDate.EntryText = tilldatevalue;
                    FromDate.IsEnabled = false;
                    tillDate.IsEnabled = false;
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }
    }
}
