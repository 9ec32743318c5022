using System;
using System.Globalization;
using OblaVo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatementScreen : ContentPage
    {
        public StatementScreen(string accountnumber, string totalbalance, string acctype, string ifsc)
        {
            InitializeComponent();
            BindingContext = new StatementScreenViewModel(accountnumber, totalbalance, acctype, ifsc) { fromdate = fromDate, tilldate = tillDate };
            fromDate.MaxDate = DateTime.Now;
            tillDate.MaxDate = DateTime.Now;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (month3.IsChecked) return;
            month1.IsChecked = true;
            SetRange(-1);
        }

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

        // The month buttons fill the range up to today; Custom lets the user pick both dates.
        void SetRange(int months)
        {
            fromDate.EntryText = DateTime.Now.Date.AddMonths(months).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            tillDate.EntryText = DateTime.Now.Date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            fromDate.IsEnabled = false;
            tillDate.IsEnabled = false;
        }

        void month1_CheckedChanged(object sender, CheckedChangedEventArgs e) { if (month1.IsChecked) SetRange(-1); }

        void month4_CheckedChanged(object sender, CheckedChangedEventArgs e) { if (month4.IsChecked) SetRange(-3); }

        void month3_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (!month3.IsChecked) return;
            fromDate.IsEnabled = true;
            tillDate.IsEnabled = true;
            fromDate.EntryText = "DD MM YYYY";
            tillDate.EntryText = "DD MM YYYY";
        }
    }
}
