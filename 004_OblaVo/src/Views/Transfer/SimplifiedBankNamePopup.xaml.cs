/*
 * Page that raises the shared AppState.BankNameStatck flag to "1" when it is built and lowers it
 * to "0" when it disappears, marking while it is shown.
 */
using System;
using ElveTro.Models;
using PrineRo.FHttpClient.AppState;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.Transfer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SimplifiedBankNamePopup : ContentPage
    {
        public SimplifiedBankNamePopup()
        {
            InitializeComponent();
            // Set at construction rather than on appearing, so the flag is "1" even before the
            // page is shown.
            AppState.BankNameStatck = "1";
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            AppState.BankNameStatck = "0";
        }
        private void backbutton_Clicked(object sender, EventArgs e)
        {
        }
    }
}
