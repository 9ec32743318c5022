using System;
using ElveTro.Models;
using OblaVo.ViewModels;
using OblaVo.Views.OtherServices.FD;
using PrineRo.FHttpClient.AppState;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.AccountSummery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TDAccountTab : ContentPage
    {
        public static RecordList FDLIst;
        readonly FDRDOptionsViewModel vm = new FDRDOptionsViewModel();

        public TDAccountTab()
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
            FDLIst = deposit;
            AppState.AccNumber = deposit.AccNo;
            AppState.FDAccountView = "SingleaccountView";
            await Navigation.PushAsync(new DetailedFDViewScreen());
        }
    }
}
