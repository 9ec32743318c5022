/*
 * Shows the signed-in user's stored email from the shared app state, then binds the page to a view
 * model for the update; the back button pops this page from the navigation stack.
 */
using OblaVo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PrineRo.FHttpClient.AppState;

namespace OblaVo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdateEmailScreen : ContentPage
    {
        public UpdateEmailScreen()
        {
            InitializeComponent();
            // Must follow InitializeComponent, since it writes to oldemail, which the XAML load
            // creates.
            InitializeScreen();
        }
        private void InitializeScreen()
        {
            // A null or empty stored email shows a placeholder message rather than a blank field.
            if (AppState.Current.LoginResponse.EmailId == "" || string.IsNullOrEmpty(AppState.Current.LoginResponse.EmailId))
            {
                oldemail.EntryText = "Currently Not Available";
            }
            else
            {
                oldemail.EntryText = AppState.Current.LoginResponse.EmailId;
            }
            BindingContext = new UpdateEmailViwModel();
        }
        async void Backbutton_Clicked(object sender, System.EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
