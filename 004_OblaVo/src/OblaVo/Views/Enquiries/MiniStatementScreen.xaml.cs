using System;
using OblaVo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MiniStatementScreen : ContentPage
    {
        public MiniStatementScreen(string accountnumber, string acctype)
        {
            InitializeComponent();
            BindingContext = new MiniStatementViewModel(accountnumber);
        }

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
