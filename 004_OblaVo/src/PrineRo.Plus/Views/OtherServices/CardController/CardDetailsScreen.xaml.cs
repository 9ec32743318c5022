using System;
using OblaVo.ViewModels;
using PrineRo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Views.OtherServices.CardController
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CardDetailsScreen : ContentPage
    {
        public CardDetailsScreen(CardDetailListModel cardlist)
        {
            InitializeComponent();
            BindingContext = new CardDetailViewModel(cardlist);
        }

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
