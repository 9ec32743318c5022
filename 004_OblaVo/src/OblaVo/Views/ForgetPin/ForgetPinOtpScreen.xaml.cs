/*
 * Xamarin.Forms page for the PIN-reset code step that binds a new ForgetPinViewModel and handles
 * back navigation by replacing the app's main page.
 */
namespace OblaVo.Views.ForgetPin
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Rg.Plugins.Popup.Services;
    using OblaVo.ViewModels;
    using PrineRo.Views;
    using Xamarin.CommunityToolkit.Extensions;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForgetPinOtpScreen : ContentPage
    {
        public ForgetPinOtpScreen()
        {
            this.InitializeComponent();
            InitializeScreen();
        }

        private void InitializeScreen()
        {
            this.BindingContext = new ForgetPinViewModel(string.Empty);
        }

        private void Backbutton_Clicked(object sender, System.EventArgs e)
        {
            // The on-screen back button returns to the previous reset screen, while the hardware
            // back button goes to login.
            Application.Current.MainPage = new ForgetPinScreen(string.Empty);
        }

        protected override bool OnBackButtonPressed()
        {
            // With no popup open, the app returns to login; otherwise the navigation stack is
            // popped instead.
            if (PopupNavigation.PopupStack.Count == 0)
            {
                Application.Current.MainPage = new LoginScreen();
            }
            else
            {
                this.Navigation.PopAsync();
            }
            // Returning true marks the press as handled, so the default back behaviour never runs.
            return true;
        }

    }
}
