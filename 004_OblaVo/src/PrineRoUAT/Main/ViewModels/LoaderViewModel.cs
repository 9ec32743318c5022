/*
 * Wraps the shared loading dialog in Task-returning calls; neither awaits, so both run
 * synchronously.
 */
using Acr.UserDialogs;
using System.Threading.Tasks;
namespace OblaVo.ViewModels
{
    class LoaderViewModel : BaseViewModel
    {
        public LoaderViewModel()
        {
        }
        public async Task ShowLoading()
        {
            UserDialogs.Instance.ShowLoading("");
        }
        public async Task HideLoading()
        {
            UserDialogs.Instance.HideLoading();
        }
    }
}
