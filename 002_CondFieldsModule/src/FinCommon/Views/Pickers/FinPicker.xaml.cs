using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Components
{
    // A picker under a label: SelectedIndex, SelectedItem and SelectedValue (the item's text) follow the user's pick,
    // which runs Command (with the item) and raises SelectedIndexchanged and FinSelectionIndexChanged.
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FinPicker : ContentView
    {
        bool pushing;

        public FinPicker()
        {
            InitializeComponent();
        }

        public event EventHandler SelectedIndexchanged;
        public event EventHandler FinSelectionIndexChanged;

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(FinPicker), null,
            propertyChanged: (b, o, n) => { var p = (FinPicker)b; p.myLabel.Text = (string)n; p.finPicker.Title = (string)n; });
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(FinPicker), null,
            propertyChanged: (b, o, n) => ((FinPicker)b).OnItemsSourceChanged((IList)n));
        public IList ItemsSource { get => (IList)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }

        public IList<string> Items => finPicker.Items;

        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(FinPicker), -1, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((FinPicker)b).Push(() => ((FinPicker)b).finPicker.SelectedIndex = (int)n));
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }

        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(FinPicker), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((FinPicker)b).Push(() => ((FinPicker)b).finPicker.SelectedItem = n));
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }

        public static readonly BindableProperty SelectedValueProperty = BindableProperty.Create(nameof(SelectedValue), typeof(string), typeof(FinPicker), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((FinPicker)b).Push(() => ((FinPicker)b).finPicker.SelectedIndex = ((FinPicker)b).IndexOf((string)n)));
        public string SelectedValue { get => (string)GetValue(SelectedValueProperty); set => SetValue(SelectedValueProperty, value); }

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(FinPicker), null);
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        public static readonly BindableProperty ErrorTextProperty = BindableProperty.Create(nameof(ErrorText), typeof(string), typeof(FinPicker), null,
            propertyChanged: (b, o, n) => ((FinPicker)b).ErrorMessg.Text = (string)n);
        public string ErrorText { get => (string)GetValue(ErrorTextProperty); set => SetValue(ErrorTextProperty, value); }

        public static readonly BindableProperty IsErrorProperty = BindableProperty.Create(nameof(IsError), typeof(bool), typeof(FinPicker), false,
            propertyChanged: (b, o, n) => ((FinPicker)b).OnIsErrorChanged((bool)n));
        public bool IsError { get => (bool)GetValue(IsErrorProperty); set => SetValue(IsErrorProperty, value); }
        public bool HasError { get => IsError; set => IsError = value; }

        public static readonly BindableProperty BackgroundColorrProperty = BindableProperty.Create(nameof(BackgroundColorr), typeof(Color), typeof(FinPicker), Color.Default,
            propertyChanged: (b, o, n) => { var p = (FinPicker)b; p.frame.BackgroundColor = (Color)n; p.myLabel.BackgroundColor = (Color)n; });
        public Color BackgroundColorr { get => (Color)GetValue(BackgroundColorrProperty); set => SetValue(BackgroundColorrProperty, value); }

        public bool IsVisiblee { get => IsVisible; set => IsVisible = value; }

        int IndexOf(string value)
        {
            if (value == null) return -1;
            var items = finPicker.Items;
            for (int i = 0; i < items.Count; i++) if (items[i] == value) return i;
            return -1;
        }

        // A value set here reaches the inner picker without the inner picker's echo overwriting it.
        void Push(Action toPicker)
        {
            var was = pushing;
            pushing = true;
            try { toPicker(); } finally { pushing = was; }
        }

        private void OnItemsSourceChanged(IList items)
        {
            SelectedValue = null;
            Push(() => { finPicker.ItemsSource = items; finPicker.SelectedIndex = -1; });
        }

        private void OnIsErrorChanged(bool isError)
        {
            ErrorMessg.IsVisible = isError;
            frame.BorderColor = Color.FromHex(isError ? "#FF6262" : "#C6C4CA");
        }

        private void FinPicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool fromUser = !pushing;
            SelectedIndex = finPicker.SelectedIndex;
            SelectedItem = finPicker.SelectedItem;
            if (fromUser || finPicker.SelectedIndex >= 0) SelectedValue = finPicker.SelectedItem?.ToString();
            if (Command != null && Command.CanExecute(SelectedItem)) Command.Execute(SelectedItem);
            SelectedIndexchanged?.Invoke(this, e);
            FinSelectionIndexChanged?.Invoke(this, e);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == IsEnabledProperty.PropertyName && finPicker != null) finPicker.IsEnabled = IsEnabled;
        }
    }
}
