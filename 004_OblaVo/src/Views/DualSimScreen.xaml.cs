/*
 * Shows a page bound to a device-binding view model that loads SIM information each time the page
 * appears, then enables the two SIM controls and copies their texts into static fields shared
 * across all instances; the back button pops the page.
 */
using OblaVo.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DualSimScreen : ContentPage {
        DeviceBindingViewModel _devicebindingviewmodel = new DeviceBindingViewModel();
        /// <summary>
        /// Stays null until OnAppearing has finished awaiting GetSimInfo on some instance.
        /// </summary>
        public static string SimOneName;
        public static string SimTwoName;
        public DualSimScreen() {
            InitializeComponent();
            InitializeScreen();
        }

        void InitializeScreen() {
            BindingContext = _devicebindingviewmodel;
        }

        protected async override void OnAppearing() {
            base.OnAppearing();
            // The controls are enabled and read only after this await, so their texts reflect
            // whatever the loaded SIM info set.
            await _devicebindingviewmodel.GetSimInfo();
            firstSim.IsEnabled = true;
            secondSim.IsEnabled = true;
            SimOneName = firstSim.Text;
            SimTwoName = secondSim.Text;
        }

        private async void Backbutton_Clicked(object sender, EventArgs e) {
            await Navigation.PopAsync();
        }
    }
}
