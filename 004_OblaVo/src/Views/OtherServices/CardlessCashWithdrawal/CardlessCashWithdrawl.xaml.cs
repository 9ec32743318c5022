/*
 * Shows the cardless cash withdrawal entry page, binding a view model, filling the account list
 * and letting the user open a popup or go back. The popup handler relies on the alert service
 * resolved in the constructor.
 */
using OblaVo.DependencyServices;
using OblaVo.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CardLessCashWithdrawl : ContentPage
    {
        public IAlertService AlertService { get; private set; }

        public CardLessCashWithdrawl()
        {
            InitializeComponent();
            InitializeScreen();
            AlertService = DependencyService.Get<IAlertService>();
            // The account list reads from this separate instance, not the one set as
            // BindingContext.
            CardlessCashWithdrawalEntryViewModel obj = new CardlessCashWithdrawalEntryViewModel();
            accountlist.ItemsSource = obj.AccountsourceList_Data;
        }

        private void InitializeScreen()
        {
            this.BindingContext = new CardlessCashWithdrawalEntryViewModel();
        }

        private async void Refreshutton_Clicked(object sender, EventArgs e)
        {
            // Disabled until the awaited popup finishes, so repeated taps open no further popups.
            refres.IsEnabled = false;
            await AlertService.ShowPopup(new PrineRo.Popup.CardlessCashWithdrawalPopup());
            refres.IsEnabled = true;
        }

        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            // Returns to the previous page.
            await Navigation.PopAsync();
        }
    }
}
