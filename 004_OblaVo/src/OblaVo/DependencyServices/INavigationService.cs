using System.Threading.Tasks;
using Xamarin.Forms;

namespace OblaVo.DependencyServices
{
    public interface INavigationService
    {
        Task PushAsync(Page page);
        Task PushModalAsync(Page page);
        Task PopAsync();
        Task PoptoRootAsync();
        Task PageStack();
    }
}
