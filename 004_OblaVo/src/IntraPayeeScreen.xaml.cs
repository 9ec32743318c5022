/*
 * Shows a payee list on a page bound to a new MyBeneficiariesViewModel. Each time the page
 * appears, the list is refilled from one of two shared static lists, and both back paths set the
 * Back and firstappearance flags before popping the page.
 */
using OblaVo.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static PrineRo.Views.TransferPage;

namespace OblaVo.Views.ManagePayee
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IntraPayeeScreen : ContentPage
    {
        public IntraPayeeScreen()
        {
            InitializeComponent();
            InitializeScreem();
        }

        void InitializeScreem()
        {
            BindingContext = new MyBeneficiariesViewModel();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (ManageBeneficiary.managebenepage == true)
            {
                // Clearing ItemsSource first makes the list rebind even when the same list object
                // is assigned again.
                beneficiarylist.ItemsSource = null;
                beneficiarylist.ItemsSource = ManageBeneficiary.A2ADetailPayeeList;
            }
            else
            {
                beneficiarylist.ItemsSource = null;
                beneficiarylist.ItemsSource = PrineRo.Views.TransferPage.A2ADetailPayeeList;
            }

        }
        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            Back = true;
            firstappearance = false;
            await Navigation.PopAsync();
        }
        protected override bool OnBackButtonPressed()
        {
            Back = true;
            firstappearance = false;
            // Returning true suppresses the default back handling, so this unawaited pop is the
            // only navigation.
            Navigation.PopAsync();
            return true;
        }
    }
}
