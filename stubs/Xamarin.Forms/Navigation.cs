// Stand-in for Xamarin.Forms (not served here): INavigation stacks (NavigationPage, Shell), the modal stack, Shell items.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
    public interface INavigation
    {
        IReadOnlyList<Page> NavigationStack { get; }
        IReadOnlyList<Page> ModalStack { get; }
        void InsertPageBefore(Page page, Page before);
        void RemovePage(Page page);
        Task<Page> PopAsync();
        Task<Page> PopAsync(bool animated);
        Task<Page> PopModalAsync();
        Task<Page> PopModalAsync(bool animated);
        Task PopToRootAsync();
        Task PopToRootAsync(bool animated);
        Task PushAsync(Page page);
        Task PushAsync(Page page, bool animated);
        Task PushModalAsync(Page page);
        Task PushModalAsync(Page page, bool animated);
    }

    // The pages of one navigation stack; its pages are logical children of the owner (NavigationPage or ShellSection).
    sealed class PageStack
    {
        readonly Element owner;
        public readonly List<Page> Pages = new List<Page>();
        public PageStack(Element owner) { this.owner = owner; }

        public void Push(Page page)
        {
            if (page == null) throw new ArgumentNullException(nameof(page));
            if (Pages.Contains(page)) throw new InvalidOperationException("Page must not already be part of the navigation stack");
            Pages.Add(page);
            owner.AddLogicalChild(page);
            (owner as NavigationPage)?.RaisePushed(page);
            Application.NavigationChanged();
        }

        public Page Pop()
        {
            if (Pages.Count <= 1) return null;
            var page = Pages[Pages.Count - 1];
            Pages.RemoveAt(Pages.Count - 1);
            Application.NavigationChanged();
            owner.RemoveLogicalChild(page);
            (owner as NavigationPage)?.RaisePopped(page);
            return page;
        }

        public void PopToRoot()
        {
            if (Pages.Count <= 1) return;
            var removed = Pages.Skip(1).ToList();
            Pages.RemoveRange(1, Pages.Count - 1);
            Application.NavigationChanged();
            foreach (var p in removed) owner.RemoveLogicalChild(p);
            (owner as NavigationPage)?.RaisePoppedToRoot(Pages[0]);
        }

        public void Insert(Page page, Page before)
        {
            int i = Pages.IndexOf(before);
            if (i < 0) throw new ArgumentException("before must be a child of the NavigationPage", nameof(before));
            if (Pages.Contains(page)) throw new ArgumentException("Cannot insert page which is already in the navigation stack");
            Pages.Insert(i, page);
            owner.AddLogicalChild(page);
        }

        public void Remove(Page page)
        {
            if (page == Pages.LastOrDefault()) { Pop(); return; }
            if (page == Pages.FirstOrDefault()) throw new InvalidOperationException("Cannot remove root page when it is also the currently displayed page.");
            if (!Pages.Remove(page)) throw new ArgumentException("Page to remove must be contained on this Navigation Page");
            owner.RemoveLogicalChild(page);
        }
    }

    // The Navigation of an element: the nearest NavigationPage or Shell above it holds the stack; modals are the app's.
    sealed class NavigationImpl : INavigation
    {
        readonly Element element;
        public NavigationImpl(Element element) { this.element = element; }

        PageStack Stack
        {
            get
            {
                for (var e = element; e != null; e = e.Parent)
                {
                    if (e is NavigationPage np) return np.Stack;
                    if (e is ShellSection ss) return ss.RootedStack;
                    if (e is Shell sh) return sh.CurrentItem?.CurrentItem?.RootedStack;
                }
                return null;
            }
        }

        // A page in no app's tree yet has no platform navigation: popping it finds nothing, as in Forms.
        bool Detached { get { var e = element; while (e.Parent != null) e = e.Parent; return !(e is Application); } }
        PageStack Required => Stack ?? throw new InvalidOperationException("PushAsync is not supported globally on Android, please use a NavigationPage.");
        static List<Page> Modals => Application.Current?.ModalStack ?? new List<Page>();

        public IReadOnlyList<Page> NavigationStack => Stack?.Pages.ToList() ?? new List<Page>();
        public IReadOnlyList<Page> ModalStack => Modals.ToList();
        public void InsertPageBefore(Page page, Page before) => Required.Insert(page, before);
        public void RemovePage(Page page) => Required.Remove(page);
        public Task<Page> PopAsync() => PopAsync(true);
        public Task<Page> PopAsync(bool animated) => Task.FromResult(Stack == null && Detached ? null : Required.Pop());
        public Task PopToRootAsync() => PopToRootAsync(true);
        public Task PopToRootAsync(bool animated) { Required.PopToRoot(); return Task.CompletedTask; }
        public Task PushAsync(Page page) => PushAsync(page, true);
        public Task PushAsync(Page page, bool animated)
        {
            var stack = Required;
            // Shell pushes by going to the new page's route, which holds none of the modal pages shown over it: they close.
            if (!(Ancestors().FirstOrDefault(e => e is NavigationPage || e is ShellSection || e is Shell) is NavigationPage))
                while (Modals.Count > 0) PopModalAsync(false);
            stack.Push(page);
            return Task.CompletedTask;
        }

        IEnumerable<Element> Ancestors() { for (var e = element; e != null; e = e.Parent) yield return e; }
        public Task PushModalAsync(Page page) => PushModalAsync(page, true);

        public Task PushModalAsync(Page page, bool animated)
        {
            var app = Application.Current ?? throw new InvalidOperationException("No Application");
            if (page == null) throw new ArgumentNullException(nameof(page));
            if (app.ModalStack.Contains(page)) throw new InvalidOperationException("Page must not already be part of the modal stack");
            app.ModalStack.Add(page);
            app.AddLogicalChild(page);
            app.UpdateVisiblePage();
            return Task.CompletedTask;
        }

        public Task<Page> PopModalAsync() => PopModalAsync(true);

        public Task<Page> PopModalAsync(bool animated)
        {
            var app = Application.Current;
            if (app == null || app.ModalStack.Count == 0) throw new InvalidOperationException("PopModalAsync failed because modal stack is currently empty.");
            var page = app.ModalStack[app.ModalStack.Count - 1];
            app.ModalStack.RemoveAt(app.ModalStack.Count - 1);
            app.UpdateVisiblePage();
            app.RemoveLogicalChild(page);
            return Task.FromResult(page);
        }
    }

    [ContentProperty("Items")]
    public class Shell : Page
    {
        public static readonly BindableProperty NavBarIsVisibleProperty = BindableProperty.CreateAttached("NavBarIsVisible", typeof(bool), typeof(Shell), true);
        public static readonly BindableProperty FlyoutBehaviorProperty = BindableProperty.CreateAttached("FlyoutBehavior", typeof(FlyoutBehavior), typeof(Shell), FlyoutBehavior.Flyout);
        public static readonly BindableProperty FlyoutItemIsVisibleProperty = BindableProperty.CreateAttached("FlyoutItemIsVisible", typeof(bool), typeof(Shell), true);
        public static readonly BindableProperty TabBarIsVisibleProperty = BindableProperty.CreateAttached("TabBarIsVisible", typeof(bool), typeof(Shell), true);
        public static readonly BindableProperty FlyoutIsPresentedProperty = BP.Create<Shell>(nameof(FlyoutIsPresented), typeof(bool), false, BindingMode.TwoWay);
        public static readonly BindableProperty FlyoutHeaderProperty = BP.Create<Shell>(nameof(FlyoutHeader), typeof(object), null,
            changed: (b, o, n) => { var s = (Shell)b; s.RemoveLogicalChild(o as Element); s.AddLogicalChild(n as Element); });
        public static readonly BindableProperty CurrentItemProperty = BP.Create<Shell>(nameof(CurrentItem), typeof(ShellItem), null, BindingMode.TwoWay,
            changed: (b, o, n) => Application.NavigationChanged());

        public static bool GetNavBarIsVisible(BindableObject obj) => (bool)obj.GetValue(NavBarIsVisibleProperty);
        public static void SetNavBarIsVisible(BindableObject obj, bool value) => obj.SetValue(NavBarIsVisibleProperty, value);
        public static FlyoutBehavior GetFlyoutBehavior(BindableObject obj) => (FlyoutBehavior)obj.GetValue(FlyoutBehaviorProperty);
        public static void SetFlyoutBehavior(BindableObject obj, FlyoutBehavior value) => obj.SetValue(FlyoutBehaviorProperty, value);
        public static bool GetFlyoutItemIsVisible(BindableObject obj) => (bool)obj.GetValue(FlyoutItemIsVisibleProperty);
        public static void SetFlyoutItemIsVisible(BindableObject obj, bool value) => obj.SetValue(FlyoutItemIsVisibleProperty, value);
        public static bool GetTabBarIsVisible(BindableObject obj) => (bool)obj.GetValue(TabBarIsVisibleProperty);
        public static void SetTabBarIsVisible(BindableObject obj, bool value) => obj.SetValue(TabBarIsVisibleProperty, value);

        public Shell()
        {
            var items = new ElementCollection<ShellItem>(this);
            items.CollectionChanged += (s, e) => { if (CurrentItem == null || !Items.Contains(CurrentItem)) CurrentItem = Items.FirstOrDefault(); };
            Items = items;
        }

        public static Shell Current => Application.Current?.MainPage as Shell;
        public IList<ShellItem> Items { get; }
        public ShellItem CurrentItem { get => (ShellItem)GetValue(CurrentItemProperty); set => SetValue(CurrentItemProperty, value); }
        public bool FlyoutIsPresented { get => (bool)GetValue(FlyoutIsPresentedProperty); set => SetValue(FlyoutIsPresentedProperty, value); }
        public object FlyoutHeader { get => GetValue(FlyoutHeaderProperty); set => SetValue(FlyoutHeaderProperty, value); }
        public Page CurrentPage => CurrentItem?.CurrentItem?.CurrentPage;
        internal override Page CurrentChildPage => CurrentPage;

        protected override bool OnBackButtonPressed()
        {
            if (CurrentPage?.SendBackButtonPressed() == true) return true;
            var stack = CurrentItem?.CurrentItem?.RootedStack;
            if (stack != null && stack.Pages.Count > 1) { stack.Pop(); return true; }
            return false;
        }
    }

    public class BaseShellItem : NavigableElement
    {
        public static readonly BindableProperty TitleProperty = BP.Create<BaseShellItem>(nameof(Title), typeof(string));
        public static readonly BindableProperty IconProperty = BP.Create<BaseShellItem>(nameof(Icon), typeof(ImageSource));
        public static readonly BindableProperty RouteProperty = BP.Create<BaseShellItem>(nameof(Route), typeof(string));
        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public ImageSource Icon { get => (ImageSource)GetValue(IconProperty); set => SetValue(IconProperty, value); }
        public string Route { get => (string)GetValue(RouteProperty); set => SetValue(RouteProperty, value); }
    }

    [ContentProperty("Items")]
    public class ShellItem : BaseShellItem
    {
        public ShellItem()
        {
            var items = new ElementCollection<ShellSection>(this);
            items.CollectionChanged += (s, e) => { if (CurrentItem == null || !Items.Contains(CurrentItem)) CurrentItem = Items.FirstOrDefault(); };
            Items = items;
        }
        public IList<ShellSection> Items { get; }
        ShellSection current;
        public ShellSection CurrentItem { get => current; set { current = value; Application.NavigationChanged(); } }
        public static implicit operator ShellItem(ShellSection section) { var i = new ShellItem(); i.Items.Add(section); return i; }
        public static implicit operator ShellItem(ShellContent content) => (ShellSection)content;
        public static implicit operator ShellItem(TemplatedPage page) => (ShellSection)(ShellContent)page;
    }

    public class FlyoutItem : ShellItem { }
    public class TabBar : ShellItem { }

    [ContentProperty("Items")]
    public class ShellSection : BaseShellItem
    {
        internal readonly PageStack Stack;
        public ShellSection()
        {
            Stack = new PageStack(this);
            var items = new ElementCollection<ShellContent>(this);
            items.CollectionChanged += (s, e) => { if (CurrentItem == null || !Items.Contains(CurrentItem)) CurrentItem = Items.FirstOrDefault(); };
            Items = items;
        }
        public IList<ShellContent> Items { get; }
        ShellContent current;
        public ShellContent CurrentItem
        {
            get => current;
            set { if (current == value) return; current = value; SetRoot(null); Application.NavigationChanged(); }
        }

        // The stack, whose root is the current content's page (made on first use).
        internal PageStack RootedStack
        {
            get
            {
                var root = current?.Page;
                if (root != null && Stack.Pages.FirstOrDefault() != root) SetRoot(root);
                return Stack;
            }
        }

        public Page CurrentPage => RootedStack.Pages.LastOrDefault();

        void SetRoot(Page root)
        {
            foreach (var p in Stack.Pages.ToList()) RemoveLogicalChild(p);
            Stack.Pages.Clear();
            if (root != null) { Stack.Pages.Add(root); AddLogicalChild(root); }
        }

        public IReadOnlyList<Page> NavigationStack => Stack.Pages;
        public static implicit operator ShellSection(ShellContent content) { var s = new ShellSection(); s.Items.Add(content); return s; }
        public static implicit operator ShellSection(TemplatedPage page) => (ShellContent)page;
    }

    public class Tab : ShellSection { }

    [ContentProperty("Content")]
    public class ShellContent : BaseShellItem
    {
        public static readonly BindableProperty ContentProperty = BP.Create<ShellContent>(nameof(Content), typeof(object));
        public static readonly BindableProperty ContentTemplateProperty = BP.Create<ShellContent>(nameof(ContentTemplate), typeof(DataTemplate));
        public object Content { get => GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public DataTemplate ContentTemplate { get => (DataTemplate)GetValue(ContentTemplateProperty); set => SetValue(ContentTemplateProperty, value); }

        Page page;
        // The content's page, made once from ContentTemplate when first shown.
        public Page Page
        {
            get
            {
                return page ??= Content as Page ?? ContentTemplate?.CreateContent() as Page;
            }
        }
        public static implicit operator ShellContent(TemplatedPage page) => new ShellContent { Content = page };
    }
}
