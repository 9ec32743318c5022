// Stand-in for Xamarin.Forms (not served here): Application, pages (content, navigation, tabbed), pending dialogs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public class Application : Element
    {
        static Application current;
        Page mainPage;
        ResourceDictionary resources;
        internal readonly List<Page> ModalStack = new List<Page>();
        List<Page> visibleChain = new List<Page>();

        public Application() { Current = this; VisualElement.FocusedElement = null; } // a new app has nothing focused (an earlier app's field gets no Unfocused)

        public static Application Current { get => current; set => current = value; }

        public Page MainPage
        {
            get => mainPage;
            set
            {
                if (value == null) throw new ArgumentNullException(nameof(value));
                if (mainPage == value) return;
                if (mainPage != null) RemoveLogicalChild(mainPage);
                mainPage = value;
                AddLogicalChild(value);
                OnPropertyChanged(nameof(MainPage));
                UpdateVisiblePage();
            }
        }

        internal ResourceDictionary ResourcesIfAny => resources;
        public ResourceDictionary Resources
        {
            get => resources ??= new ResourceDictionary();
            set { resources = value; ResourcesChanged(); }
        }

        protected virtual void OnStart() { }
        protected virtual void OnSleep() { }
        protected virtual void OnResume() { }

        // Platform hooks: the app's lifecycle.
        public void SendStart() => OnStart();
        public void SendSleep() => OnSleep();
        public void SendResume() => OnResume();

        // Platform hook: what the screen shows now (top modal page, else the main page; the innermost visible page last).
        public IReadOnlyList<Page> VisiblePageChain => visibleChain;
        public Page VisiblePage => visibleChain.LastOrDefault();
        public event EventHandler VisiblePageChanged;

        // Sends Disappearing to the pages that left the shown chain and Appearing to those that joined it.
        internal void UpdateVisiblePage()
        {
            var chain = new List<Page>();
            for (var p = ModalStack.LastOrDefault() ?? mainPage; p != null; p = p.CurrentChildPage) chain.Add(p);
            var old = visibleChain;
            if (old.SequenceEqual(chain)) return;
            visibleChain = chain;
            // A handler may navigate again; only pages still (not) shown get their event.
            foreach (var p in Enumerable.Reverse(old)) if (!visibleChain.Contains(p)) p.SendDisappearing();
            foreach (var p in chain) if (!old.Contains(p) && visibleChain.Contains(p)) p.SendAppearing();
            VisiblePageChanged?.Invoke(this, EventArgs.Empty);
        }

        internal static void NavigationChanged() => current?.UpdateVisiblePage();
    }

    public class Page : VisualElement
    {
        public static readonly BindableProperty TitleProperty = BP.Create<Page>(nameof(Title), typeof(string));
        public static readonly BindableProperty PaddingProperty = BP.Create<Page>(nameof(Padding), typeof(Thickness), default(Thickness));
        public static readonly BindableProperty BackgroundImageSourceProperty = BP.Create<Page>(nameof(BackgroundImageSource), typeof(ImageSource));

        NavigationImpl navigation;
        PlatformConfigurationRegistry platformConfig;

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
        public ImageSource BackgroundImageSource { get => (ImageSource)GetValue(BackgroundImageSourceProperty); set => SetValue(BackgroundImageSourceProperty, value); }

        internal INavigation OwnNavigation => navigation ??= new NavigationImpl(this);
        internal INavigation NavigationProxy => OwnNavigation;

        // The page shown inside this one (a container's current page), or null.
        internal virtual Page CurrentChildPage => null;

        public event EventHandler Appearing;
        public event EventHandler Disappearing;
        public bool IsAppearing { get; private set; }
        protected virtual void OnAppearing() { }
        protected virtual void OnDisappearing() { }
        protected virtual bool OnBackButtonPressed() => CurrentChildPage?.SendBackButtonPressed() ?? false;

        // Platform hooks: the page comes on / goes off screen; the user presses the hardware back button.
        public void SendAppearing()
        {
            if (IsAppearing) return;
            IsAppearing = true;
            OnAppearing();
            Appearing?.Invoke(this, EventArgs.Empty);
        }

        public void SendDisappearing()
        {
            if (!IsAppearing) return;
            IsAppearing = false;
            OnDisappearing();
            Disappearing?.Invoke(this, EventArgs.Empty);
        }

        public bool SendBackButtonPressed() => OnBackButtonPressed();

        public Task DisplayAlert(string title, string message, string cancel)
            => PendingDialogs.Add(new PendingDialog(this, DialogKind.Alert, title, message, null, cancel, null, null)).Task;

        public async Task<bool> DisplayAlert(string title, string message, string accept, string cancel)
            => await PendingDialogs.Add(new PendingDialog(this, DialogKind.Alert, title, message, accept, cancel, null, null)).Task == accept;

        public Task<string> DisplayActionSheet(string title, string cancel, string destruction, params string[] buttons)
            => PendingDialogs.Add(new PendingDialog(this, DialogKind.ActionSheet, title, null, null, cancel, destruction, buttons)).Task;

        public IPlatformElementConfiguration<T, Page> On<T>() where T : IConfigPlatform
            => (platformConfig ??= new PlatformConfigurationRegistry(this)).On<T, Page>();
    }

    public class TemplatedPage : Page { }

    [ContentProperty("Content")]
    public class ContentPage : TemplatedPage
    {
        public static readonly BindableProperty ContentProperty = BP.Create<ContentPage>(nameof(Content), typeof(View), null,
            changed: (b, o, n) => { var p = (ContentPage)b; p.RemoveLogicalChild(o as Element); p.AddLogicalChild(n as Element); });
        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    }

    public class NavigationEventArgs : EventArgs
    {
        public NavigationEventArgs(Page page) { Page = page; }
        public Page Page { get; }
    }

    public class NavigationPage : Page
    {
        public static readonly BindableProperty HasNavigationBarProperty = BindableProperty.CreateAttached("HasNavigationBar", typeof(bool), typeof(NavigationPage), true);
        public static readonly BindableProperty HasBackButtonProperty = BindableProperty.CreateAttached("HasBackButton", typeof(bool), typeof(NavigationPage), true);
        public static readonly BindableProperty BackButtonTitleProperty = BindableProperty.CreateAttached("BackButtonTitle", typeof(string), typeof(NavigationPage), null);
        public static readonly BindableProperty BarBackgroundColorProperty = BP.Create<NavigationPage>(nameof(BarBackgroundColor), typeof(Color), Color.Default);
        public static readonly BindableProperty BarTextColorProperty = BP.Create<NavigationPage>(nameof(BarTextColor), typeof(Color), Color.Default);

        public static bool GetHasNavigationBar(BindableObject page) => (bool)page.GetValue(HasNavigationBarProperty);
        public static void SetHasNavigationBar(BindableObject page, bool value) => page.SetValue(HasNavigationBarProperty, value);
        public static bool GetHasBackButton(Page page) => (bool)page.GetValue(HasBackButtonProperty);
        public static void SetHasBackButton(Page page, bool value) => page.SetValue(HasBackButtonProperty, value);
        public static string GetBackButtonTitle(BindableObject page) => (string)page.GetValue(BackButtonTitleProperty);
        public static void SetBackButtonTitle(BindableObject page, string value) => page.SetValue(BackButtonTitleProperty, value);

        internal readonly PageStack Stack;

        public NavigationPage() { Stack = new PageStack(this); }
        public NavigationPage(Page root) : this() { Stack.Push(root); }

        public Color BarBackgroundColor { get => (Color)GetValue(BarBackgroundColorProperty); set => SetValue(BarBackgroundColorProperty, value); }
        public Color BarTextColor { get => (Color)GetValue(BarTextColorProperty); set => SetValue(BarTextColorProperty, value); }
        public Page CurrentPage => Stack.Pages.LastOrDefault();
        public Page RootPage => Stack.Pages.FirstOrDefault();
        internal override Page CurrentChildPage => CurrentPage;

        public event EventHandler<NavigationEventArgs> Pushed;
        public event EventHandler<NavigationEventArgs> Popped;
        public event EventHandler<NavigationEventArgs> PoppedToRoot;
        internal void RaisePushed(Page p) => Pushed?.Invoke(this, new NavigationEventArgs(p));
        internal void RaisePopped(Page p) => Popped?.Invoke(this, new NavigationEventArgs(p));
        internal void RaisePoppedToRoot(Page p) => PoppedToRoot?.Invoke(this, new NavigationEventArgs(p));

        public Task PushAsync(Page page) => Navigation.PushAsync(page);
        public Task<Page> PopAsync() => Navigation.PopAsync();
        public Task PopToRootAsync() => Navigation.PopToRootAsync();

        // Back pops the stack when the current page does not handle it.
        protected override bool OnBackButtonPressed()
        {
            if (CurrentPage?.SendBackButtonPressed() == true) return true;
            if (Stack.Pages.Count > 1) { Stack.Pop(); return true; }
            return false;
        }
    }

    [ContentProperty("Children")]
    public abstract class MultiPage<T> : Page where T : Page
    {
        T currentPage;
        protected MultiPage()
        {
            var children = new ElementCollection<T>(this);
            children.CollectionChanged += (s, e) => { if (currentPage == null || !Children.Contains(currentPage)) CurrentPage = Children.FirstOrDefault(); };
            Children = children;
        }
        public IList<T> Children { get; }
        public T CurrentPage
        {
            get => currentPage;
            set
            {
                if (currentPage == value) return;
                currentPage = value;
                OnPropertyChanged(nameof(CurrentPage));
                CurrentPageChanged?.Invoke(this, EventArgs.Empty);
                Application.NavigationChanged();
            }
        }
        internal override Page CurrentChildPage => currentPage;
        public event EventHandler CurrentPageChanged;
    }

    public class TabbedPage : MultiPage<Page>
    {
        public static readonly BindableProperty BarBackgroundColorProperty = BP.Create<TabbedPage>(nameof(BarBackgroundColor), typeof(Color), Color.Default);
        public static readonly BindableProperty BarTextColorProperty = BP.Create<TabbedPage>(nameof(BarTextColor), typeof(Color), Color.Default);
        public static readonly BindableProperty SelectedTabColorProperty = BP.Create<TabbedPage>(nameof(SelectedTabColor), typeof(Color), Color.Default);
        public static readonly BindableProperty UnselectedTabColorProperty = BP.Create<TabbedPage>(nameof(UnselectedTabColor), typeof(Color), Color.Default);
        public Color BarBackgroundColor { get => (Color)GetValue(BarBackgroundColorProperty); set => SetValue(BarBackgroundColorProperty, value); }
        public Color BarTextColor { get => (Color)GetValue(BarTextColorProperty); set => SetValue(BarTextColorProperty, value); }
        public Color SelectedTabColor { get => (Color)GetValue(SelectedTabColorProperty); set => SetValue(SelectedTabColorProperty, value); }
        public Color UnselectedTabColor { get => (Color)GetValue(UnselectedTabColorProperty); set => SetValue(UnselectedTabColorProperty, value); }
    }

    public enum DialogKind { Alert, ActionSheet }
}

namespace Xamarin.Forms.Internals
{
    // A DisplayAlert / DisplayActionSheet waiting for the platform (the user) to answer it.
    public sealed class PendingDialog
    {
        readonly TaskCompletionSource<string> tcs = new TaskCompletionSource<string>();

        internal PendingDialog(Page page, DialogKind kind, string title, string message, string accept, string cancel, string destruction, string[] buttons)
        {
            Page = page; Kind = kind; Title = title; Message = message; Accept = accept; Cancel = cancel; Destruction = destruction;
            Buttons = (buttons ?? new string[0]).Where(b => b != null).ToArray();
        }

        public Page Page { get; }
        public DialogKind Kind { get; }
        public string Title { get; }
        public string Message { get; }
        public string Accept { get; }
        public string Cancel { get; }
        public string Destruction { get; }
        public IReadOnlyList<string> Buttons { get; }
        public bool IsAnswered => tcs.Task.IsCompleted;
        internal Task<string> Task => tcs.Task;

        // Every choice the user has, in screen order.
        public IReadOnlyList<string> Choices
            => (Kind == DialogKind.Alert ? new[] { Accept, Cancel } : new[] { Destruction }.Concat(Buttons).Concat(new[] { Cancel }))
               .Where(c => c != null).ToArray();

        // The user picks one of the choices (alerts: Accept gives true, Cancel false; sheets return the text).
        public void Answer(string choice)
        {
            if (!Choices.Contains(choice)) throw new ArgumentException($"\"{choice}\" is not a choice of this dialog", nameof(choice));
            PendingDialogs.Remove(this);
            tcs.TrySetResult(choice);
        }

        // The user dismisses it (back button): the cancel answer.
        public void Dismiss()
        {
            PendingDialogs.Remove(this);
            tcs.TrySetResult(Cancel);
        }
    }

    public static class PendingDialogs
    {
        static readonly List<PendingDialog> list = new List<PendingDialog>();
        public static IReadOnlyList<PendingDialog> All { get { lock (list) return list.ToArray(); } }
        public static PendingDialog Current { get { lock (list) return list.LastOrDefault(); } }
        public static event EventHandler Changed;

        internal static PendingDialog Add(PendingDialog d)
        {
            lock (list) list.Add(d);
            Changed?.Invoke(null, EventArgs.Empty);
            return d;
        }

        internal static void Remove(PendingDialog d)
        {
            bool removed;
            lock (list) removed = list.Remove(d);
            if (removed) Changed?.Invoke(null, EventArgs.Empty);
        }
    }
}
