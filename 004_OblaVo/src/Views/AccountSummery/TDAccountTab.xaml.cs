using System;
using System.Linq;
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
            list.ItemsSource = AccountSummeryviewModel.TDaccount_list.Select(a => a.ResponseAccountNumber).ToList();
        }

        // The deposits' details are read when the tab is shown.
        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (AccountSummeryviewModel.TDaccount_list.Count == 0) return;
            FDRDOptionsViewModel.DontCallAPIFlag = "1";
            vm.ViewFD();
        }

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

        async void List_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var deposit = vm.FDLIst.FirstOrDefault(d => d.AccNo == e.Item as string);
            if (deposit == null) return;
            FDLIst = deposit;
            AppState.AccNumber = deposit.AccNo;
            AppState.FDAccountView = "SingleaccountView";
            await Navigation.PushAsync(new DetailedFDViewScreen());
        }
    }
}
