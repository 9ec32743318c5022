using PrineRo.Views;
using OblaVo.DependencyServices;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms.Xaml;

namespace PrineRo.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ROIPopup : PopupPage
    {
        public ROIPopup()
        {
            InitializeComponent();
        }
        private async void Deposit_Clicked(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PopAsync();
            await new NavigationService().PushAsync(new RateOfIntrestDeposit());
        }
        private async void Loan_Clicked(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PopAsync();
            await new NavigationService().PushAsync(new RateOfIntrest());
        }
        private async void Close_Clicked(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PopAsync();
        }
    }
}
