/*
 * Code-behind for a page that binds a fresh MyBeneficiariesViewModel and pops itself off the
 * navigation stack from both its back button handler and the device back key.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using OblaVo.ViewModels;

namespace OblaVo.Views.ManagePayee
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PayeeTypeSelectionOptionScreen : ContentPage
    {

        public PayeeTypeSelectionOptionScreen()
        {
            InitializeComponent();
            InitializeScreen();
        }


        private void InitializeScreen()
        {
            BindingContext = new MyBeneficiariesViewModel();
        }

        private void Backbutton_Clicked(object sender, EventArgs e)
        {
            this.Navigation.PopAsync();
        }
        protected override bool OnBackButtonPressed()
        {
            this.Navigation.PopAsync();
            // Returning true marks the back press as handled, so the default back behaviour does
            // not also run after the explicit pop.
            return true;

        }
    }
}
