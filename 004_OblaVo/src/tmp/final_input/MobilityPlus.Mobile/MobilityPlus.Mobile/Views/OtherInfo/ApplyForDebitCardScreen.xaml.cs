/*
 * Code-behind for the debit card application page: it fills a reason picker with three fixed
 * choices, binds a new ApplyForViewModel, and shows that view model's account list. Three delivery
 * handlers each show one panel (branch, address or a not-registered notice) and hide the others,
 * enabling submit only for branch or address. The terms checkbox copies its state into a static
 * field on ApplyForViewModel.
 */
using FinCommon;
using OblaVo.ViewModels;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.OtherInfo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ApplyForDebitCardScreen : ContentPage
    {
        /// <summary>
        /// Static, so it is shared by every instance of the page; it must be set before the address
        /// option is picked, because that handler calls Replace on it.
        /// </summary>
        public static string CustomerAddress1 = null;
        public static string BranchAddress = null;
        List<string> reasonlist = new List<string>();
        public ApplyForDebitCardScreen()
        {
            InitializeComponent();

            reasonlist.Add("New card");
            reasonlist.Add("Card lost");
            reasonlist.Add("Card expired");
            reason.ItemsSource = reasonlist;
            InitializeScreen();

        }

        private void InitializeScreen()
        {
            // Both detail panels start hidden until a delivery option is picked.
            stackaddres.IsVisible = false;
            stackbranch.IsVisible = false;
            var viewmodel = new ApplyForViewModel();

            BindingContext = viewmodel;

            accountlist.ItemsSource = viewmodel.AccountsourceList_Data;

        }

        private void Backbutton_Clicked(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }
        private void Branch_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            stackbranch.IsVisible = true;
            // The branch panel shows the customer number from the current login response.
            CustomeBranch.Text = PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse.CustomerNumber;
            stackaddres.IsVisible = false;

            notregisteredstack.IsVisible = false;
            submitbtn.IsEnabled = true;
        }

        private void Address_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            stackaddres.IsVisible = true;
            // Pipe separators in the stored address become commas, so "A|B" displays as "A,B".
            CustomeAddress.Text = CustomerAddress1.Replace("|", ",");
            stackbranch.IsVisible = false;

            notregisteredstack.IsVisible = false;
            submitbtn.IsEnabled = true;

        }

        private void Addresschange_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            custname.Text = "Dear " + PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse.CustomerName;

            stackaddres.IsVisible = false;
            stackbranch.IsVisible = false;
            notregisteredstack.IsVisible = true;
            // Submit stays disabled while the notice is shown, until branch or address is picked
            // again.
            submitbtn.IsEnabled = false;
        }

        private void FinCheckbox_CheckChanged(object sender, CheckedChangedEventArgs e)
        {
            // The state goes into a static field, so it is not tied to this page's binding
            // context.
            if (termscheck.Checked == true)
            {
                ApplyForViewModel.termcheque = true;
            }
            else
            {
                ApplyForViewModel.termcheque = false;
            }
        }

        private async void FinTypography_Tapped(object sender, EventArgs e)
        {
            // Launcher hands the link to the system, which usually opens it outside the app.
            await Launcher.OpenAsync("https://bank.example/other-services/service-charges");
        }

        private async void termscheck_Tapped(object sender, EventArgs e)
        {
            await Launcher.OpenAsync("https://bank.example/public/files/debitcard-terms-and-conditions.pdf");
        }
    }
}
