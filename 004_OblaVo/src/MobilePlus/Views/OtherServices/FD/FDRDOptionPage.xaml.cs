/*
 * Code-behind for a page that loads its XAML, then binds a new FDRDOptionsViewModel; its back
 * button returns to the root page.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using OblaVo.ViewModels;
using PrineRo.Models;
using PrineRo;
using FinCommon;

namespace OblaVo.Views.OtherServices.FD
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FDRDOptionPage : ContentPage
    {
        public FDRDOptionPage()
        {
            InitializeComponent();
            InitializeScreen();
        }

        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            // Pops every page above the root, not just this one.
            await Navigation.PopToRootAsync();
        }


        private void InitializeScreen()
        {
            BindingContext = new FDRDOptionsViewModel();
        }
    }
}
