using System;
using OblaVo.ViewModels;
using PrineRo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Views.OtherServices.CardController
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CardBlockScreen : ContentPage
    {
        public CardBlockScreen(CardDetailListModel cardresponse)
        {
            InitializeComponent();
            BindingContext = new CardBlockViewModel(cardresponse);
        }

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
