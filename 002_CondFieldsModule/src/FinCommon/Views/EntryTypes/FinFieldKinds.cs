using System;
using Xamarin.Forms;

namespace PrineRo.Components
{
    // An IFSC code field: upper-case letters and digits, 11 characters.
    public class FinIFSCTextField : FinTextField
    {
        public FinIFSCTextField()
        {
            MaxLength = 11;
            TextChanged += (s, e) => { var up = e.NewTextValue?.ToUpperInvariant(); if (up != e.NewTextValue) EntryText = up; };
        }
    }

    // A card's CVV: three hidden digits.
    public class FinCvv : FinNumField
    {
        public FinCvv()
        {
            Text = "CVV";
            MaxLength = 3;
            IsPassword = true;
        }
    }

    // A small number field of the card-limit rows, which reports each change of its text as TextChange.
    public class FinTextFieldSmall : FinNumField
    {
        public event EventHandler<TextChangedEventArgs> TextChange;

        public FinTextFieldSmall()
        {
            WidthRequest = 120;
            TextChanged += (s, e) => TextChange?.Invoke(this, e);
        }
    }
}

namespace FinCommon.Components
{
    // A card's expiry date (MM/YY); its text and error go by FinEntryText and FinErrorText.
    public class FinExpiryDate : PrineRo.Components.FinNumField
    {
        public static readonly BindableProperty FinEntryTextProperty = BindableProperty.Create(nameof(FinEntryText), typeof(string), typeof(FinExpiryDate), null,
            BindingMode.TwoWay, propertyChanged: (b, o, n) => ((FinExpiryDate)b).EntryText = (string)n);
        public static readonly BindableProperty FinErrorTextProperty = BindableProperty.Create(nameof(FinErrorText), typeof(string), typeof(FinExpiryDate), null,
            propertyChanged: (b, o, n) => ((FinExpiryDate)b).ErrorText = (string)n);

        public string FinEntryText { get => (string)GetValue(FinEntryTextProperty); set => SetValue(FinEntryTextProperty, value); }
        public string FinErrorText { get => (string)GetValue(FinErrorTextProperty); set => SetValue(FinErrorTextProperty, value); }

        public FinExpiryDate()
        {
            Text = "Expiry Date (MM/YY)";
            MaxLength = 5;
            Keyboard = Keyboard.Default;
            TextChanged += (s, e) => FinEntryText = e.NewTextValue;
        }
    }
}
