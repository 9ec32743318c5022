using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms.Xaml;

namespace PrineRo.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShowMmidPopup : PopupPage
    {
        public ShowMmidPopup(string Mmid)
        {
            InitializeComponent();
            mmid.Text = Mmid;
        }
        private async void Ok_Clicked(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PopAsync();
        }
    }
}
