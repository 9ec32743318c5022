/*
 * Shows the details of one standing instruction for the account number given at construction. Each
 * time the page appears it loads the details through the view model, hides the cancel frame when
 * the status is "Cancel", keeps the instruction number and binds the page to the result. Tapping
 * cancel hands that kept number back to the view model.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ElveTro.Models;
using OblaVo.DependencyServices;
using OblaVo.ViewModels;

namespace OblaVo.Views.OtherServices.StandingInstruction
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailedViewInstructionScreen : ContentPage
    {
        public int accountnumber;
        public int SiNo;

        public static StandingInstructionView DetailSILoanList = new StandingInstructionView();

        public IAlertService AlertService { get; private set; }

        StandingInstructionViewModel sivm = new StandingInstructionViewModel();

        public StandingInstructionView SIDetailList = new StandingInstructionView();

        public DetailedViewInstructionScreen(int AccNo)
        {
            InitializeComponent();
            accountnumber = AccNo;
            // Resets a static flag shared with the loan view model each time this page is built.
            LoanviewViewModel.DontCallAPIFlag = "0";
            AlertService = DependencyService.Get<IAlertService>();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, so returning to this page reloads the details.
            SIDetailList = await sivm.getSiDetails(accountnumber);

            if (SIDetailList.Status == "Cancel")
            {
                cancelFrame.IsVisible = false;
            }
            else
            {
                cancelFrame.IsVisible = true;
            }

            SiNo = SIDetailList.SiNo;
            // Static, so the last loaded details stay reachable after this page closes.
            DetailSILoanList = SIDetailList;

            BindingContext = SIDetailList;
        }

        private void backbutton_Clicked(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }

        private void Cancel_Tapped(object sender, EventArgs e)
        {
            // SiNo stays 0 until OnAppearing has finished loading.
            sivm.CancelClicked(SiNo);
        }
    }

}
