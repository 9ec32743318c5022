using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace OblaVo.DependencyServices
{
    public class NavigationService : INavigationService
    {
        // Pages pushed through this service that are still on the stack.
        public static int pagecount;

        INavigation Navigation => Application.Current.MainPage.Navigation;

        public async Task PushAsync(Page page)
        {
            await Navigation.PushAsync(page);
            pagecount = Navigation.NavigationStack.Count - 1;
        }
        public Task PushModalAsync(Page page)
        {
            return Navigation.PushModalAsync(page);
        }
        public async Task PopAsync()
        {
            if (Navigation.ModalStack.Count > 0)
                await Navigation.PopModalAsync();
            else if (Navigation.NavigationStack.Count > 1)
                await Navigation.PopAsync();
            pagecount = System.Math.Max(Navigation.NavigationStack.Count - 1, 0);
        }
        public async Task PoptoRootAsync()
        {
            await Navigation.PopToRootAsync();
            pagecount = 0;
        }
        // Drops every page between the root and the current page, then the current page: back to the root (home).
        public async Task PageStack()
        {
            var stack = Navigation.NavigationStack.ToList();
            for (int i = stack.Count - 2; i > 0; i--)
                Navigation.RemovePage(stack[i]);
            if (Navigation.NavigationStack.Count > 1)
                await Navigation.PopAsync();
            pagecount = System.Math.Max(Navigation.NavigationStack.Count - 1, 0);
        }
    }
}
