/*
 * Popup page that binds a NeftrtgsViewModel, fills accountlist from AccountsourceList_Data and
 * closes on a swipe.
 */
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using System;
using System.Net.Mime;
using PrineRo.Components;
using OblaVo.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;


using OblaVo.DependencyServices;
using Acr.UserDialogs;


namespace PrineRo.Popup
{
    public partial class NeftrtgsPopup : PopupPage
    {
        public IAlertService AlertService { get; private set; }

        public NeftrtgsPopup()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the XAML-created accountlist exists before its
            // ItemsSource is set.
            InitializeScreen();
            AlertService = DependencyService.Get<IAlertService>();


        }



        public void InitializeScreen()
        {
            this.BindingContext = new NeftrtgsViewModel();

            // This second, separate view model instance supplies the list items, not the
            // BindingContext instance.
            var viewModel = new NeftrtgsViewModel();
            accountlist.ItemsSource = viewModel.AccountsourceList_Data;
        }





        async void SwipeGestureRecognizer_Swiped(System.Object sender, Xamarin.Forms.SwipedEventArgs e)
        {
            // Pops the topmost page of the Rg popup stack, closing this popup while it is on top.
            await Rg.Plugins.Popup.Services.PopupNavigation.PopAsync();
        }
    }
}
