/*
 * Lets the user pick a payee transfer mode from three radio buttons, dimming whichever is
 * unchecked and storing the checked button's content text in mode. Continue passes that text to
 * AddBeneficiary, and the back paths set static flags on TransferPage.
 */
using Acr.UserDialogs;
using PrineRo.Components;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Views.ManagePayee
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddPayeeMode : ContentPage
    {
        /// <summary>
        /// Set only by a checked handler and never cleared; it stays null if no button has been
        /// checked before Continue.
        /// </summary>
        string mode;
        public AddPayeeMode()
        {
            InitializeComponent();

            // Initial look matches the handlers: full opacity for rnsb, 0.45 dims the other two.
            rnsb.Opacity = 1;
            impsmobile.Opacity = 0.45;
            impsacc.Opacity = 0.45;
        }
        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            TransferPage.Back = true;
            await Navigation.PopAsync();
        }
        protected override bool OnBackButtonPressed()
        {
            TransferPage.Back = true;
            TransferPage.firstappearance = false;

            // Returning false leaves the default back navigation in place, so the page still pops.
            return false;
        }
        private async void Rnsb_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if(rnsb.IsChecked)
            {
                rnsb.Opacity = 1;
                // Unchecked branches leave mode untouched, so the last checked button's text wins.
                mode = rnsb.Content.ToString();
            }
            else
            {
                rnsb.Opacity = 0.45;
            }
        }
        private void Impsmobile_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if(impsmobile.IsChecked)
            {
                impsmobile.Opacity = 1;
                mode = impsmobile.Content.ToString();
            }
            else
            {
                impsmobile.Opacity = 0.45;
            }
        }
        private void Impsacc_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (impsacc.IsChecked)
            {
                impsacc.Opacity = 1;
                mode = impsacc.Content.ToString();
            }
            else
            {
                impsacc.Opacity = 0.45;
            }
        }

        private async void Continue_ButtonClicked(object sender, EventArgs e)
        {
            // The loading dialog stays up until PushAsync completes.
            UserDialogs.Instance.ShowLoading("");
            await Navigation.PushAsync(new AddBeneficiary(mode));
            UserDialogs.Instance.HideLoading();
        }
    }
}
