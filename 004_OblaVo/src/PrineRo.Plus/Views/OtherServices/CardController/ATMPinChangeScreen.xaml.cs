using System;
using OblaVo.ViewModels;
using PrineRo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Views.OtherServices.CardController
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ATMPinChangeScreen : ContentPage
    {
        public ATMPinChangeScreen(CardDetailListModel cardresponse)
        {
            InitializeComponent();
            BindingContext = new ATMPinChangeViewModel(cardresponse);
        }

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
