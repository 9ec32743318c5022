/*
 * Help page that binds a new view model and, on either the hardware back key or the on-screen back
 * button, replaces the app's main page. The static flag picks the target: "online" opens
 * OnlineRegistration wrapped in a NavigationPage, and any other value, including null, opens
 * LoginScreen.
 */
using PrineRo.Views;
using OblaVo.Views.OnlineRegistration;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.OtherServices.Help
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HelpScreen : ContentPage
    {
        /// <summary>
        /// Static, so every HelpScreen instance shares it and its value outlives the page.
        /// </summary>
        public static string flag;

        public HelpScreen()
        {
            InitializeComponent();
            InitializePage();

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
        private void InitializePage()
        {
            BindingContext = new ViewModels.HelpScreenViewModel();
        }
            

        protected override bool OnBackButtonPressed()
        {
            if (flag == "online")
            {
                // Returning true marks the back press as handled, so the default pop does not also
                // run.
                App.Current.MainPage = new NavigationPage(new OnlineRegistration.OnlineRegistration("")); return true;
            }
            else
            {
                App.Current.MainPage = new LoginScreen(); return true;
            }

        }

        private void backbutton_Clicked(object sender, System.EventArgs e)
        {
            if (flag == "online")
            {
                App.Current.MainPage = new NavigationPage(new OnlineRegistration.OnlineRegistration(""));
                
            }
            else
            {
                App.Current.MainPage = new LoginScreen();
            }
           
        }

        private void TapGestureRecognizer_Tapped(object sender, System.EventArgs e)
        {

        }
    } 
}
