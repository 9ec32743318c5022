/*
 * Shows a list of beneficiaries on a page bound to a fresh view model, taking the list items from
 * a static collection on the view model class. Leaving by the back button or the hardware back key
 * sets a static flag on that class first.
 */
using System;

using Xamarin.Forms;

using PrineRo.Components;
using PrineRo.Crypto;
using Xamarin.Essentials;
using Xamarin.Forms.Internals;

using Acr.UserDialogs;
using Rg.Plugins.Popup.Services;
using ElveTro.Models;
using OblaVo.Interfaces;
using PrineRo.Models;
using OblaVo.ViewModels;
using Xamarin.Forms.Xaml;
using OblaVo.Views.BBPS;

namespace OblaVo.Views.BBPS
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewBBPSBeneficariesScreen : ContentPage
    {
        OblaVo.ViewModels.BBPSViewModel bbpsvm = new ViewModels.BBPSViewModel();
        public ViewBBPSBeneficariesScreen()
        {
            InitializeComponent();
            initializescreen();
        }
        private void initializescreen()
        {
            this.BindingContext = bbpsvm;
        }

        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            // The static flag is set before popping, so it is already true when the previous page
            // appears.
            ViewModels.BBPSViewModel.onBackseconfTime = true;
            await Navigation.PopAsync();
        }
        protected override bool OnBackButtonPressed()
        {
            ViewModels.BBPSViewModel.onBackseconfTime = true;
            // Returning false keeps the platform's default back navigation.
            return false;
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Reassigned on every appearance, so the list shows the static collection's current
            // contents.
            beneficiarylist.ItemsSource = OblaVo.ViewModels.BBPSViewModel.beneficiariesList;
        }
    }
}
