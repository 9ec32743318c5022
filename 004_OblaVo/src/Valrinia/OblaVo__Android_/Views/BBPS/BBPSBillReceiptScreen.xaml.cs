using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.BBPS
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BBPSBillReceiptScreen : ContentPage
    {
        public BBPSBillReceiptScreen()
        {
            InitializeComponent();
        }
    }
}
