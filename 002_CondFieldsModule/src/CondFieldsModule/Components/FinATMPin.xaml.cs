/*
 * A reusable input control that places an entry and a floating label inside a bordered frame, with
 * its text, error flag, error message, return key and colours exposed as bindable properties. Each
 * property's static change callback casts the bindable object back to the control and forwards to
 * an instance handler, which pushes the new value onto the XAML elements finEntry, myLabel, frame
 * and ErrorMessg. Text flows both ways: EntryText is written into finEntry, and text edits copy
 * finEntry back into EntryText. Focus raises the label and clears IsError. Losing focus with empty
 * text lowers the label again and restores the colours cached in frameBackground and
 * labelBackground.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FinATMPin : ContentView
    {
        public FinATMPin()
        {
            InitializeComponent();
            // The message starts hidden and is shown only through IsError or a non-empty
            // ErrorText.
            ErrorMessg.IsVisible = false;
        }


        public static readonly BindableProperty EntryTextProperty =
        BindableProperty.Create("EntryText", typeof(string), typeof(FinATMPin), "",
            propertyChanged: OnEntryChanged);
        public string EntryText
        {
            get { return (string)GetValue(EntryTextProperty); }
            set { SetValue(EntryTextProperty, value); }
        }

        private static void OnEntryChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((FinATMPin)bindable).OnEntryChanged((string)oldValue, (string)newValue);
        }

        private void OnEntryChanged(string oldValue, string newValue)
        {
            // A bindable property set to a value equal to its current one raises no change
            // callback, so this copy and the copy back from text edits do not loop.
            finEntry.Text = newValue;
        }

        public static readonly BindableProperty IsErrorProperty =
        BindableProperty.Create("IsError", typeof(bool), typeof(FinATMPin), false,
            propertyChanged: OnIsErrorChanged);
        public bool IsError
        {
            get { return (bool)GetValue(IsErrorProperty); }
            set { SetValue(IsErrorProperty, value); }
        }

        private static void OnIsErrorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((FinATMPin)bindable).OnIsErrorChanged((bool)oldValue, (bool)newValue);
        }

        private void OnIsErrorChanged(bool oldValue, bool newValue)
        {
            // Visibility follows the flag first, and the branch then picks the styling. The false
            // branch only hides the message and restores the grey border; the label's position and
            // colour stay as they were.
            ErrorMessg.IsVisible = newValue;
            if (ErrorMessg.IsVisible == true)
            {
                frame.BorderColor = Color.FromHex("#FF6262");
                ErrorMessg.IsVisible = true;
                // This offset is the same as the focused position in finEntry_Focused, so an error
                // shows the label raised even when the entry is empty.
                myLabel.TranslationY = -26;
                myLabel.BackgroundColor = labelBackground;
                myLabel.IsEnabled = false;
                myLabel.TextColor = Color.FromHex("#FF6262");
            }
            else
            {
                ErrorMessg.IsVisible = false;
                frame.BorderColor = Color.FromHex("#C6C4CA");
            }
        }

        public static readonly BindableProperty ErrorTextProperty = BindableProperty.Create(nameof(ErrorText), typeof(string), typeof(FinATMPin), "", propertyChanged: OnErrorTextChanged);
        public string ErrorText { get { return (string)GetValue(ErrorTextProperty); } set { SetValue(ErrorTextProperty, value); } }

        static void OnErrorTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((FinATMPin)bindable).OnErrorTextChanged((string)oldValue, (string)newValue);
        }

        private void OnErrorTextChanged(string oldValue, string newValue)
        {
            // Null or empty text hides the message, and any other text shows it even while IsError
            // is false. Whichever of the two properties changed last decides visibility.
            ErrorMessg.Text = newValue;

            if (string.IsNullOrEmpty(newValue))
            {
                ErrorMessg.IsVisible = false;
            }
            else
            {
                ErrorMessg.IsVisible = true;
            }
        }


        private static readonly BindableProperty ReturnTypeProperty =
        BindableProperty.Create(nameof(ReturnType), typeof(ReturnType), typeof(FinATMPin), ReturnType.Done, propertyChanged: Returntypechanged);
        public ReturnType ReturnType
        {
            get
            { return (ReturnType)GetValue(ReturnTypeProperty); }
            set
            { SetValue(ReturnTypeProperty, value); }
        }

        static void Returntypechanged(BindableObject bindable, object oldValue, object newValue)
        {

            ((FinATMPin)bindable).Returntypechanged((ReturnType)oldValue, (ReturnType)newValue);
        }

        private void Returntypechanged(ReturnType oldValue, ReturnType newValue)
        {
            // Sets the keyboard's return key on the entry; the property defaults to Done.
            finEntry.ReturnType = newValue;
        }


        /// <summary>
        /// Cached copy of FrameBackground. Focus overwrites frame.BackgroundColor with white, so
        /// this copy is needed to restore the colour when the entry is left empty.
        /// </summary>
        public Color frameBackground;
        private static readonly BindableProperty FrameBackgroundProperty =
        BindableProperty.Create("LabelBackground", typeof(Color), typeof(FinATMPin), Color.FromHex("#FFFFF"),
            propertyChanged: OnBackgroundChanged);
        public Color FrameBackground
        {
            get { return (Color)GetValue(FrameBackgroundProperty); }
            set { SetValue(FrameBackgroundProperty, value); }
        }

        private static void OnBackgroundChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((FinATMPin)bindable).OnBackgroundChanged((Color)oldValue, (Color)newValue);
        }
        private void OnBackgroundChanged(Color oldValue, Color newValue)
        {
            frameBackground = newValue;
            frame.BackgroundColor = newValue;

        }

        /// <summary>
        /// Cached copy of LabelBackground, reused by the focus, unfocus and error styling.
        /// </summary>
        public Color labelBackground;
        private static readonly BindableProperty LabelBackgroundProperty =
        BindableProperty.Create("LabelBackground", typeof(Color), typeof(FinATMPin), Color.FromHex("#FFFFF"),
            propertyChanged: OnBackgroundChanged1);
        public Color LabelBackground
        {
            get { return (Color)GetValue(LabelBackgroundProperty); }
            set { SetValue(LabelBackgroundProperty, value); }
        }

        private static void OnBackgroundChanged1(BindableObject bindable, object oldValue, object newValue)
        {
            ((FinATMPin)bindable).OnBackgroundChanged1((Color)oldValue, (Color)newValue);
        }
        private void OnBackgroundChanged1(Color oldValue, Color newValue)
        {
            labelBackground = newValue;
            myLabel.BackgroundColor = newValue;
        }

        private void FinCVV_TextChanged(object sender, TextChangedEventArgs e)
        {
            EntryText = finEntry.Text;
        }

        private void finEntry_Focused(object sender, FocusEventArgs e)
        {
            // Moves the label 5 left and 26 up over 200 ms. TranslateTo is not awaited, so the
            // colour changes below apply while the animation is still running.
            myLabel.TranslateTo(-5, -26, 200, Easing.CubicInOut);
            myLabel.BackgroundColor = labelBackground;
            myLabel.TextColor = (Color)Application.Current.Resources["SecondaryColor"];
            frame.BackgroundColor = Color.White;
            frame.BorderColor = Color.FromHex("#a5a5a8");
            // If IsError was true, clearing it runs the false branch of OnIsErrorChanged. That
            // hides the message and replaces the #a5a5a8 border set just above with #C6C4CA. If
            // IsError was already false, no callback runs and #a5a5a8 stays.
            IsError = false;
        }

        private void finEntry_Unfocused(object sender, FocusEventArgs e)
        {
            // With text present, the label stays raised and keeps its focus colours; only an empty
            // entry is reset.
            if (string.IsNullOrEmpty(finEntry.Text))
            {
                myLabel.TranslateTo(0, 0, 200, Easing.CubicInOut);
                myLabel.TextColor = Color.FromHex("#C6C4CA");
                frame.BorderColor = Color.FromHex("#C6C4CA");
                frame.BackgroundColor = frameBackground;
                myLabel.BackgroundColor = labelBackground;

            }
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Tapping the control moves keyboard focus into the entry.
            finEntry.Focus();
        }
    }
}
