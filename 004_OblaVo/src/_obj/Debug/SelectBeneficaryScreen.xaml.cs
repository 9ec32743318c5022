/*
 * Page for picking a beneficiary: it binds a TransferPageViewModel and, on either back path, sets
 * static flags on TransferPage before popping itself.
 */
namespace OblaVo.Views.ManagePayee
{
	[global::Xamarin.Forms.Xaml.XamlCompilation(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
	public partial class SelectBeneficaryScreen : global::Xamarin.Forms.ContentPage
	{
		public object PayeeList { get; private set; }

		private OblaVo.ViewModels.TransferPageViewModel tpvm = new OblaVo.ViewModels.TransferPageViewModel(false);
		public SelectBeneficaryScreen()
		{
			InitializeComponent();
			InitializeScreen();
		}

		private void InitializeScreen()
		{
			BindingContext = tpvm;
		}

		async void Backbutton_Clicked(object sender, System.EventArgs e)
		{
			// The flags are set before the pop, so they are in place by the time this page leaves
			// the stack.
			PrineRo.Views.TransferPage.Back = true;
			PrineRo.Views.TransferPage.firstappearance = false;
			await Navigation.PopAsync();
		}
		protected override bool OnBackButtonPressed()
		{
			PrineRo.Views.TransferPage.Back = true;
			PrineRo.Views.TransferPage.firstappearance = false;
			Navigation.PopAsync();
			// Returning true stops the platform's default back handling, because the pop was
			// already requested above.
			return true;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
		}
	}
}
