using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Components
{
    // A check box with its text: a change sets Checked, runs Command (with the new state) and raises CheckChanged.
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FinCheckbox : ContentView
    {
        public FinCheckbox()
        {
            InitializeComponent();
        }

        public event EventHandler<CheckedChangedEventArgs> CheckChanged;

        public static readonly BindableProperty CheckedProperty = BindableProperty.Create(nameof(Checked), typeof(bool), typeof(FinCheckbox), false, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((FinCheckbox)b).finCheck.IsChecked = (bool)n);
        public bool Checked { get => (bool)GetValue(CheckedProperty); set => SetValue(CheckedProperty, value); }

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(FinCheckbox), null,
            propertyChanged: (b, o, n) => ((FinCheckbox)b).finLabel.Text = (string)n);
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }

        public static readonly BindableProperty TextSizeProperty = BindableProperty.Create(nameof(TextSize), typeof(double), typeof(FinCheckbox), 12.0,
            propertyChanged: (b, o, n) => ((FinCheckbox)b).finLabel.FontSize = (double)n);
        public double TextSize { get => (double)GetValue(TextSizeProperty); set => SetValue(TextSizeProperty, value); }

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(FinCheckbox), null);
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        // A tap on the text toggles the box.
        protected virtual void OnTextTapped()
        {
            if (IsEnabled) finCheck.IsChecked = !finCheck.IsChecked;
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e) => OnTextTapped();

        private void FinCheck_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            Checked = e.Value;
            if (Command != null && Command.CanExecute(e.Value)) Command.Execute(e.Value);
            CheckChanged?.Invoke(this, e);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == IsEnabledProperty.PropertyName && finCheck != null) finCheck.IsEnabled = IsEnabled;
        }
    }
}
