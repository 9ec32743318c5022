/*
 * A Xamarin.Forms page that binds itself and its account list to one ShowMMIDViewModel created
 * with the page, fetches an alert service from DependencyService, and returns to the navigation
 * root when the back button is clicked.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using PrineRo.Components;
using OblaVo.DependencyServices;
using OblaVo.ViewModels;

namespace PrineRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShowMmidScreen : ContentPage
    {
        public IAlertService AlertService { get; private set; }
        ShowMMIDViewModel _ccmodel = new ShowMMIDViewModel();
        public int flag;
        public ShowMmidScreen()
        {
            // This must run before the account list is used, because it creates the accountlist
            // control.
            InitializeComponent();
            InitializeScreen();

            AlertService = DependencyService.Get<IAlertService>();
            accountlist.ItemsSource = _ccmodel.AccountsourceList_Data;
        }


        private void InitializeScreen()
        {
            this.BindingContext = _ccmodel;
        }

        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            // Removes every page above the root, not only this one.
            await Navigation.PopToRootAsync();
        }
    }
}
