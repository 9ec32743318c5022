using System;
using OblaVo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.OtherServices.LocateUs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BranchLocateScreen : ContentPage
    {
        readonly ATMViewModel vm = new ATMViewModel();

        public BranchLocateScreen()
        {
            InitializeComponent();
            BindingContext = vm;
        }

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (vm.StateList_Data.Count == 0)
                await vm.MainFunc("BRANCH");
        }

        void State_SelectedIndexchanged(object sender, EventArgs e) => vm.StateChanged(statePicker.SelectedValue, "BRANCH");

        void City_SelectedIndexchanged(object sender, EventArgs e) => vm.CityChanged(cityPicker.SelectedValue, "BRANCH");

        void Branch_SelectedIndexchanged(object sender, EventArgs e)
        {
            if (branchPicker.SelectedValue != null)
                vm.BranchChange(branchPicker.SelectedValue, "BRANCH");
        }
    }
}
