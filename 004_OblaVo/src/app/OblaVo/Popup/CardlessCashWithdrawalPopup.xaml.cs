/*
 * Shows a popup page bound to a new CardlessCashWithdrawalViewModel and closes it from a swipe
 * handler.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Extensions;
using OblaVo.ViewModels;
using PrineRo;

namespace PrineRo.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class CardlessCashWithdrawalPopup : Rg.Plugins.Popup.Pages.PopupPage
    {

        public CardlessCashWithdrawalPopup()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the XAML-built elements already exist when the
            // binding context is set.
            InitializeScreen();
        }

        void InitializeScreen()
        {
            this.BindingContext = new CardlessCashWithdrawalViewModel();
        }


        private async void SwipeGestureRecognizer_Swiped(object sender, SwipedEventArgs e)
        {
            // Removes the top popup from the popup stack.
            await Navigation.PopPopupAsync();
        }
    }
}
