/*
 * Code-behind for a page that binds a new view model, fills an account picker from it and opens a
 * history page. It also sends the hardware back button to the top popup, if one is open, before
 * leaving the page, and seeds a date field each time the page appears.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using OblaVo.DependencyServices;
using OblaVo.ViewModels;
using OblaVo.Views.OtherServices;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace PrineRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PosityvePayScreen : ContentPage
    {
        public IAlertService AlertService { get; private set; }
        public PosityvePayScreen()
        {
            InitializeComponent();
            // InitializeScreen runs before the alert service lookup, so AlertService is still null
            // while the view model is built.
            InitializeScreen();

            AlertService = DependencyService.Get<IAlertService>();
        }
        public void InitializeScreen()
        {
            var viewModel = new PosityvePayViewModel();
            BindingContext = viewModel;
            accountlist.ItemsSource = viewModel.AccountsourceList_Data;
        }

        async void backbutton_Clicked(System.Object sender, System.EventArgs e)
        {
            await Navigation.PopAsync();
        }

        async void refreshbutton_Clicked(System.Object sender, System.EventArgs e)
        {
            // Disabling the button while the push runs stops a second tap from pushing the history
            // page twice.
            refres.IsEnabled = false;
            await Navigation.PushAsync(new PositivePayHistoryScreen());

            refres.IsEnabled = true;
        }

        protected override bool OnBackButtonPressed()
        {
            // A popup that is open is closed first, so back dismisses it instead of leaving the
            // page underneath.
            if (PopupNavigation.PopupStack.Count != 0)
            {
                PopupNavigation.PopAsync();

            }
            else
            {
                Navigation.PopAsync();
            }
            // Returning true stops the default back handling, since navigation is done by hand
            // above.
            return true;

        }

        public void ClearPicker()
        {
            this.accountlist.SelectedItem = "";
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // In the format string, '/' stands for the current culture's date separator, so a
            // culture that uses '-' gives dashes, which Replace turns back into slashes.
            chequedate.EntryText = DateTime.Now.ToString("dd/MM/yyyy").Replace('-', '/');
            chequedate.MinDate = DateTime.Now.AddMonths(-3);

        }
    }
}
