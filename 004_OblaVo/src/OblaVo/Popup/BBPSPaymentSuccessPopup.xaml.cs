using PrineRo.Models;
using OblaVo;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BBPSPaymentSuccessPopup : PopupPage
    {
        public BBPSPaymentSuccessPopup(BBPSBillDetails billDetails)
        {
            InitializeComponent();
            BindingContext = billDetails;
        }
        private async void Ok_Clicked(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PopAllAsync();
            Application.Current.MainPage = new AppShell();
        }
    }
}
