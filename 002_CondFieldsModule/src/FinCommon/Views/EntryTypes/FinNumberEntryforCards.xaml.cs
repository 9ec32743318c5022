using System;
using System.Text.RegularExpressions;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Components
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public partial class FinNumberEntryforCards : ContentView
    {
        public bool IsValid { get; set; }
        public EventHandler CompletedChanged
        {
            get
            {
                return null;
            }
            set
            {
                finEntry.Completed += value;
            }
        }
        public event EventHandler<TextChangedEventArgs> FinTextChanged;
        public event EventHandler FinTextUnFocussed;
        public FinNumberEntryforCards()
        {
            InitializeComponent();

            finEntry.Keyboard = Keyboard.Numeric;
            finEntry.TextChanged += FinEntry_TextChanged;
            finEntry.Unfocused += FinEntry_Unfocused;
            ErrorMessg.Text = "Please enter valid details";
        }
        private void FinEntry_Unfocused(object sender, FocusEventArgs e)
        {
            FinTextUnFocussed?.Invoke(sender, e);
        }

        private async void FinEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            FinTextChanged?.Invoke(sender, e);

            try
            {
                var ClipboardText = Clipboard.HasText;
                var text = await Clipboard.GetTextAsync();
                await Clipboard.SetTextAsync(" ");
            }
            catch (Exception)
            {

            }

            FinEntryText = e.NewTextValue;
            if (!string.IsNullOrEmpty(FinEntryText))
            {
                if (e.NewTextValue.Length > 6)
                {
                    FinEntryText = e.NewTextValue.Substring(0, 6);
                }
                if (FinEntryText.StartsWith(".") || FinEntryText.Contains("."))
                {
                    ErrorLine.IsVisible = true;
                    FinErrorText = "Please enter valid details";
                }

                if (IsMandatory)
                {
                    if (!Regex.IsMatch(FinEntryText, "^\\d+$"))
                    {
                        ErrorLine.IsVisible = true;
                        ValidationLine.BackgroundColor = Color.Red;
                        IsValid = false;
                    }
                    else
                    {
                        ErrorLine.IsVisible = false;
                        ValidationLine.BackgroundColor = Color.Transparent;
                        IsValid = true;
                    }
                }
            }
            else
            {
                ErrorLine.IsVisible = false;
                if (IsMandatory) IsValid = false;
            }
        }



        public string FinLabelText
        {
            get { return  (string)GetValue(_labelText); }
            set { SetValue(_labelText, value); }
        }
        public static readonly BindableProperty _labelText = BindableProperty.Create("FinLabelText", typeof(string), typeof(FinNumberEntryforCards), "", BindingMode.TwoWay, propertyChanged: OnLabelChanged);

        private static void OnLabelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as FinNumberEntryforCards).OnlablChanged((string)oldValue,(string)newValue);
        }
          private void OnlablChanged(string oldValue,string newValue)
            {
            myLabel.Text = newValue;

            if (string.IsNullOrEmpty(newValue))
            {
                myLabel.IsVisible = false;
            }
            else
            {
                myLabel.IsVisible = true;
            }
        }

        public string FinPlaceholder
        {
            get { return (string)GetValue(FinPlaceholderProperty); }
            set { SetValue(FinPlaceholderProperty, value); }
        }
        public static readonly BindableProperty FinPlaceholderProperty = BindableProperty.Create("FinPlaceholder", typeof(string), typeof(FinNumberEntryforCards), "Enter Placeholder", BindingMode.TwoWay, propertyChanged: OnPointSizeChanged);

        private static void OnPointSizeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as FinNumberEntryforCards).OnPointSizeChanged((string)oldValue, (string)newValue);
        }
        private void OnPointSizeChanged(string oldValue, string newValue)
        {
            finEntry.Placeholder = newValue;
        }

        public string FinEntryText
        {
            get { return (string)GetValue(FinEntryTextProperty); }
            set { SetValue(FinEntryTextProperty, value); }
        }
        public static readonly BindableProperty FinEntryTextProperty = BindableProperty.Create("FinEntryText", typeof(string), typeof(FinNumberEntryforCards), null, BindingMode.TwoWay, propertyChanged: OnEntryChanged);

        private static void OnEntryChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as FinNumberEntryforCards).OnTextChanged((string)oldValue, (string)newValue);
        }
           private void OnTextChanged(string oldValue,string newValue)
            {
            finEntry.Text = newValue;
            FinEntryText = newValue;
        }



        public bool IsMandatory
        {
            get { return (bool)GetValue(_isMandatory); }
            set { SetValue(_isMandatory, value); }
        }
        public static readonly BindableProperty _isMandatory = BindableProperty.Create("IsMandatory", typeof(bool), typeof(FinNumberEntryforCards), false, BindingMode.TwoWay, propertyChanged: OnMandatoryChanged);

        private static void OnMandatoryChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as FinNumberEntryforCards).OnMandatoryChanged((bool)oldValue,(bool)newValue);
        }
            private void OnMandatoryChanged(bool oldValue,bool newValue)
            {
                IsValid = !newValue || (!string.IsNullOrEmpty(FinEntryText) && Regex.IsMatch(FinEntryText, "^\\d+$"));
            }

        public Color FinTextColor
        {
            get { return (Color)GetValue(_textColor); }
            set { SetValue(_textColor, value); }
        }
        public static readonly BindableProperty _textColor = BindableProperty.Create("FinTextColor", typeof(Color), typeof(FinNumberEntryforCards), new Color(), BindingMode.TwoWay, propertyChanged: OnTextColor);

        private static void OnTextColor(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as FinNumberEntryforCards).OnTextColor((Color)oldValue,(Color)newValue);
        }
       private void OnTextColor(Color oldValue,Color newValue)
            {
                finEntry.TextColor = newValue;
            }





        public string FinErrorText
        {
            get { return (string)GetValue(_errorText); }
            set { SetValue(_errorText, value); }
        }
        public static readonly BindableProperty _errorText = BindableProperty.Create("FinErrorText", typeof(string), typeof(FinNumberEntryforCards), "", BindingMode.TwoWay, propertyChanged: OnErrorChanged);
        private static void OnErrorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as FinNumberEntryforCards).OnerrorChanged((string)oldValue,(string)newValue);
        }
         private void OnerrorChanged(string oldValue,string newValue)
            {
                ErrorMessg.Text = newValue;
            }




        public bool FinIsEnabled
        {
            get { return (bool)GetValue(_enabledProperty); }
            set { SetValue(_enabledProperty, value); }
        }
        public static readonly BindableProperty _enabledProperty = BindableProperty.Create("FinIsEnabled", typeof(bool), typeof(FinNumberEntryforCards), true, BindingMode.TwoWay, propertyChanged: OnIsEnabledChanged);

        private static void OnIsEnabledChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as FinNumberEntryforCards).OnenabledChanged((bool)oldValue,(bool)newValue);
        }
        
             private void OnenabledChanged(bool oldValue,bool newValue)
            {
                if (newValue)
                {
                    finEntry.IsEnabled = true;
                }
                else
                {
                    finEntry.IsEnabled = false;
                }
            }





        public bool FinIsValid
        {
            get { return (bool)GetValue(_validText); }
            set { SetValue(_validText, value); }
        }
        public static readonly BindableProperty _validText = BindableProperty.Create("FinIsValid", typeof(bool), typeof(FinNumberEntryforCards), false, BindingMode.TwoWay, propertyChanged: OnIsValidChanged);

        private static void OnIsValidChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as FinNumberEntryforCards).OnerrorChanged((bool)oldValue, (bool)newValue);
        }
            private void OnerrorChanged(bool oldValue,bool newValue)
            {
                if (newValue)
                {
                    ErrorLine.IsVisible = true;
                    FinErrorText = "Please enter valid value";
                }
                else
                {
                    ErrorLine.IsVisible = false;
                    FinErrorText = "";
                }
            }
        public bool FinFocus
        {
            get { return (bool)GetValue(_focusText); }
            set { SetValue(_focusText, value); }
        }
        public static readonly BindableProperty _focusText = BindableProperty.Create("FinFocus", typeof(bool), typeof(FinNumberEntryforCards), false, BindingMode.TwoWay, propertyChanged: OnIsFocusChanged);

        private static void OnIsFocusChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as FinNumberEntryforCards).OnfocusChanged((bool)oldValue, (bool)newValue);
        }
             private void OnfocusChanged(bool oldValue,bool newValue)
            {
                if (newValue)
                {
                    finEntry.Focus();

                }
                else
                {
                    finEntry.Unfocus();

                }
            }




        public bool FinIsChecked
        {
            get { return (bool)GetValue(_checkedProperty); }
            set { SetValue(_checkedProperty, value); }
        }
        public static readonly BindableProperty _checkedProperty = BindableProperty.Create("FinIsChecked", typeof(bool), typeof(FinNumberEntryforCards), true, BindingMode.TwoWay, propertyChanged: OnIsCheckedChanged);

        private static void OnIsCheckedChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as FinNumberEntryforCards).OncheckedChanged((bool)oldValue,(bool)newValue);
        }

         private void OncheckedChanged(bool oldValue,bool newValue)
            {
                if (!newValue)
                {
                    ErrorLine.IsVisible = false;

                }

            }
    }
}
