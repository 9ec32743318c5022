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
        public ContactUsScreen()
        {
            InitializeComponent();
            BindingContext = new HelpScreenViewModel();
        }

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            if (WelcomeScreen.commingFrom == "contactLogin")
                Application.Current.MainPage = new LoginScreen();
            else
                await Navigation.PopAsync();
        }
    }
}
