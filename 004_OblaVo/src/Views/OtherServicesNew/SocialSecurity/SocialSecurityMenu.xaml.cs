/*
 * Menu page bound to a social security scheme view model, with a back button that returns to the
 * previous page.
 */
using OblaVo.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.OtherServicesNew.SocialSecurity
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SocialSecurityMenu : ContentPage
    {
        /// <summary>
        /// Each page instance creates its own view model.
        /// </summary>
        SSschemeViewModel ss = new SSschemeViewModel();
        public SocialSecurityMenu()
        {
            InitializeComponent();
            BindingContext = ss;

            check = "1";
        }

        string check;
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Resets check each time the page reappears, such as after returning from a pushed
            // page.
            check = "1";
        }

        private async void backbutton_Clicked(object sender, EventArgs e)
        {
            // Removes this page from the navigation stack.
            await Navigation.PopAsync();
        }
    }
}
