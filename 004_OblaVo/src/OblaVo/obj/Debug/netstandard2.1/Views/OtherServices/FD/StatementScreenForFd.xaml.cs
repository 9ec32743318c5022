/*
 * Shows a statement request page for the account held in AppState, reading its type, IFSC, number
 * and balance once in the constructor and handing them to a StatementScreenViewModel as the
 * binding context. Five check boxes choose the date range: month1 is the last month, month4 the
 * last three months, month2 the last six months, month5 one April-to-March year, and month3 a
 * custom range. Each preset fills both date fields with dd/MM/yyyy text and locks them, while
 * month3 unlocks them for manual choice. OnAppearing applies the one-month preset unless the
 * custom option is already checked.
 */
using System;
using PrineRo.FHttpClient.AppState;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using OblaVo.ViewModels;
using PrineRo.Components;

namespace PrineRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatementScreenForFd : ContentPage
    {
        public string Ifsc;
        /// <summary>
        /// After InitializeScreen, FromDate and TillDate point to the same controls as fromDate and
        /// tillDate, so the handlers use both names for one control.
        /// </summary>
        public FinDateTextField FromDate { get; set; }

        public FinDateTextField TillDate { get; set; }

        public StatementScreenForFd()
        {
            this.InitializeComponent();
            Acctype.Text = AppState.Acctype;
            // Ifsc has to be set before InitializeScreen runs, because that method passes the
            // field to the view model.
            Ifsc = AppState.IFSC;
            InitializeScreen(AppState.AccNumber, AppState.totalbalance, AppState.Acctype);
        }


        private void InitializeScreen(string accountnumber, string TotalBalanceLabel, string accounttype)
        {
            try
            {
                var currentdate = DateTime.Now.GetType();
                FromDate = fromDate;
                TillDate = tillDate;
                BindingContext = new StatementScreenViewModel(accountnumber, TotalBalanceLabel, accounttype, Ifsc);
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // OnAppearing runs on every display of the page, so labels and the today limit on both
            // pickers are reapplied each time.
            FromDate.Text = "Select From Date";
            tillDate.Text = " Select To date";
            fromDate.MaxDate = DateTime.Now;
            tillDate.MaxDate = DateTime.Now;
            // A checked custom range stays editable, and any other state falls back to the
            // one-month preset.
            if (month3.IsChecked == true)
            {
                FromDate.IsEnabled = true;
                tillDate.IsEnabled = true;
            }
            else
            {
                month1.IsChecked = true;
                // In a custom format "/" becomes the culture's date separator, so Replace turns a
                // '-' separator back into '/'. AddMonths clamps the day, so 31 March minus one
                // month gives the last day of February.
                var toDate = DateTime.Now.Date.ToString("dd/MM/yyyy").Replace('-', '/');
                var fromdate = DateTime.Now.Date.AddMonths(-1).ToString("dd/MM/yyyy").Replace('-', '/');
                FromDate.EntryText = fromdate;
                tillDate.EntryText = toDate;
                FromDate.IsEnabled = false;
                tillDate.IsEnabled = false;
            }
        }

        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

        private void month2_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // The range runs from six months back to today, and both fields are locked so the
            // range cannot be edited.
            var toDate = DateTime.Now.ToString("dd/MM/yyyy"); ;
            var fromdate = DateTime.Now.Date.AddMonths(-6).ToString("dd/MM/yyyy");
            FromDate.EntryText = fromdate.Replace("-", "/");
            tillDate.EntryText = toDate.Replace("-", "/");
            FromDate.IsEnabled = false;
            tillDate.IsEnabled = false;
        }

        private void month3_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // Both fields start at today's date, giving a zero-length range until the user picks
            // other dates.
            FromDate.Text = "Select From Date";
            tillDate.Text = " Select To Date";
            FromDate.IsEnabled = true;
            TillDate.IsEnabled = true;
            FromDate.EntryText = DateTime.Now.ToString("dd/MM/yyyy").Replace("-", "/");
            tillDate.EntryText = DateTime.Now.ToString("dd/MM/yyyy").Replace("-", "/");
        }

        private void month4_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            var toDate = DateTime.Now.ToString("dd/MM/yyyy"); ;
            var fromdate = DateTime.Now.Date.AddMonths(-3).ToString("dd/MM/yyyy");
            FromDate.EntryText = fromdate.Replace("-", "/");
            tillDate.EntryText = toDate.Replace("-", "/");
            FromDate.IsEnabled = false;
            tillDate.IsEnabled = false;

        }

        private void month5_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            var today = DateTime.Today;

            // End of the financial year: 31 March of the current calendar year
            var fyFrom = new DateTime(today.Year, 4, 1);
            fyFrom = fyFrom.AddDays(-1);
            var toDate = fyFrom.ToString("dd/MM/yyyy");
           
            // Start of the financial year: 1 April of the previous calendar year
            today = DateTime.Today;
            // Both ends depend only on the current calendar year, not the month, so every day of a
            // year yields the same range.
            var startDate = new DateTime(today.Year-1, 4, 1);
            var fromdate = startDate.ToString("dd/MM/yyyy");
            FromDate.EntryText = fromdate.Replace("-", "/");
            tillDate.EntryText = toDate.Replace("-", "/");
            FromDate.IsEnabled = false;
            tillDate.IsEnabled = false;
        }
        private void month1_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (month1.IsChecked)
            {
                try
                {
                    var toDate = DateTime.Now.ToString("dd/MM/yyyy"); ;
                    var fromdate = DateTime.Now.Date.AddMonths(-1).ToString("dd/MM/yyyy");
                    FromDate.EntryText = fromdate.Replace("-", "/");
                    tillDate.EntryText = toDate.Replace("-", "/");
                    FromDate.IsEnabled = false;
                    // Clearing IsError removes any earlier validation mark once a preset has
                    // filled valid dates.
                    FromDate.IsError = false;
                    tillDate.IsEnabled = false;
                    tillDate.IsError = false;
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }

        private async void FinButton_Clicked(object sender, EventArgs e)
        {
            confirm.IsEnabled = false;
            // Disabling the button for two seconds absorbs repeated taps, and the await keeps the
            // UI thread free meanwhile.
            await Task.Delay(2000);
            confirm.IsEnabled = true;
        }

        private void fromDate_FinDateSelected(object sender, DateChangedEventArgs e)
        {
            // Picking a from date clears both error flags, while picking a till date clears only
            // its own.
            tillDate.IsError = false;
            fromDate.IsError = false;
        }

        private void tillDate_FinDateSelected(object sender, DateChangedEventArgs e)
        {
            tillDate.IsError = false;
        }
    }
}
