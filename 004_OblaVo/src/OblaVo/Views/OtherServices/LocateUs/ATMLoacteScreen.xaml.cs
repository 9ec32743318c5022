using System;
using OblaVo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.OtherServices.LocateUs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ATMLoacteScreen : ContentPage
    {
        readonly ATMViewModel vm = new ATMViewModel();

        public ATMLoacteScreen()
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
            {
                await vm.MainFunc("ATM");
                statePicker.ItemsSource = vm.StateList_Data;
            }
        }

        // The view model's lists are copies made on reading: each picker takes its list once the step before has filled it.
        void State_SelectedIndexchanged(object sender, EventArgs e)
        {
            vm.StateChanged(statePicker.SelectedValue, "ATM");
            cityPicker.ItemsSource = vm.CityList_Data;
        }

        void City_SelectedIndexchanged(object sender, EventArgs e)
        {
            vm.CityChanged(cityPicker.SelectedValue, "ATM");
            branchPicker.ItemsSource = vm.BranchList_Data;
        }

        void Branch_SelectedIndexchanged(object sender, EventArgs e)
        {
            if (branchPicker.SelectedValue != null)
                vm.BranchChange(branchPicker.SelectedValue, "ATM");
        }
    }
}
