using System;
using OblaVo.ViewModels;
using PrineRo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Views.OtherServices.CardController
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CardActiveInactiveScreen : ContentPage
    {
        public CardActiveInactiveScreen(CardDetailListModel cardresponse)
        {
            InitializeComponent();
            BindingContext = new CardActiveInactiveViewModel(cardresponse);
        }

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
