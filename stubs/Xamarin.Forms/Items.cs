// Stand-in for Xamarin.Forms (not served here): ListView and cells, CollectionView, CarouselView, IndicatorView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Xamarin.Forms
{
    // The views made from the template for the current items: one per item, kept while the item stays in the source.
    sealed class RealizedItems<T> where T : Element
    {
        readonly Element owner;
        readonly Func<object, T> create;
        List<KeyValuePair<object, T>> cache = new List<KeyValuePair<object, T>>();

        public RealizedItems(Element owner, Func<object, T> create) { this.owner = owner; this.create = create; }

        public IReadOnlyList<T> Get(IEnumerable source)
        {
            var old = cache;
            var next = new List<KeyValuePair<object, T>>();
            foreach (var item in source ?? Enumerable.Empty<object>())
            {
                int i = old.FindIndex(kv => item != null && item.GetType().IsValueType ? Equals(kv.Key, item) : ReferenceEquals(kv.Key, item));
                if (i >= 0) { next.Add(old[i]); old.RemoveAt(i); continue; }
                var view = create(item);
                owner.AddLogicalChild(view);
                view.BindingContext = item;
                next.Add(new KeyValuePair<object, T>(item, view));
            }
            foreach (var kv in old) owner.RemoveLogicalChild(kv.Value);
            cache = next;
            return next.Select(kv => kv.Value).ToList();
        }

        public void Reset() { foreach (var kv in cache) owner.RemoveLogicalChild(kv.Value); cache.Clear(); }
    }

    public abstract class Cell : Element
    {
        public static readonly BindableProperty IsEnabledProperty = BP.Create<Cell>(nameof(IsEnabled), typeof(bool), true);
        public bool IsEnabled { get => (bool)GetValue(IsEnabledProperty); set => SetValue(IsEnabledProperty, value); }
        public double Height { get; set; } = -1;
        public event EventHandler Tapped;
        protected virtual void OnTapped() => Tapped?.Invoke(this, EventArgs.Empty);
        internal void SendTapped() => OnTapped();
    }

    [ContentProperty("View")]
    public class ViewCell : Cell
    {
        View view;
        public View View
        {
            get => view;
            set { if (view == value) return; RemoveLogicalChild(view); view = value; AddLogicalChild(value); OnPropertyChanged(nameof(View)); }
        }
    }

    public class TextCell : Cell
    {
        public static readonly BindableProperty TextProperty = BP.Create<TextCell>(nameof(Text), typeof(string));
        public static readonly BindableProperty DetailProperty = BP.Create<TextCell>(nameof(Detail), typeof(string));
        public static readonly BindableProperty TextColorProperty = BP.Create<TextCell>(nameof(TextColor), typeof(Color), Color.Default);
        public static readonly BindableProperty CommandProperty = BP.Create<TextCell>(nameof(Command), typeof(ICommand));
        public static readonly BindableProperty CommandParameterProperty = BP.Create<TextCell>(nameof(CommandParameter), typeof(object));
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public string Detail { get => (string)GetValue(DetailProperty); set => SetValue(DetailProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        protected override void OnTapped()
        {
            base.OnTapped();
            if (Command?.CanExecute(CommandParameter) == true) Command.Execute(CommandParameter);
        }
    }

    public abstract class ItemsView<TVisual> : View where TVisual : BindableObject
    {
        public static readonly BindableProperty ItemsSourceProperty = BP.Create<ItemsView<TVisual>>(nameof(ItemsSource), typeof(IEnumerable));
        public static readonly BindableProperty ItemTemplateProperty = BP.Create<ItemsView<TVisual>>(nameof(ItemTemplate), typeof(DataTemplate), null,
            changed: (b, o, n) => ((ItemsView<TVisual>)b).ResetItems());
        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        internal virtual void ResetItems() { }
    }

    public class SelectedItemChangedEventArgs : EventArgs
    {
        public SelectedItemChangedEventArgs(object selectedItem, int selectedItemIndex) { SelectedItem = selectedItem; SelectedItemIndex = selectedItemIndex; }
        public object SelectedItem { get; }
        public int SelectedItemIndex { get; }
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(object group, object item, int itemIndex) { Group = group; Item = item; ItemIndex = itemIndex; }
        public object Group { get; }
        public object Item { get; }
        public int ItemIndex { get; }
    }

    public class ListView : ItemsView<Cell>
    {
        public static readonly BindableProperty SelectedItemProperty = BP.Create<ListView>(nameof(SelectedItem), typeof(object), null, BindingMode.TwoWay,
            changed: (b, o, n) => ((ListView)b).OnSelectedItemChanged(n));
        public static readonly BindableProperty HasUnevenRowsProperty = BP.Create<ListView>(nameof(HasUnevenRows), typeof(bool), false);
        public static readonly BindableProperty RowHeightProperty = BP.Create<ListView>(nameof(RowHeight), typeof(int), -1);
        public static readonly BindableProperty SeparatorVisibilityProperty = BP.Create<ListView>(nameof(SeparatorVisibility), typeof(SeparatorVisibility), SeparatorVisibility.Default);
        public static readonly BindableProperty SeparatorColorProperty = BP.Create<ListView>(nameof(SeparatorColor), typeof(Color), Color.Default);
        public static readonly BindableProperty VerticalScrollBarVisibilityProperty = BP.Create<ListView>(nameof(VerticalScrollBarVisibility), typeof(ScrollBarVisibility), ScrollBarVisibility.Default);

        readonly RealizedItems<Cell> cells;

        public ListView() : this(ListViewCachingStrategy.RetainElement) { }
        public ListView(ListViewCachingStrategy strategy)
        {
            CachingStrategy = strategy;
            cells = new RealizedItems<Cell>(this, item => ItemTemplate?.CreateContent() as Cell ?? new TextCell { Text = item?.ToString() });
        }

        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public bool HasUnevenRows { get => (bool)GetValue(HasUnevenRowsProperty); set => SetValue(HasUnevenRowsProperty, value); }
        public int RowHeight { get => (int)GetValue(RowHeightProperty); set => SetValue(RowHeightProperty, value); }
        public SeparatorVisibility SeparatorVisibility { get => (SeparatorVisibility)GetValue(SeparatorVisibilityProperty); set => SetValue(SeparatorVisibilityProperty, value); }
        public Color SeparatorColor { get => (Color)GetValue(SeparatorColorProperty); set => SetValue(SeparatorColorProperty, value); }
        public ScrollBarVisibility VerticalScrollBarVisibility { get => (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); set => SetValue(VerticalScrollBarVisibilityProperty, value); }
        public ListViewCachingStrategy CachingStrategy { get; set; }

        public event EventHandler<SelectedItemChangedEventArgs> ItemSelected;
        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        // Platform hook: one cell per item of ItemsSource, from ItemTemplate, with the item as BindingContext.
        public IReadOnlyList<Cell> TemplatedItems => cells.Get(ItemsSource);
        internal override void ResetItems() => cells?.Reset();

        int IndexOf(object item)
        {
            int i = 0;
            foreach (var x in ItemsSource ?? Enumerable.Empty<object>()) { if (Equals(x, item)) return i; i++; }
            return -1;
        }

        void OnSelectedItemChanged(object item) => ItemSelected?.Invoke(this, new SelectedItemChangedEventArgs(item, item == null ? -1 : IndexOf(item)));

        // Platform hooks: the user taps a row — it gets selected, the cell's Tapped and ItemTapped follow.
        public void NotifyRowTapped(int index, Cell cell = null)
        {
            var items = (ItemsSource ?? Enumerable.Empty<object>()).Cast<object>().ToList();
            if (index < 0 || index >= items.Count) throw new ArgumentOutOfRangeException(nameof(index));
            cell ??= TemplatedItems[index];
            if (!cell.IsEnabled) return;
            var item = items[index];
            SetValueCore(SelectedItemProperty, item, false, true);
            cell.SendTapped();
            ItemTapped?.Invoke(this, new ItemTappedEventArgs(null, item, index));
        }

        public void NotifyItemTapped(object item)
        {
            int i = IndexOf(item);
            if (i < 0) throw new ArgumentException("item is not in ItemsSource", nameof(item));
            NotifyRowTapped(i);
        }
    }

    public enum ItemsLayoutOrientation { Vertical, Horizontal }
    public enum SelectionMode { None, Single, Multiple }

    public interface IItemsLayout { }

    public abstract class ItemsLayout : BindableObject, IItemsLayout
    {
        protected ItemsLayout(ItemsLayoutOrientation orientation) { Orientation = orientation; }
        public ItemsLayoutOrientation Orientation { get; }
    }

    public class LinearItemsLayout : ItemsLayout
    {
        public LinearItemsLayout(ItemsLayoutOrientation orientation) : base(orientation) { }
        public static readonly IItemsLayout Vertical = new LinearItemsLayout(ItemsLayoutOrientation.Vertical);
        public static readonly IItemsLayout Horizontal = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal);
    }

    public class GridItemsLayout : ItemsLayout
    {
        public GridItemsLayout(int span, ItemsLayoutOrientation orientation) : base(orientation) { Span = span; }
        public GridItemsLayout(ItemsLayoutOrientation orientation) : this(1, orientation) { }
        public int Span { get; }
    }

    public abstract class ItemsView : View
    {
        public static readonly BindableProperty ItemsSourceProperty = BP.Create<ItemsView>(nameof(ItemsSource), typeof(IEnumerable), null,
            changed: (b, o, n) => ((ItemsView)b).OnItemsSourceChanged());
        public static readonly BindableProperty ItemTemplateProperty = BP.Create<ItemsView>(nameof(ItemTemplate), typeof(DataTemplate), null,
            changed: (b, o, n) => ((ItemsView)b).views.Reset());

        readonly RealizedItems<View> views;
        protected ItemsView() { views = new RealizedItems<View>(this, item => ItemTemplate?.CreateContent() as View ?? new Label { Text = item?.ToString() }); }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }

        // Platform hook: one view per item of ItemsSource, from ItemTemplate, with the item as BindingContext.
        public IReadOnlyList<View> GetItemViews() => views.Get(ItemsSource);

        internal List<object> Items => (ItemsSource ?? Enumerable.Empty<object>()).Cast<object>().ToList();
        internal virtual void OnItemsSourceChanged() { }
    }

    public class StructuredItemsView : ItemsView
    {
        public static readonly BindableProperty ItemsLayoutProperty = BP.Create<StructuredItemsView>(nameof(ItemsLayout), typeof(IItemsLayout), LinearItemsLayout.Vertical);
        public IItemsLayout ItemsLayout { get => (IItemsLayout)GetValue(ItemsLayoutProperty); set => SetValue(ItemsLayoutProperty, value); }
    }

    public class SelectableItemsView : StructuredItemsView
    {
        public static readonly BindableProperty SelectionModeProperty = BP.Create<SelectableItemsView>(nameof(SelectionMode), typeof(SelectionMode), SelectionMode.None);
        public static readonly BindableProperty SelectedItemProperty = BP.Create<SelectableItemsView>(nameof(SelectedItem), typeof(object), null, BindingMode.TwoWay);

        public SelectionMode SelectionMode { get => (SelectionMode)GetValue(SelectionModeProperty); set => SetValue(SelectionModeProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
    }

    public class GroupableItemsView : SelectableItemsView { }

    public class CollectionView : GroupableItemsView { }

    public class CurrentItemChangedEventArgs : EventArgs
    {
        public CurrentItemChangedEventArgs(object previousItem, object currentItem) { PreviousItem = previousItem; CurrentItem = currentItem; }
        public object PreviousItem { get; }
        public object CurrentItem { get; }
    }

    public class CarouselView : ItemsView
    {
        public static readonly BindableProperty PositionProperty = BP.Create<CarouselView>(nameof(Position), typeof(int), 0, BindingMode.TwoWay,
            changed: (b, o, n) => ((CarouselView)b).OnPositionChanged((int)o, (int)n));
        public static readonly BindableProperty CurrentItemProperty = BP.Create<CarouselView>(nameof(CurrentItem), typeof(object), null, BindingMode.TwoWay,
            changed: (b, o, n) => ((CarouselView)b).OnCurrentItemChanged(o, n));
        public static readonly BindableProperty PeekAreaInsetsProperty = BP.Create<CarouselView>(nameof(PeekAreaInsets), typeof(Thickness), default(Thickness));
        public static readonly BindableProperty LoopProperty = BP.Create<CarouselView>(nameof(Loop), typeof(bool), true);
        public static readonly BindableProperty IsSwipeEnabledProperty = BP.Create<CarouselView>(nameof(IsSwipeEnabled), typeof(bool), true);
        public static readonly BindableProperty IndicatorViewProperty = BP.Create<CarouselView>(nameof(IndicatorView), typeof(IndicatorView), null,
            changed: (b, o, n) => ((CarouselView)b).SyncIndicator());

        public int Position { get => (int)GetValue(PositionProperty); set => SetValue(PositionProperty, value); }
        public object CurrentItem { get => GetValue(CurrentItemProperty); set => SetValue(CurrentItemProperty, value); }
        public Thickness PeekAreaInsets { get => (Thickness)GetValue(PeekAreaInsetsProperty); set => SetValue(PeekAreaInsetsProperty, value); }
        public bool Loop { get => (bool)GetValue(LoopProperty); set => SetValue(LoopProperty, value); }
        public bool IsSwipeEnabled { get => (bool)GetValue(IsSwipeEnabledProperty); set => SetValue(IsSwipeEnabledProperty, value); }
        public IndicatorView IndicatorView { get => (IndicatorView)GetValue(IndicatorViewProperty); set => SetValue(IndicatorViewProperty, value); }
        public event EventHandler<CurrentItemChangedEventArgs> CurrentItemChanged;

        internal override void OnItemsSourceChanged()
        {
            var items = Items;
            SetValueCore(PositionProperty, items.Count == 0 ? 0 : Math.Min(Position, items.Count - 1), false, true);
            SetValueCore(CurrentItemProperty, items.Count == 0 ? null : items[Position], false, true);
            SyncIndicator();
        }

        void OnPositionChanged(int o, int n)
        {
            var items = Items;
            if (n >= 0 && n < items.Count) SetValueCore(CurrentItemProperty, items[n], false, true);
            SyncIndicator();
        }

        void OnCurrentItemChanged(object o, object n)
        {
            int i = Items.IndexOf(n);
            if (i >= 0) SetValueCore(PositionProperty, i, false, true);
            CurrentItemChanged?.Invoke(this, new CurrentItemChangedEventArgs(o, n));
        }

        void SyncIndicator()
        {
            var iv = IndicatorView;
            if (iv == null) return;
            iv.ItemsSource = ItemsSource;
            iv.Position = Position;
        }
    }

    public class IndicatorView : View
    {
        public static readonly BindableProperty IndicatorColorProperty = BP.Create<IndicatorView>(nameof(IndicatorColor), typeof(Color), Color.Default);
        public static readonly BindableProperty SelectedIndicatorColorProperty = BP.Create<IndicatorView>(nameof(SelectedIndicatorColor), typeof(Color), Color.Default);
        public static readonly BindableProperty IndicatorSizeProperty = BP.Create<IndicatorView>(nameof(IndicatorSize), typeof(double), 6.0);
        public static readonly BindableProperty IndicatorsShapeProperty = BP.Create<IndicatorView>(nameof(IndicatorsShape), typeof(IndicatorShape), IndicatorShape.Circle);
        public static readonly BindableProperty PositionProperty = BP.Create<IndicatorView>(nameof(Position), typeof(int), 0, BindingMode.TwoWay);
        public static readonly BindableProperty ItemsSourceProperty = BP.Create<IndicatorView>(nameof(ItemsSource), typeof(IEnumerable));

        public Color IndicatorColor { get => (Color)GetValue(IndicatorColorProperty); set => SetValue(IndicatorColorProperty, value); }
        public Color SelectedIndicatorColor { get => (Color)GetValue(SelectedIndicatorColorProperty); set => SetValue(SelectedIndicatorColorProperty, value); }
        public double IndicatorSize { get => (double)GetValue(IndicatorSizeProperty); set => SetValue(IndicatorSizeProperty, value); }
        public IndicatorShape IndicatorsShape { get => (IndicatorShape)GetValue(IndicatorsShapeProperty); set => SetValue(IndicatorsShapeProperty, value); }
        public int Position { get => (int)GetValue(PositionProperty); set => SetValue(PositionProperty, value); }
        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public int Count => ItemsSource?.Cast<object>().Count() ?? 0;
    }
}
