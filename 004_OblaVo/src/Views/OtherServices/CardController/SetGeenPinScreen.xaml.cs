/*
 * Sets up a page whose binding context is a SetGreenPinViewModel built from a card number and,
 * optionally, card details. While the page is in use it keeps AppState.Otppage raised. Whether a
 * card number was passed decides which of two card-number controls is visible.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using OblaVo.ViewModels;
using PrineRo.FHttpClient.AppState;
using PrineRo.ViewModels;
namespace OblaVo.Views.OtherServices.CardController
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetGeenPinScreen : ContentPage
    {
        /// <summary>
        /// If CardNumber is null, the masked control is hidden and the plain cardnumber control is
        /// shown instead.
        /// </summary>
        public SetGeenPinScreen (string CardNumber)
		{
			InitializeComponent ();
            this.BindingContext = new SetGreenPinViewModel(CardNumber);
            // The flag is raised during construction and lowered again in OnDisappearing.
            AppState.Otppage = true;
            if (CardNumber != null)
            {
                maskcardnumber.IsVisible = true;
                cardnumber.IsVisible = false;
            }
            else
            {
                maskcardnumber.IsVisible = false;
                cardnumber.IsVisible = true;
            }

        }
        /// <summary>
        /// This overload also hands the card details to the view model, through InitializeScreen.
        /// </summary>
        public SetGeenPinScreen(CardDetailListModel detailsListModel,string  CardNumber)
        {
            InitializeComponent();
            AppState.Otppage = true;
            InitializeScreen(detailsListModel,CardNumber);
            if (CardNumber != null)
            {
                maskcardnumber.IsVisible = true;
                cardnumber.IsVisible = false;
            }
            else
            {
                maskcardnumber.IsVisible = false;
                cardnumber.IsVisible = true;
            }
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Lowers the flag raised by either constructor.
            AppState.Otppage = false;
        }
        private void InitializeScreen(CardDetailListModel detailsListModel,string CardNumber)
        {
            BindingContext = new SetGreenPinViewModel(detailsListModel, CardNumber);
        }
        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            // Removes this page from the navigation stack, returning to the previous page.
            await Navigation.PopAsync();
        }
    }
}
