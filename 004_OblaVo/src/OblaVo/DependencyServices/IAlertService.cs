using Rg.Plugins.Popup.Pages;
using System.Threading.Tasks;

namespace OblaVo.DependencyServices
{
    public interface IAlertService
    {
        Task ShowErrorAlert(string message);
        Task ShowSuccessAlert(string message);
        Task ShowAsync(string title, string message, string ok);
        Task<bool> ShowDisplayAlert(string title, string message, string ok, string cancel);
        Task<bool> ShowLogout(string title, string message, string ok, string cancel);
        Task ShowPopup(PopupPage popup);
        Task ClearLoader();
    }
}
