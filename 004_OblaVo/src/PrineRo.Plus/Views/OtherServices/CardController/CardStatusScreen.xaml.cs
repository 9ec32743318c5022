using System;
using OblaVo.ViewModels;
using PrineRo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Views.OtherServices.CardController
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CardStatusScreen : ContentPage
    {
        public CardStatusScreen(CardDetailListModel cardresponse)
        {
            InitializeComponent();
            BindingContext = new CardStatusViewModel(cardresponse);
        }

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
