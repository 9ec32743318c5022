/*
 * Shows a loan-application page that sets its title from the given loan type, prefills the
 * customer's name and mobile number, and drives a cascade of state, city and branch pickers. One
 * view model serves as the binding context and supplies each picker's list. Appearing clears all
 * three selections, loads the state list, and hides the loading dialog. Choosing a state fills and
 * enables the city picker, and choosing a city does the same for the branch picker.
 */
using OblaVo.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace OblaVo.Views.OtherInfo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ApplyLoanDetailScreen : ContentPage
    {
        /// <summary>
        /// Static, so each new page overwrites the loan type seen by every other reader.
        /// </summary>
        public static string Loantype;
        ApplyForLoanViewModel aflvm = new ApplyForLoanViewModel();
        public ApplyLoanDetailScreen(string Title)
        {
            InitializeComponent();
            Loantype = Title;
            title.Text = Title;
            UserName.EntryText = PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse.CustomerName;
            UserMob.EntryText = Globals.HeaderGlobal.Headers.MobileNo;
            InitializeScreen();
            this.stateAtmPicker.SelectedIndexchanged += StateAtmPicker_FinSelectionIndexChanged;
            this.cityAtmPicker.SelectedIndexchanged += CityAtmPicker_FinSelectionIndexChanged;
            this.branchAtmPicker.SelectedIndexchanged += BranchAtmPicker_FinSelectionIndexChanged;
           
        }
        private void BranchAtmPicker_FinSelectionIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var vv = branchAtmPicker.SelectedValue;
            }
            catch (Exception ex)
            {
            }
        }
        private void CityAtmPicker_FinSelectionIndexChanged(object sender, EventArgs e)
        {

            // The branch list is read only after CityChanged returns, so the picker shows the list
            // for the chosen city.
            aflvm.CityChanged(cityAtmPicker.SelectedValue, "BRANCH");
            branchAtmPicker.ItemsSource = aflvm.BranchList_Data;
            branchAtmPicker.IsEnabled = true;

        }

        private void StateAtmPicker_FinSelectionIndexChanged(object sender, EventArgs e)
        {
            aflvm.StateChanged(stateAtmPicker.SelectedValue, "BRANCH");
            cityAtmPicker.ItemsSource = aflvm.CityList_Data;
            cityAtmPicker.IsEnabled = true;
        }
        private void InitializeScreen()
        {
            BindingContext = aflvm;
        }

        async void Backbutton_Clicked(System.Object sender, System.EventArgs e)
        {
            await Navigation.PopAsync();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Clears earlier choices whenever the page reappears, for example after returning from
            // a pushed page.
            stateAtmPicker.SelectedValue = null;
            cityAtmPicker.SelectedValue = null;
            branchAtmPicker.SelectedValue = null;
            // Awaited so that StateList_Data is read only after MainFunc has finished loading.
            await aflvm.MainFunc("BRANCH");
            stateAtmPicker.IsVisiblee = true;
            stateAtmPicker.ItemsSource = aflvm.StateList_Data;
            Acr.UserDialogs.UserDialogs.Instance.HideLoading();
        }
    }
}
