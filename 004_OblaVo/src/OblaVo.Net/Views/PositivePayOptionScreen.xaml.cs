/*
 * Page that binds to a new PosityvePayViewModel when constructed and returns to the navigation
 * stack's root when its back button is clicked.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using OblaVo.ViewModels;

namespace OblaVo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PositivePayOptionScreen : ContentPage
    {
   

        public PositivePayOptionScreen()
        {
            InitializeComponent();

            InitializeScreen();
        }

        void InitializeScreen()
        {
            BindingContext = new PosityvePayViewModel();
        }

     

        async void Backbutton_Clicked(System.Object sender, System.EventArgs e)
        {
            // Pops every page above the root, not just this one, so intermediate pages are
            // skipped.
            await Navigation.PopToRootAsync();
        }
    }
}
