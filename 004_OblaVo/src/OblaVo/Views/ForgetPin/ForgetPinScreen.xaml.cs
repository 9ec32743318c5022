/*
 * Shows a PIN-recovery page offering two options, debit card or branch token, with a
 * ForgetPinViewModel built from the card number as its binding context. Both back paths read
 * commingFrom, imported statically from WelcomeScreen, to choose between replacing the app's main
 * page with a new LoginScreen and popping this page off the navigation stack.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FinCommon.Components;
using Rg.Plugins.Popup.Services;
using PrineRo.Views;
using OblaVo.ViewModels;
using static PrineRo.Views.WelcomeScreen;

namespace OblaVo.Views.ForgetPin
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForgetPinScreen : ContentPage
    {
        List<string> pins = new List<string>();
        string cardno;
        public ForgetPinScreen(string cardno)
        {
            InitializeComponent();

            // The SDK level enum is converted to its integer API level for the comparison.
            if (Device.RuntimePlatform == Device.Android && Convert.ToInt32(Android.OS.Build.VERSION.SdkInt) >= 35) //Since Target API moved to 35
            {
                this.Padding = new Thickness(0, 20, 0, 50);
            }
            pins.Add("Debit Card");
            pins.Add("Branch Token");
            optionList.ItemsSource = (IList)pins;
            this.cardno = cardno;

            
            InitializeScreen(cardno);
        }

       
        private void InitializeScreen(string cardno)
        {
            BindingContext = new ForgetPinViewModel(cardno);
        }

        private async void Backbutton_Clicked(System.Object sender, System.EventArgs e)
        {
            if (commingFrom == "LOGINPAGE")
            {
                Application.Current.MainPage = new PrineRo.Views.LoginScreen();
            }
            else if (commingFrom == "MPINPAGE" || commingFrom == "TPINPAGE")
            {
                await Navigation.PopAsync();
            }
        }

        protected override bool OnBackButtonPressed()
        {
            if (commingFrom == "LOGINPAGE")
            {
                // When popups are open, this page is popped from the navigation stack instead of
                // the app returning to the login screen.
                if (PopupNavigation.PopupStack.Count == 0)
                {
                    Application.Current.MainPage = new PrineRo.Views.LoginScreen();
                }

                else
                {
                    Navigation.PopAsync();
                }
            }
            else if (commingFrom == "MPINPAGE" || commingFrom == "TPINPAGE")
            {
                Navigation.PopAsync();
            }
            // Returning true always consumes the hardware back press, so for any other commingFrom
            // value the press does nothing.
            return true;
        }
    }
}
