/*
 * Code-behind for a cheque-book request screen: it fills the leaf-count and account pickers and
 * binds to a ChequeViewModel created in cheque-request mode. Each of three delivery radio options
 * shows one details panel, hides the others and toggles the submit button. The terms checkbox
 * writes its state to a static flag on the view model, and the fee label opens a page in the
 * system browser.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using PrineRo.FHttpClient.AppState;
using PrineRo;
using OblaVo.ViewModels;
using Xamarin.Essentials;
using Newtonsoft.Json;
using PrineRo.Popup;
using Rg.Plugins.Popup.Services;

namespace OblaVo.Views.OtherInfo
{
    public partial class ChequeRequestPage : ContentPage
    {
        List<string> no_leaves = new List<string>();
        public static string CustomerAddress1;
        public static string BrachAddress;
        public ChequeRequestPage()
        {
            InitializeComponent();
            // The only leaf count offered is 25.
            no_leaves.Add("25");
            Leaves.ItemsSource = no_leaves;
            accountlist.ItemsSource = _chequemodel.AccountsourceList_Data;
            BindingContext = _chequemodel;
        }
        /// <summary>
        /// Field initializers run before the constructor body, so this model already exists when
        /// the constructor reads its account list.
        /// </summary>
        private ChequeViewModel _chequemodel = new ChequeViewModel(ChequeTypeMode.ChequeRequest);
        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

        private void Branch_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            stackbranch.IsVisible = true;
            CustomeBranch.Text = AppState.Current.LoginResponse.CustomerNumber;
            stackaddres.IsVisible = false;
            notregisteredstack.IsVisible = false;
            submitbtn.IsEnabled = true;
        }

        private void Address_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            stackaddres.IsVisible = true;
            // The stored address uses pipe separators, so "A|B" is shown as "A,B".
            CustomeAddress.Text = CustomerAddress1.Replace("|", ",");
            stackbranch.IsVisible = false;
            notregisteredstack.IsVisible = false;
            submitbtn.IsEnabled = true;
        }

        private void Addresschange_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            custname.Text = "Dear " + AppState.Current.LoginResponse.CustomerName;
            stackaddres.IsVisible = false;
            stackbranch.IsVisible = false;
            notregisteredstack.IsVisible = true;
            // Choosing an address change blocks submission; only the branch or address options
            // turn it back on.
            submitbtn.IsEnabled = false;
        }

        private void FinCheckbox_CheckChanged(object sender, CheckedChangedEventArgs e)
        {
            if (termscheck.Checked == true)
            {
                // The flag is static, so every ChequeViewModel instance shares this value.
                ChequeViewModel.termcheque = true;
            }
            else
                ChequeViewModel.termcheque = false;
        }

        private async void FinTypography_Tapped(object sender, EventArgs e)
        {
            await Launcher.OpenAsync("https://ruralbank.example/other-services/service-charges");
        }
    }
}
