/*
 * Code-behind for a Xamarin.Forms page that loads its compiled XAML layout, then sets the page's
 * binding context to a ForgetPinViewModel built with an empty string.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.OnlineRegistration
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Tokenbasedregistration : ContentPage
    {
        public Tokenbasedregistration()
        {
            InitializeComponent();
            InitializeScreen();
        }
        void InitializeScreen()
        {
            this.BindingContext = new OblaVo.ViewModels.ForgetPinViewModel("");

        }
    }
}
