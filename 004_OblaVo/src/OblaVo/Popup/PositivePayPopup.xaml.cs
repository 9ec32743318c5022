/*
 * Shows a popup page bound to its own new PosPayHisViewModel that closes itself, by popping the
 * top popup, when the user swipes or presses back.
 */
using PrineRo.Components;
using PrineRo.Helpers;
using PrineRo.ViewModels;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.ComponentModel.Design;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Extensions;

namespace PrineRo.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PositivePayPopup : PopupPage
    {
        public PositivePayPopup()
        {
            InitializeComponent();
            InitializeScreen();
        }
        void InitializeScreen()
        {
            BindingContext  = new PosPayHisViewModel();
        }
        async void SwipeGestureRecognizer_Swiped(object sender, SwipedEventArgs e)
        {
            await PopupNavigation.Instance.PopAsync(true);
        }
        /// <summary>
        /// Returning true marks the back press as handled so the platform takes no further back
        /// action; the pop is started without being awaited.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            PopupNavigation.Instance.PopAsync();
            return true;
        }
    }
}
