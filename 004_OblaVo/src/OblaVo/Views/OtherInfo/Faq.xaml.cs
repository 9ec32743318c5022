/*
 * Shows an FAQ page bound to a new FaqData and routes both back paths by the shared
 * WelcomeScreen.commingFrom value. "FAQLogin" swaps the app's root page for a LoginScreen, "FAQ"
 * pops the navigation stack, and any other value stays here.
 */
using System;
using Xamarin.Forms;
using Xamarin.Essentials;
using Xamarin.Forms.PlatformConfiguration;

using PrineRo.Interfaces;
using Plugin.Settings.Abstractions;
using Plugin.Settings;

namespace PrineRo.Views.OtherInfo
{
    public partial class Faq : ContentPage
    {
        public Faq()
        {
            InitializeComponent();
            InitializeScreen();
        }

        private void InitializeScreen() 
        {
            BindingContext = new PrineRo.Models.FaqData();
        }

        protected override bool OnBackButtonPressed()
        {
            if (WelcomeScreen.commingFrom == "FAQLogin")
            {
                Application.Current.MainPage = new LoginScreen();
            }
            else if (WelcomeScreen.commingFrom == "FAQ")
            {
                Navigation.PopAsync();
            }
            // Returning true marks the hardware press as handled, so default back navigation never
            // also runs.
            return true;
        }

         
        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            if (WelcomeScreen.commingFrom == "FAQLogin")
            {
                Application.Current.MainPage = new LoginScreen();
            }
            else if (WelcomeScreen.commingFrom == "FAQ")
            {
                await Navigation.PopAsync();
            }
        }
    }
}
