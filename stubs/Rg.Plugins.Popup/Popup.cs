// Stand-in for Rg.Plugins.Popup (not served here): popup pages, the popup stack, and the animation types the XAML sets.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Interfaces.Animations;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.TextPlatform;

namespace Rg.Plugins.Popup.Enums
{
    public enum MoveAnimationOptions { Center, Left, Right, Top, Bottom }
}

namespace Rg.Plugins.Popup.Interfaces.Animations
{
    public interface IPopupAnimation { }
}

namespace Rg.Plugins.Popup.Animations.Base
{
    public abstract class BaseAnimation : IPopupAnimation { }
    public abstract class FadeBackgroundAnimation : BaseAnimation { }
}

namespace Rg.Plugins.Popup.Animations
{
    public class MoveAnimation : Base.FadeBackgroundAnimation
    {
        public MoveAnimation() { }
        public MoveAnimation(MoveAnimationOptions positionIn, MoveAnimationOptions positionOut) { PositionIn = positionIn; PositionOut = positionOut; }
        public MoveAnimationOptions PositionIn { get; set; }
        public MoveAnimationOptions PositionOut { get; set; }
    }
}

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public static readonly BindableProperty AnimationProperty = BindableProperty.Create(nameof(Animation), typeof(IPopupAnimation), typeof(PopupPage));
        public static readonly BindableProperty CloseWhenBackgroundIsClickedProperty = BindableProperty.Create(nameof(CloseWhenBackgroundIsClicked), typeof(bool), typeof(PopupPage), true);
        public static readonly BindableProperty HasSystemPaddingProperty = BindableProperty.Create(nameof(HasSystemPadding), typeof(bool), typeof(PopupPage), true);

        public IPopupAnimation Animation { get => (IPopupAnimation)GetValue(AnimationProperty); set => SetValue(AnimationProperty, value); }
        public bool CloseWhenBackgroundIsClicked { get => (bool)GetValue(CloseWhenBackgroundIsClickedProperty); set => SetValue(CloseWhenBackgroundIsClickedProperty, value); }
        public bool HasSystemPadding { get => (bool)GetValue(HasSystemPaddingProperty); set => SetValue(HasSystemPaddingProperty, value); }
    }
}

namespace Rg.Plugins.Popup.Contracts
{
    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }
        Task PushAsync(PopupPage page, bool animate = true);
        Task PopAsync(bool animate = true);
        Task PopAllAsync(bool animate = true);
    }
}

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new PopupNavigationImpl();
        public static IReadOnlyList<PopupPage> PopupStack => Instance.PopupStack;
        public static Task PopAsync(bool animate = true) => Instance.PopAsync(animate);
    }

    // Each popup is shown on top of the app's window: its Parent is the main page (it is not in the page's tree), and
    // the back key goes to the topmost popup first, which closes unless its OnBackButtonPressed takes the key.
    sealed class PopupNavigationImpl : IPopupNavigation
    {
        readonly List<KeyValuePair<PopupPage, PageOverlay>> stack = new List<KeyValuePair<PopupPage, PageOverlay>>();

        public IReadOnlyList<PopupPage> PopupStack { get { lock (stack) return stack.Select(e => e.Key).ToList(); } }

        public Task PushAsync(PopupPage page, bool animate = true)
        {
            if (page == null) throw new ArgumentNullException(nameof(page));
            PageOverlay overlay;
            lock (stack)
            {
                if (stack.Any(e => e.Key == page)) throw new InvalidOperationException("The page has been pushed already. Pop or remove the page before to push it again");
                overlay = new PageOverlay("Popup", page, () => { if (!page.SendBackButtonPressed()) Remove(page); return true; });
                stack.Add(new KeyValuePair<PopupPage, PageOverlay>(page, overlay));
            }
            page.Parent = Application.Current?.MainPage;
            Overlays.Show(overlay);
            page.SendAppearing();
            return Task.CompletedTask;
        }

        public Task PopAsync(bool animate = true)
        {
            PopupPage top;
            lock (stack)
            {
                if (stack.Count == 0) throw new IndexOutOfRangeException("No Page in PopupStack");
                top = stack[stack.Count - 1].Key;
            }
            Remove(top, animate);
            return Task.CompletedTask;
        }

        public Task PopAllAsync(bool animate = true)
        {
            List<PopupPage> all;
            lock (stack)
            {
                if (stack.Count == 0) throw new IndexOutOfRangeException("No Page in PopupStack");
                all = stack.Select(e => e.Key).ToList();
            }
            for (int i = all.Count - 1; i >= 0; i--) Remove(all[i]);
            return Task.CompletedTask;
        }

        // An animated close leaves the page on the window (its Parent) until the animation has run: code that goes on
        // right after an un-awaited PopAsync(true) still navigates through the popup's Navigation.
        void Remove(PopupPage page, bool animate = false)
        {
            PageOverlay overlay;
            lock (stack)
            {
                int i = stack.FindIndex(e => e.Key == page);
                if (i < 0) return;
                overlay = stack[i].Value;
                stack.RemoveAt(i);
            }
            Overlays.Hide(overlay);
            page.SendDisappearing();
            if (!animate) page.Parent = null;
            else MainLoop.Post(() => { if (!PopupStack.Contains(page)) page.Parent = null; });
        }
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtension
    {
        public static Task PushPopupAsync(this INavigation sender, PopupPage page, bool animate = true) => PopupNavigation.Instance.PushAsync(page, animate);
        public static Task PopPopupAsync(this INavigation sender, bool animate = true) => PopupNavigation.Instance.PopAsync(animate);
    }
}
