/*
 * Transfer entry page that resets a shared bank-name flag when created and, each time it appears,
 * shows a fetched bank name if that flag reads "0"; the back button pops the page.
 */
using PrineRo.FHttpClient.AppState;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.Transfer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SimplifiedImps : Xamarin.Forms.ContentPage
    {
        public SimplifiedImps()
        {
            InitializeComponent();
            // Starting at "1" means the bank name text appears only after other code sets the flag
            // to "0" before the page shows again.
            AppState.BankNameStatck = "1";
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if(AppState.BankNameStatck == "0")
            {
                BankName.EntryText = "Bank Name Fetched";
            }
        }

        private async void Backbutton_Clicked(object sender, System.EventArgs e)
        {
            await Navigation.PopAsync();
        }

        private void accountlist_SelectedIndexchanged(object sender, System.EventArgs e)
        {

        }

        private void BeneIFSC_Unfocused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
        }

        private void ammount_Unfocused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
            
        }

    }
}
