using System;
using PrineRo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.OtherServices
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PositivePayHistoryScreen : ContentPage
    {
        public PositivePayHistoryScreen()
        {
            InitializeComponent();
            BindingContext = new PosPayHisViewModel();
        }

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
