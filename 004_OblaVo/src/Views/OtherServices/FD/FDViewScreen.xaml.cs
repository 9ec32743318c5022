using System;
using ElveTro.Models;
using OblaVo.ViewModels;
using PrineRo.FHttpClient.AppState;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.OtherServices.FD
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FDViewScreen : ContentPage
    {
        readonly FDRDOptionsViewModel vm = new FDRDOptionsViewModel();

        public FDViewScreen()
        {
            InitializeComponent();
            FDRDOptionsViewModel.DontCallAPIFlag = "1";
            list.ItemsSource = vm.FDLIst;
            vm.ViewFD();
        }

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

        async void List_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (!(e.Item is RecordList deposit)) return;
            AppState.AccNumber = deposit.AccNo;
            AppState.FDAccountView = "FDView";
            await Navigation.PushAsync(new DetailedFDViewScreen());
        }
    }
}
