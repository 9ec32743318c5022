using System;
using OblaVo.ViewModels;
using PrineRo.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.OtherServices
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactUsScreen : ContentPage
    {
        // Opened from the login screen (else from the app's menu); the FAQ's page sets commingFrom anew.
        readonly bool fromLogin = WelcomeScreen.commingFrom == "contactLogin";

        public ContactUsScreen()
        {
            InitializeComponent();
            BindingContext = new HelpScreenViewModel();
        }

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            if (fromLogin)
                Application.Current.MainPage = new LoginScreen();
            else
                await Navigation.PopAsync();
        }

        protected override bool OnBackButtonPressed()
        {
            Backbutton_Clicked(this, EventArgs.Empty);
            return true;
        }
    }
}
