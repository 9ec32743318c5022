using Acr.UserDialogs;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace OblaVo.DependencyServices
{
    public class AlertService : IAlertService
    {
        public Task ShowErrorAlert(string message)
        {
            return ShowAsync("Error", message, "OK");
        }
        public Task ShowSuccessAlert(string message)
        {
            return ShowAsync("Success", message, "OK");
        }
        public Task ShowAsync(string title, string message, string ok)
        {
            UserDialogs.Instance.HideLoading();
            return Application.Current.MainPage.DisplayAlert(title, message, ok);
        }
        public Task<bool> ShowDisplayAlert(string title, string message, string ok, string cancel)
        {
            return ShowLogout(title, message, ok, cancel);
        }
        public Task<bool> ShowLogout(string title, string message, string ok, string cancel)
        {
            UserDialogs.Instance.HideLoading();
            return Application.Current.MainPage.DisplayAlert(title, message, ok, cancel);
        }
        public Task ShowPopup(PopupPage popup)
        {
            UserDialogs.Instance.HideLoading();
            return PopupNavigation.Instance.PushAsync(popup);
        }
        public Task ClearLoader()
        {
            UserDialogs.Instance.HideLoading();
            return Task.CompletedTask;
        }
    }
}
