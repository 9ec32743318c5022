using OblaVo.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.OtherServices.FD
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailedFDViewScreen : ContentPage
    {
    }
}
