// Stand-in for Xamarin.CommunityToolkit (not served here): TabView and TabViewItem, which the dashboard's XAML uses.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    // Tabs laid out one under another; only the selected tab shows its content. A tab is tapped by its header.
    [ContentProperty("TabItems")]
    public class TabView : StackLayout
    {
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(TabView), 0,
            BindingMode.TwoWay, propertyChanged: (b, o, n) => ((TabView)b).UpdateSelection());

        public TabView()
        {
            TabItems.CollectionChanged += (s, e) =>
            {
                if (e.Action == NotifyCollectionChangedAction.Add) foreach (TabViewItem item in e.NewItems) Children.Add(item);
                UpdateSelection();
            };
        }

        public ObservableCollection<TabViewItem> TabItems { get; } = new ObservableCollection<TabViewItem>();
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }

        void UpdateSelection()
        {
            for (int i = 0; i < TabItems.Count; i++) TabItems[i].IsSelected = i == SelectedIndex;
        }
    }

    public class TabViewItem : ContentView
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(TabViewItem), null);
        public static readonly BindableProperty IconProperty = BindableProperty.Create(nameof(Icon), typeof(ImageSource), typeof(TabViewItem), null);
        public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(TabViewItem), false,
            propertyChanged: (b, o, n) => ((TabViewItem)b).ShowContent());

        public TabViewItem()
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) =>
            {
                if (Parent is TabView tabs) tabs.SelectedIndex = tabs.TabItems.IndexOf(this);
                TabTapped?.Invoke(this, new TabTappedEventArgs());
            };
            GestureRecognizers.Add(tap);
        }

        public event EventHandler<TabTappedEventArgs> TabTapped;
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public ImageSource Icon { get => (ImageSource)GetValue(IconProperty); set => SetValue(IconProperty, value); }
        public bool IsSelected { get => (bool)GetValue(IsSelectedProperty); set => SetValue(IsSelectedProperty, value); }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == ContentProperty.PropertyName) ShowContent();
        }

        void ShowContent()
        {
            if (Content != null) Content.IsVisible = IsSelected;
        }
    }
}
