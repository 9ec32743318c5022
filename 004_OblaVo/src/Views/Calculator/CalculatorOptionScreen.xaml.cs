/*
 * Page that loads its XAML layout, binds it to a new CalculatorViewModel, and returns to the
 * previous page on back-button click.
 */
using OblaVo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.Calculator {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class CalculatorOptionScreen : ContentPage {
        public CalculatorOptionScreen () {
            InitializeComponent ();
            InitializeScreen ();
        }
        private void InitializeScreen () {
            // Each page instance creates its own view model, so calculator state does not carry
            // over between visits.
            this.BindingContext = new CalculatorViewModel ();
        }

        private void Backbutton_Clicked (object sender, System.EventArgs e) {
            // Removes this page from the navigation stack.
            this.Navigation.PopAsync ();
        }
    }
}
