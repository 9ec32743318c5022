// Stand-in for Xamarin.Forms (not served here): VisualElement, View and the controls the app uses, headless.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Xamarin.Forms
{
    static class BP
    {
        public static BindableProperty Create<TOwner>(string name, Type type, object def = null, BindingMode mode = BindingMode.OneWay,
            BindableProperty.BindingPropertyChangedDelegate changed = null, BindableProperty.CoerceValueDelegate coerce = null,
            BindableProperty.CreateDefaultValueDelegate creator = null)
            => BindableProperty.Create(name, type, typeof(TOwner), def, mode, propertyChanged: changed, coerceValue: coerce, defaultValueCreator: creator);
    }

    // An observable list whose items become logical children of their owner.
    public class ElementCollection<T> : ObservableCollection<T> where T : class
    {
        readonly Element owner;
        public ElementCollection(Element owner) { this.owner = owner; }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); owner.AddLogicalChild(item as Element); }
        protected override void SetItem(int index, T item) { owner.RemoveLogicalChild(this[index] as Element); base.SetItem(index, item); owner.AddLogicalChild(item as Element); }
        protected override void RemoveItem(int index) { var old = this[index]; base.RemoveItem(index); owner.RemoveLogicalChild(old as Element); }
        protected override void ClearItems() { var old = this.ToList(); base.ClearItems(); foreach (var o in old) owner.RemoveLogicalChild(o as Element); }
    }

    public class FocusEventArgs : EventArgs
    {
        public FocusEventArgs(VisualElement visualElement, bool isFocused) { VisualElement = visualElement; IsFocused = isFocused; }
        public VisualElement VisualElement { get; }
        public bool IsFocused { get; }
    }

    public class VisualElement : NavigableElement
    {
        public static readonly BindableProperty IsVisibleProperty = BP.Create<VisualElement>(nameof(IsVisible), typeof(bool), true);
        public static readonly BindableProperty IsEnabledProperty = BP.Create<VisualElement>(nameof(IsEnabled), typeof(bool), true);
        public static readonly BindableProperty OpacityProperty = BP.Create<VisualElement>(nameof(Opacity), typeof(double), 1.0);
        public static readonly BindableProperty BackgroundColorProperty = BP.Create<VisualElement>(nameof(BackgroundColor), typeof(Color), Color.Default);
        public static readonly BindableProperty HeightRequestProperty = BP.Create<VisualElement>(nameof(HeightRequest), typeof(double), -1.0);
        public static readonly BindableProperty WidthRequestProperty = BP.Create<VisualElement>(nameof(WidthRequest), typeof(double), -1.0);
        public static readonly BindableProperty TranslationXProperty = BP.Create<VisualElement>(nameof(TranslationX), typeof(double), 0.0);
        public static readonly BindableProperty TranslationYProperty = BP.Create<VisualElement>(nameof(TranslationY), typeof(double), 0.0);
        public static readonly BindableProperty InputTransparentProperty = BP.Create<VisualElement>(nameof(InputTransparent), typeof(bool), false);
        public static readonly BindableProperty FlowDirectionProperty = BP.Create<VisualElement>(nameof(FlowDirection), typeof(FlowDirection), FlowDirection.MatchParent);
        public static readonly BindableProperty TabIndexProperty = BP.Create<VisualElement>(nameof(TabIndex), typeof(int), 0);
        public static readonly BindableProperty IsFocusedProperty = BP.Create<VisualElement>(nameof(IsFocused), typeof(bool), false);

        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
        public bool IsEnabled { get => (bool)GetValue(IsEnabledProperty) && IsEnabledCore; set => SetValue(IsEnabledProperty, value); }
        protected virtual bool IsEnabledCore => true;
        public double Opacity { get => (double)GetValue(OpacityProperty); set => SetValue(OpacityProperty, value); }
        public Color BackgroundColor { get => (Color)GetValue(BackgroundColorProperty); set => SetValue(BackgroundColorProperty, value); }
        public double HeightRequest { get => (double)GetValue(HeightRequestProperty); set => SetValue(HeightRequestProperty, value); }
        public double WidthRequest { get => (double)GetValue(WidthRequestProperty); set => SetValue(WidthRequestProperty, value); }
        public double TranslationX { get => (double)GetValue(TranslationXProperty); set => SetValue(TranslationXProperty, value); }
        public double TranslationY { get => (double)GetValue(TranslationYProperty); set => SetValue(TranslationYProperty, value); }
        public bool InputTransparent { get => (bool)GetValue(InputTransparentProperty); set => SetValue(InputTransparentProperty, value); }
        public FlowDirection FlowDirection { get => (FlowDirection)GetValue(FlowDirectionProperty); set => SetValue(FlowDirectionProperty, value); }
        public int TabIndex { get => (int)GetValue(TabIndexProperty); set => SetValue(TabIndexProperty, value); }
        public bool IsFocused => (bool)GetValue(IsFocusedProperty);

        ResourceDictionary resources;
        internal ResourceDictionary ResourcesIfAny => resources;
        public ResourceDictionary Resources
        {
            get => resources ??= new ResourceDictionary();
            set { resources = value; ResourcesChanged(); }
        }

        public event EventHandler<FocusEventArgs> Focused;
        public event EventHandler<FocusEventArgs> Unfocused;
        internal static VisualElement FocusedElement;

        public bool Focus()
        {
            if (IsFocused) return true;
            if (!IsEnabled || !IsVisible) return false;
            FocusedElement?.Unfocus();
            FocusedElement = this;
            SetValue(IsFocusedProperty, true);
            Focused?.Invoke(this, new FocusEventArgs(this, true));
            return true;
        }

        public void Unfocus()
        {
            if (!IsFocused) return;
            if (FocusedElement == this) FocusedElement = null;
            SetValue(IsFocusedProperty, false);
            Unfocused?.Invoke(this, new FocusEventArgs(this, false));
        }
    }

    public class View : VisualElement
    {
        public static readonly BindableProperty MarginProperty = BP.Create<View>(nameof(Margin), typeof(Thickness), default(Thickness));
        public static readonly BindableProperty HorizontalOptionsProperty = BP.Create<View>(nameof(HorizontalOptions), typeof(LayoutOptions), LayoutOptions.Fill);
        public static readonly BindableProperty VerticalOptionsProperty = BP.Create<View>(nameof(VerticalOptions), typeof(LayoutOptions), LayoutOptions.Fill);

        public Thickness Margin { get => (Thickness)GetValue(MarginProperty); set => SetValue(MarginProperty, value); }
        public LayoutOptions HorizontalOptions { get => (LayoutOptions)GetValue(HorizontalOptionsProperty); set => SetValue(HorizontalOptionsProperty, value); }
        public LayoutOptions VerticalOptions { get => (LayoutOptions)GetValue(VerticalOptionsProperty); set => SetValue(VerticalOptionsProperty, value); }

        IList<IGestureRecognizer> gestures;
        public IList<IGestureRecognizer> GestureRecognizers => gestures ??= new ElementCollection<IGestureRecognizer>(this);
    }

    public static class ViewExtensions
    {
        // Headless: an animation lands on its end value at once.
        public static Task<bool> TranslateTo(this VisualElement view, double x, double y, uint length = 250, Easing easing = null)
        {
            view.TranslationX = x; view.TranslationY = y;
            return Task.FromResult(true);
        }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string oldTextValue, string newTextValue) { OldTextValue = oldTextValue; NewTextValue = newTextValue; }
        public string OldTextValue { get; }
        public string NewTextValue { get; }
    }

    public class CheckedChangedEventArgs : EventArgs
    {
        public CheckedChangedEventArgs(bool value) { Value = value; }
        public bool Value { get; }
    }

    public class ValueChangedEventArgs : EventArgs
    {
        public ValueChangedEventArgs(double oldValue, double newValue) { OldValue = oldValue; NewValue = newValue; }
        public double OldValue { get; }
        public double NewValue { get; }
    }

    public class DateChangedEventArgs : EventArgs
    {
        public DateChangedEventArgs(DateTime oldDate, DateTime newDate) { OldDate = oldDate; NewDate = newDate; }
        public DateTime OldDate { get; }
        public DateTime NewDate { get; }
    }

    [ContentProperty("Text")]
    public class Label : View
    {
        public static readonly BindableProperty TextProperty = BP.Create<Label>(nameof(Text), typeof(string), null, changed: (b, o, n) => ((Label)b).ClearFormattedIf(n));
        public static readonly BindableProperty FormattedTextProperty = BP.Create<Label>(nameof(FormattedText), typeof(FormattedString), null,
            changed: (b, o, n) => { var l = (Label)b; l.RemoveLogicalChild(o as Element); l.AddLogicalChild(n as Element); if (n != null) l.ClearValue(TextProperty); });
        public static readonly BindableProperty TextColorProperty = BP.Create<Label>(nameof(TextColor), typeof(Color), Color.Default);
        public static readonly BindableProperty FontSizeProperty = BP.Create<Label>(nameof(FontSize), typeof(double), -1.0);
        public static readonly BindableProperty FontAttributesProperty = BP.Create<Label>(nameof(FontAttributes), typeof(FontAttributes), FontAttributes.None);
        public static readonly BindableProperty FontFamilyProperty = BP.Create<Label>(nameof(FontFamily), typeof(string));
        public static readonly BindableProperty FontProperty = BP.Create<Label>(nameof(Font), typeof(Font), default(Font), changed: (b, o, n) => ((Label)b).FontSize = ((Font)n).FontSize);
        public static readonly BindableProperty HorizontalTextAlignmentProperty = BP.Create<Label>(nameof(HorizontalTextAlignment), typeof(TextAlignment), TextAlignment.Start);
        public static readonly BindableProperty VerticalTextAlignmentProperty = BP.Create<Label>(nameof(VerticalTextAlignment), typeof(TextAlignment), TextAlignment.Start);
        public static readonly BindableProperty TextDecorationsProperty = BP.Create<Label>(nameof(TextDecorations), typeof(TextDecorations), TextDecorations.None);

        void ClearFormattedIf(object text) { if (text != null && FormattedText != null) ClearValue(FormattedTextProperty); }
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public FormattedString FormattedText { get => (FormattedString)GetValue(FormattedTextProperty); set => SetValue(FormattedTextProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public Font Font { get => (Font)GetValue(FontProperty); set => SetValue(FontProperty, value); }
        public TextAlignment HorizontalTextAlignment { get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty); set => SetValue(HorizontalTextAlignmentProperty, value); }
        public TextAlignment VerticalTextAlignment { get => (TextAlignment)GetValue(VerticalTextAlignmentProperty); set => SetValue(VerticalTextAlignmentProperty, value); }
        public TextDecorations TextDecorations { get => (TextDecorations)GetValue(TextDecorationsProperty); set => SetValue(TextDecorationsProperty, value); }
    }

    // Shared by Button and ImageButton: Command/CommandParameter, Clicked, and IsEnabled following CanExecute.
    static class ButtonCommand
    {
        public static void CommandChanged(VisualElement b, object o, object n, EventHandler handler)
        {
            if (o is ICommand oc) oc.CanExecuteChanged -= handler;
            if (n is ICommand nc) nc.CanExecuteChanged += handler;
            handler(b, EventArgs.Empty);
        }
    }

    public class Button : View
    {
        public static readonly BindableProperty TextProperty = BP.Create<Button>(nameof(Text), typeof(string));
        public static readonly BindableProperty TextColorProperty = BP.Create<Button>(nameof(TextColor), typeof(Color), Color.Default);
        public static readonly BindableProperty FontSizeProperty = BP.Create<Button>(nameof(FontSize), typeof(double), -1.0);
        public static readonly BindableProperty FontAttributesProperty = BP.Create<Button>(nameof(FontAttributes), typeof(FontAttributes), FontAttributes.None);
        public static readonly BindableProperty FontFamilyProperty = BP.Create<Button>(nameof(FontFamily), typeof(string));
        public static readonly BindableProperty CornerRadiusProperty = BP.Create<Button>(nameof(CornerRadius), typeof(int), -1);
        public static readonly BindableProperty BorderColorProperty = BP.Create<Button>(nameof(BorderColor), typeof(Color), Color.Default);
        public static readonly BindableProperty CommandProperty = BP.Create<Button>(nameof(Command), typeof(ICommand), null,
            changed: (b, o, n) => ButtonCommand.CommandChanged((Button)b, o, n, ((Button)b).CanExecuteChanged));
        public static readonly BindableProperty CommandParameterProperty = BP.Create<Button>(nameof(CommandParameter), typeof(object), null,
            changed: (b, o, n) => ((Button)b).CanExecuteChanged(b, EventArgs.Empty));

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public int CornerRadius { get => (int)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }

        public event EventHandler Clicked;

        protected override bool IsEnabledCore => Command?.CanExecute(CommandParameter) ?? true;
        void CanExecuteChanged(object sender, EventArgs e) => OnPropertyChanged(nameof(IsEnabled));

        // Platform hook: the user taps the button.
        public void SendClicked()
        {
            if (!IsEnabled) return;
            Command?.Execute(CommandParameter);
            Clicked?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ImageButton : View
    {
        public static readonly BindableProperty SourceProperty = BP.Create<ImageButton>(nameof(Source), typeof(ImageSource));
        public static readonly BindableProperty AspectProperty = BP.Create<ImageButton>(nameof(Aspect), typeof(Aspect), Aspect.AspectFit);
        public static readonly BindableProperty CornerRadiusProperty = BP.Create<ImageButton>(nameof(CornerRadius), typeof(int), 0);
        public static readonly BindableProperty BorderColorProperty = BP.Create<ImageButton>(nameof(BorderColor), typeof(Color), Color.Default);
        public static readonly BindableProperty PaddingProperty = BP.Create<ImageButton>(nameof(Padding), typeof(Thickness), default(Thickness));
        public static readonly BindableProperty CommandProperty = BP.Create<ImageButton>(nameof(Command), typeof(ICommand), null,
            changed: (b, o, n) => ButtonCommand.CommandChanged((ImageButton)b, o, n, ((ImageButton)b).CanExecuteChanged));
        public static readonly BindableProperty CommandParameterProperty = BP.Create<ImageButton>(nameof(CommandParameter), typeof(object), null,
            changed: (b, o, n) => ((ImageButton)b).CanExecuteChanged(b, EventArgs.Empty));

        public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
        public Aspect Aspect { get => (Aspect)GetValue(AspectProperty); set => SetValue(AspectProperty, value); }
        public int CornerRadius { get => (int)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }
        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }

        public event EventHandler Clicked;

        protected override bool IsEnabledCore => Command?.CanExecute(CommandParameter) ?? true;
        void CanExecuteChanged(object sender, EventArgs e) => OnPropertyChanged(nameof(IsEnabled));

        // Platform hook: the user taps the image button.
        public void SendClicked()
        {
            if (!IsEnabled) return;
            Command?.Execute(CommandParameter);
            Clicked?.Invoke(this, EventArgs.Empty);
        }
    }

    public class Image : View
    {
        public static readonly BindableProperty SourceProperty = BP.Create<Image>(nameof(Source), typeof(ImageSource));
        public static readonly BindableProperty AspectProperty = BP.Create<Image>(nameof(Aspect), typeof(Aspect), Aspect.AspectFit);
        public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
        public Aspect Aspect { get => (Aspect)GetValue(AspectProperty); set => SetValue(AspectProperty, value); }
    }

    public class InputView : View
    {
        public static readonly BindableProperty TextProperty = BP.Create<InputView>(nameof(Text), typeof(string), null, BindingMode.TwoWay,
            changed: (b, o, n) => ((InputView)b).TextChanged?.Invoke(b, new TextChangedEventArgs((string)o, (string)n)));
        public static readonly BindableProperty TextColorProperty = BP.Create<InputView>(nameof(TextColor), typeof(Color), Color.Default);
        public static readonly BindableProperty PlaceholderProperty = BP.Create<InputView>(nameof(Placeholder), typeof(string));
        public static readonly BindableProperty PlaceholderColorProperty = BP.Create<InputView>(nameof(PlaceholderColor), typeof(Color), Color.Default);
        public static readonly BindableProperty KeyboardProperty = BP.Create<InputView>(nameof(Keyboard), typeof(Keyboard), Keyboard.Default);
        public static readonly BindableProperty MaxLengthProperty = BP.Create<InputView>(nameof(MaxLength), typeof(int), int.MaxValue);
        public static readonly BindableProperty IsReadOnlyProperty = BP.Create<InputView>(nameof(IsReadOnly), typeof(bool), false);
        public static readonly BindableProperty FontSizeProperty = BP.Create<InputView>(nameof(FontSize), typeof(double), -1.0);
        public static readonly BindableProperty FontFamilyProperty = BP.Create<InputView>(nameof(FontFamily), typeof(string));
        public static readonly BindableProperty FontAttributesProperty = BP.Create<InputView>(nameof(FontAttributes), typeof(FontAttributes), FontAttributes.None);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public string Placeholder { get => (string)GetValue(PlaceholderProperty); set => SetValue(PlaceholderProperty, value); }
        public Color PlaceholderColor { get => (Color)GetValue(PlaceholderColorProperty); set => SetValue(PlaceholderColorProperty, value); }
        public Keyboard Keyboard { get => (Keyboard)GetValue(KeyboardProperty); set => SetValue(KeyboardProperty, value); }
        public int MaxLength { get => (int)GetValue(MaxLengthProperty); set => SetValue(MaxLengthProperty, value); }
        public bool IsReadOnly { get => (bool)GetValue(IsReadOnlyProperty); set => SetValue(IsReadOnlyProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }

        public event EventHandler<TextChangedEventArgs> TextChanged;
    }

    public class Entry : InputView
    {
        public static readonly BindableProperty IsPasswordProperty = BP.Create<Entry>(nameof(IsPassword), typeof(bool), false);
        public static readonly BindableProperty ReturnTypeProperty = BP.Create<Entry>(nameof(ReturnType), typeof(ReturnType), ReturnType.Default);
        public static readonly BindableProperty ReturnCommandProperty = BP.Create<Entry>(nameof(ReturnCommand), typeof(ICommand));
        public static readonly BindableProperty ReturnCommandParameterProperty = BP.Create<Entry>(nameof(ReturnCommandParameter), typeof(object));
        public static readonly BindableProperty HorizontalTextAlignmentProperty = BP.Create<Entry>(nameof(HorizontalTextAlignment), typeof(TextAlignment), TextAlignment.Start);

        public bool IsPassword { get => (bool)GetValue(IsPasswordProperty); set => SetValue(IsPasswordProperty, value); }
        public ReturnType ReturnType { get => (ReturnType)GetValue(ReturnTypeProperty); set => SetValue(ReturnTypeProperty, value); }
        public ICommand ReturnCommand { get => (ICommand)GetValue(ReturnCommandProperty); set => SetValue(ReturnCommandProperty, value); }
        public object ReturnCommandParameter { get => GetValue(ReturnCommandParameterProperty); set => SetValue(ReturnCommandParameterProperty, value); }
        public TextAlignment HorizontalTextAlignment { get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty); set => SetValue(HorizontalTextAlignmentProperty, value); }

        public event EventHandler Completed;

        // Platform hook: the user presses the keyboard's return key.
        public void SendCompleted()
        {
            if (!IsEnabled) return;
            Completed?.Invoke(this, EventArgs.Empty);
            if (ReturnCommand?.CanExecute(ReturnCommandParameter) == true) ReturnCommand.Execute(ReturnCommandParameter);
        }
    }

    public class Picker : View
    {
        public static readonly BindableProperty TitleProperty = BP.Create<Picker>(nameof(Title), typeof(string));
        public static readonly BindableProperty TextColorProperty = BP.Create<Picker>(nameof(TextColor), typeof(Color), Color.Default);
        public static readonly BindableProperty FontSizeProperty = BP.Create<Picker>(nameof(FontSize), typeof(double), -1.0);
        public static readonly BindableProperty FontFamilyProperty = BP.Create<Picker>(nameof(FontFamily), typeof(string));
        public static readonly BindableProperty ItemsSourceProperty = BP.Create<Picker>(nameof(ItemsSource), typeof(IList), null,
            changed: (b, o, n) => ((Picker)b).OnItemsSourceChanged(o as IList, n as IList));
        public static readonly BindableProperty SelectedIndexProperty = BP.Create<Picker>(nameof(SelectedIndex), typeof(int), -1, BindingMode.TwoWay,
            changed: (b, o, n) => ((Picker)b).OnSelectedIndexChanged(), coerce: (b, v) => Math.Max(-1, Math.Min((int)v, ((Picker)b).Items.Count - 1)));
        public static readonly BindableProperty SelectedItemProperty = BP.Create<Picker>(nameof(SelectedItem), typeof(object), null, BindingMode.TwoWay,
            changed: (b, o, n) => ((Picker)b).OnSelectedItemChanged(n));

        readonly ObservableCollection<string> items = new ObservableCollection<string>();
        public Picker() { items.CollectionChanged += (s, e) => { if (ItemsSource == null) ClampIndex(); }; }

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public IList ItemsSource { get => (IList)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public IList<string> Items => items;
        public event EventHandler SelectedIndexChanged;

        void OnItemsSourceChanged(IList o, IList n)
        {
            if (o is INotifyCollectionChanged oc) oc.CollectionChanged -= SourceChanged;
            if (n is INotifyCollectionChanged nc) nc.CollectionChanged += SourceChanged;
            SourceChanged(this, null);
        }

        void SourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            items.Clear();
            if (ItemsSource != null) foreach (var i in ItemsSource) items.Add(i?.ToString());
            ClampIndex();
            if (ItemsSource != null) SetValueCore(SelectedItemProperty, SelectedIndex < 0 ? null : ItemsSource[SelectedIndex], false, true);
        }

        void ClampIndex()
        {
            var count = ItemsSource?.Count ?? items.Count;
            if (SelectedIndex >= count) SelectedIndex = count - 1;
        }

        void OnSelectedIndexChanged()
        {
            var i = SelectedIndex;
            object item = i < 0 ? null : ItemsSource != null ? (i < ItemsSource.Count ? ItemsSource[i] : null) : (i < items.Count ? items[i] : null);
            SetValueCore(SelectedItemProperty, item, false, true);
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        void OnSelectedItemChanged(object item)
        {
            int i = ItemsSource != null ? ItemsSource.IndexOf(item) : item is string s ? items.IndexOf(s) : -1;
            SetValueCore(SelectedIndexProperty, i, false, true);
        }
    }

    public class DatePicker : View
    {
        public static readonly BindableProperty DateProperty = BP.Create<DatePicker>(nameof(Date), typeof(DateTime), null, BindingMode.TwoWay,
            changed: (b, o, n) => ((DatePicker)b).DateSelected?.Invoke(b, new DateChangedEventArgs((DateTime)o, (DateTime)n)),
            coerce: (b, v) => { var p = (DatePicker)b; var d = ((DateTime)v).Date; return d < p.MinimumDate ? p.MinimumDate : d > p.MaximumDate ? p.MaximumDate : d; },
            creator: b => DateTime.Today);
        public static readonly BindableProperty MinimumDateProperty = BP.Create<DatePicker>(nameof(MinimumDate), typeof(DateTime), new DateTime(1900, 1, 1));
        public static readonly BindableProperty MaximumDateProperty = BP.Create<DatePicker>(nameof(MaximumDate), typeof(DateTime), new DateTime(2100, 12, 31));
        public static readonly BindableProperty FormatProperty = BP.Create<DatePicker>(nameof(Format), typeof(string), "d");
        public static readonly BindableProperty TextColorProperty = BP.Create<DatePicker>(nameof(TextColor), typeof(Color), Color.Default);
        public static readonly BindableProperty FontSizeProperty = BP.Create<DatePicker>(nameof(FontSize), typeof(double), -1.0);

        public DateTime Date { get => (DateTime)GetValue(DateProperty); set => SetValue(DateProperty, value); }
        public DateTime MinimumDate { get => (DateTime)GetValue(MinimumDateProperty); set => SetValue(MinimumDateProperty, value); }
        public DateTime MaximumDate { get => (DateTime)GetValue(MaximumDateProperty); set => SetValue(MaximumDateProperty, value); }
        public string Format { get => (string)GetValue(FormatProperty); set => SetValue(FormatProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public event EventHandler<DateChangedEventArgs> DateSelected;
    }

    public class CheckBox : View
    {
        public static readonly BindableProperty IsCheckedProperty = BP.Create<CheckBox>(nameof(IsChecked), typeof(bool), false, BindingMode.TwoWay,
            changed: (b, o, n) => ((CheckBox)b).CheckedChanged?.Invoke(b, new CheckedChangedEventArgs((bool)n)));
        public static readonly BindableProperty ColorProperty = BP.Create<CheckBox>(nameof(Color), typeof(Color), Color.Default);
        public bool IsChecked { get => (bool)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }
        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
        public event EventHandler<CheckedChangedEventArgs> CheckedChanged;
    }

    public class RadioButton : View
    {
        public static readonly BindableProperty ContentProperty = BP.Create<RadioButton>(nameof(Content), typeof(object));
        public static readonly BindableProperty ValueProperty = BP.Create<RadioButton>(nameof(Value), typeof(object));
        public static readonly BindableProperty GroupNameProperty = BP.Create<RadioButton>(nameof(GroupName), typeof(string));
        public static readonly BindableProperty TextColorProperty = BP.Create<RadioButton>(nameof(TextColor), typeof(Color), Color.Default);
        public static readonly BindableProperty FontSizeProperty = BP.Create<RadioButton>(nameof(FontSize), typeof(double), -1.0);
        public static readonly BindableProperty FontFamilyProperty = BP.Create<RadioButton>(nameof(FontFamily), typeof(string));
        public static readonly BindableProperty FontAttributesProperty = BP.Create<RadioButton>(nameof(FontAttributes), typeof(FontAttributes), FontAttributes.None);
        public static readonly BindableProperty IsCheckedProperty = BP.Create<RadioButton>(nameof(IsChecked), typeof(bool), false, BindingMode.TwoWay,
            changed: (b, o, n) => ((RadioButton)b).OnIsCheckedChanged((bool)n));

        public object Content { get => GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public object Value { get => GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public string GroupName { get => (string)GetValue(GroupNameProperty); set => SetValue(GroupNameProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }
        public bool IsChecked { get => (bool)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }
        public event EventHandler<CheckedChangedEventArgs> CheckedChanged;

        // Checking one unchecks the others of its group: same GroupName under the same root, or (no GroupName) same parent.
        void OnIsCheckedChanged(bool value)
        {
            if (value)
            {
                IEnumerable<Element> peers;
                if (string.IsNullOrEmpty(GroupName)) peers = Parent?.LogicalChildren ?? (IEnumerable<Element>)new Element[0];
                else { Element root = this; while (root.Parent != null && !(root is Page)) root = root.Parent; peers = root.Descendants(); }
                foreach (var rb in peers.OfType<RadioButton>().ToList())
                    if (rb != this && rb.IsChecked && (string.IsNullOrEmpty(GroupName) ? string.IsNullOrEmpty(rb.GroupName) : rb.GroupName == GroupName))
                        rb.IsChecked = false;
            }
            CheckedChanged?.Invoke(this, new CheckedChangedEventArgs(value));
        }
    }

    public class Slider : View
    {
        public static readonly BindableProperty MinimumProperty = BP.Create<Slider>(nameof(Minimum), typeof(double), 0.0, changed: (b, o, n) => ((Slider)b).Clamp());
        public static readonly BindableProperty MaximumProperty = BP.Create<Slider>(nameof(Maximum), typeof(double), 1.0, changed: (b, o, n) => ((Slider)b).Clamp());
        public static readonly BindableProperty ValueProperty = BP.Create<Slider>(nameof(Value), typeof(double), 0.0, BindingMode.TwoWay,
            changed: (b, o, n) => ((Slider)b).ValueChanged?.Invoke(b, new ValueChangedEventArgs((double)o, (double)n)),
            coerce: (b, v) => { var s = (Slider)b; var d = (double)v; return s.Minimum <= s.Maximum ? Math.Max(s.Minimum, Math.Min(s.Maximum, d)) : d; });
        public static readonly BindableProperty MinimumTrackColorProperty = BP.Create<Slider>(nameof(MinimumTrackColor), typeof(Color), Color.Default);
        public static readonly BindableProperty MaximumTrackColorProperty = BP.Create<Slider>(nameof(MaximumTrackColor), typeof(Color), Color.Default);
        public static readonly BindableProperty ThumbColorProperty = BP.Create<Slider>(nameof(ThumbColor), typeof(Color), Color.Default);

        public double Minimum { get => (double)GetValue(MinimumProperty); set => SetValue(MinimumProperty, value); }
        public double Maximum { get => (double)GetValue(MaximumProperty); set => SetValue(MaximumProperty, value); }
        public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public Color MinimumTrackColor { get => (Color)GetValue(MinimumTrackColorProperty); set => SetValue(MinimumTrackColorProperty, value); }
        public Color MaximumTrackColor { get => (Color)GetValue(MaximumTrackColorProperty); set => SetValue(MaximumTrackColorProperty, value); }
        public Color ThumbColor { get => (Color)GetValue(ThumbColorProperty); set => SetValue(ThumbColorProperty, value); }
        public event EventHandler<ValueChangedEventArgs> ValueChanged;

        void Clamp() { if (Minimum <= Maximum && (Value < Minimum || Value > Maximum)) Value = Value; }
    }

    public class ActivityIndicator : View
    {
        public static readonly BindableProperty IsRunningProperty = BP.Create<ActivityIndicator>(nameof(IsRunning), typeof(bool), false);
        public static readonly BindableProperty ColorProperty = BP.Create<ActivityIndicator>(nameof(Color), typeof(Color), Color.Default);
        public bool IsRunning { get => (bool)GetValue(IsRunningProperty); set => SetValue(IsRunningProperty, value); }
        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
    }

    public class BoxView : View
    {
        public static readonly BindableProperty ColorProperty = BP.Create<BoxView>(nameof(Color), typeof(Color), Color.Default);
        public static readonly BindableProperty CornerRadiusProperty = BP.Create<BoxView>(nameof(CornerRadius), typeof(CornerRadius), default(CornerRadius));
        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
        public CornerRadius CornerRadius { get => (CornerRadius)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
    }

    public class WebNavigationEventArgs : EventArgs
    {
        protected WebNavigationEventArgs(WebNavigationEvent navigationEvent, WebViewSource source, string url) { NavigationEvent = navigationEvent; Source = source; Url = url; }
        public WebNavigationEvent NavigationEvent { get; }
        public WebViewSource Source { get; }
        public string Url { get; }
    }

    public enum WebNavigationEvent { Back = 1, Forward, NewPage, Refresh }
    public enum WebNavigationResult { Success = 1, Cancel, Timeout, Failure }

    public class WebNavigatingEventArgs : WebNavigationEventArgs
    {
        public WebNavigatingEventArgs(WebNavigationEvent navigationEvent, WebViewSource source, string url) : base(navigationEvent, source, url) { }
        public bool Cancel { get; set; }
    }

    public class WebNavigatedEventArgs : WebNavigationEventArgs
    {
        public WebNavigatedEventArgs(WebNavigationEvent navigationEvent, WebViewSource source, string url, WebNavigationResult result) : base(navigationEvent, source, url) { Result = result; }
        public WebNavigationResult Result { get; }
    }

    public abstract class WebViewSource : BindableObject
    {
        public static implicit operator WebViewSource(string url) => new UrlWebViewSource { Url = url };
        public static implicit operator WebViewSource(Uri url) => new UrlWebViewSource { Url = url?.AbsoluteUri };
    }

    public class UrlWebViewSource : WebViewSource
    {
        public string Url { get; set; }
        public override string ToString() => Url;
    }

    public class WebView : View
    {
        public static readonly BindableProperty SourceProperty = BP.Create<WebView>(nameof(Source), typeof(WebViewSource), null,
            changed: (b, o, n) => { if (n is UrlWebViewSource u) ((WebView)b).Url = u.Url; });
        public WebViewSource Source { get => (WebViewSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
        public event EventHandler<WebNavigatingEventArgs> Navigating;
        public event EventHandler<WebNavigatedEventArgs> Navigated;

        // Platform hooks: what the (text) platform's browser shows, and its navigation events.
        public string Url { get; private set; }
        public void SendNavigating(WebNavigatingEventArgs args) => Navigating?.Invoke(this, args);
        public void SendNavigated(WebNavigatedEventArgs args) { Url = args.Url; Navigated?.Invoke(this, args); }
    }

    [ContentProperty("Text")]
    public class Span : GestureElement
    {
        public static readonly BindableProperty TextProperty = BP.Create<Span>(nameof(Text), typeof(string), "");
        public static readonly BindableProperty TextColorProperty = BP.Create<Span>(nameof(TextColor), typeof(Color), Color.Default);
        public static readonly BindableProperty FontSizeProperty = BP.Create<Span>(nameof(FontSize), typeof(double), -1.0);
        public static readonly BindableProperty FontAttributesProperty = BP.Create<Span>(nameof(FontAttributes), typeof(FontAttributes), FontAttributes.None);
        public static readonly BindableProperty TextDecorationsProperty = BP.Create<Span>(nameof(TextDecorations), typeof(TextDecorations), TextDecorations.None);
        public static readonly BindableProperty StyleProperty = BP.Create<Span>(nameof(Style), typeof(Style), null,
            changed: (b, o, n) => { (o as Style)?.Unapply(b); (n as Style)?.Apply(b); });

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }
        public TextDecorations TextDecorations { get => (TextDecorations)GetValue(TextDecorationsProperty); set => SetValue(TextDecorationsProperty, value); }
        public Style Style { get => (Style)GetValue(StyleProperty); set => SetValue(StyleProperty, value); }
    }

    [ContentProperty("Spans")]
    public class FormattedString : Element
    {
        public FormattedString() { Spans = new ElementCollection<Span>(this); }
        public IList<Span> Spans { get; }
        public override string ToString() => string.Concat(Spans.Select(s => s.Text));
        public static implicit operator FormattedString(string text) => new FormattedString { Spans = { new Span { Text = text } } };
    }
}
