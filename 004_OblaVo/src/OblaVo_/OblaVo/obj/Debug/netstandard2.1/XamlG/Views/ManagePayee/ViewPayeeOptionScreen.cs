/*
 * Payee options page bound to a new TransferPageViewModel(false); both the on-screen and hardware
 * back paths set TransferPage's static Back and firstappearance flags, then pop this page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.ManagePayee
{
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class ViewPayeeOptionScreen : global::Xamarin.Forms.ContentPage
	{
        public ViewPayeeOptionScreen()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the XAML elements exist when the binding context
            // is assigned.
            InitializeScreen();
        }

        void InitializeScreen()
        {
            // Default Values Assign To Binding
            BindingContext = new OblaVo.ViewModels.TransferPageViewModel(false); 
        }


        // Back main screen code here

        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            // The flags are set before the pop starts.
            PrineRo.Views.TransferPage.Back = true;
            PrineRo.Views.TransferPage.firstappearance = false;
            await Navigation.PopAsync();
        }
        protected override bool OnBackButtonPressed()
        {
            PrineRo.Views.TransferPage.Back = true;
            PrineRo.Views.TransferPage.firstappearance = false;
            Navigation.PopAsync();
            // Returning true suppresses default back handling, since the pop is already requested,
            // unawaited.
            return true;
        }
    }
}
