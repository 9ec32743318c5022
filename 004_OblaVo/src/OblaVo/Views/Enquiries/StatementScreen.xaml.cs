using System;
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

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
