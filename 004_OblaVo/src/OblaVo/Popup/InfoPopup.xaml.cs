using PrineRo.ViewModels;
using OblaVo.DependencyServices;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InfoPopup : PopupPage
    {
        // Pages to pop when OK is tapped: 0 none, 100 back to the root, 4 back to the AppShell.
        public int countpages;
        public InfoPopup(string InfoMessage) : this(InfoMessage, 0)
        {
        }
        public InfoPopup(string InfoMessage, int Count)
        {
            InitializeComponent();
            card.HeaderText = PrineRo.FHttpClient.AppState.AppState.BankName;
            BindingContext = new ErrorViewModel(InfoMessage);
            countpages = Count;
        }
        private async void Ok_Clicked(object sender, EventArgs e)
        {
            while (PopupNavigation.Instance.PopupStack.Count != 0)
                await PopupNavigation.Instance.PopAsync();
            var service = new NavigationService();
            if (countpages == 4)
                Application.Current.MainPage = new AppShell();
            else if (countpages == 100)
                await service.PoptoRootAsync();
            else
                for (int i = 0; i < countpages; i++)
                    await service.PopAsync();
        }
    }
}
