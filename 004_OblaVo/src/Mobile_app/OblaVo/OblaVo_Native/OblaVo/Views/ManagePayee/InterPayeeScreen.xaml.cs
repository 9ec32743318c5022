/*
 * Xamarin.Forms page that lists payees, binding a MyBeneficiariesViewModel and refilling the list
 * on each appearance from a static list chosen by ManageBeneficiary.managebenepage. Both back
 * paths set the same TransferPage static flags before popping.
 */
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.ManagePayee
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InterPayeeScreen : ContentPage
    {
        public InterPayeeScreen()
        {
            InitializeComponent();
            InitializeScreem();
        }
        void InitializeScreem()
        {
            BindingContext = new OblaVo.ViewModels.MyBeneficiariesViewModel();
        }

        private void Backbutton_Clicked(object sender, System.EventArgs e)
        {
            PrineRo.Views.TransferPage.Back = true;
            PrineRo.Views.TransferPage.firstappearance = false;
            Navigation.PopAsync();
        }

		protected override void OnAppearing()
		{
			base.OnAppearing();
            // The flag picks the list source: ManageBeneficiary's payees or TransferPage's.
            if (ManageBeneficiary.managebenepage)
            {
                // Clearing first makes the list rebind even when the same collection is assigned
                // again.
                beneficiarylist.ItemsSource = null;
                beneficiarylist.ItemsSource = ManageBeneficiary.P2ADetailPayeeList;
            }
            else
            {
                beneficiarylist.ItemsSource = null;
                beneficiarylist.ItemsSource = PrineRo.Views.TransferPage.P2ADetailPayeeList;
            }
		}

        protected override bool OnBackButtonPressed()
        {
            PrineRo.Views.TransferPage.Back = true;
            PrineRo.Views.TransferPage.firstappearance = false;
            Navigation.PopAsync();
            // Returning true marks the press as handled, so Forms does not pop a second time.
            return true;
        }
    }
}
