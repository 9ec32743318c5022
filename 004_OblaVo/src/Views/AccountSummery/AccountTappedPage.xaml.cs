/*
 * Tabbed Xamarin.Forms page loaded from compiled XAML, with the selected tab highlighted orange.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.AccountSummery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountTappedPage : TabbedPage
    {
        public AccountTappedPage()
        {
            InitializeComponent();
            // TabIndex sets this page's place in keyboard focus order.
            this.TabIndex = 0;
            SelectedTabColor = Color.Orange;
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
