using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Components
{
    // Four one-digit boxes: a digit moves on to the next box (several typed at once fill the boxes in turn), a
    // backspace on an empty box goes back, and the fourth digit sets Pin and raises FinTextValueEntered.
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FinMpinEntry : ContentView
    {
        readonly MpinEntry[] boxes;
        readonly BindableProperty[] texts = { MpinTextOneProperty, MpinTextTwoProperty, MpinTextThreeProperty, MpinTextFourProperty };

        public FinMpinEntry()
        {
            InitializeComponent();
            boxes = new[] { mpinOne, mpinTwo, mpinThree, mpinFour };
            for (int i = 1; i < boxes.Length; i++)
            {
                var previous = boxes[i - 1];
                boxes[i].BackspacePressed += (s, e) => { previous.Text = ""; previous.Focus(); };
            }
        }

        public event EventHandler FinTextValueEntered;

        static BindableProperty Create(string name, int box)
            => BindableProperty.Create(name, typeof(string), typeof(FinMpinEntry), "", BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((FinMpinEntry)b).boxes[box].Text = (string)n);

        public static readonly BindableProperty MpinTextOneProperty = Create(nameof(MpinTextOne), 0);
        public static readonly BindableProperty MpinTextTwoProperty = Create(nameof(MpinTextTwo), 1);
        public static readonly BindableProperty MpinTextThreeProperty = Create(nameof(MpinTextThree), 2);
        public static readonly BindableProperty MpinTextFourProperty = Create(nameof(MpinTextFour), 3);
        public string MpinTextOne { get => (string)GetValue(MpinTextOneProperty); set => SetValue(MpinTextOneProperty, value); }
        public string MpinTextTwo { get => (string)GetValue(MpinTextTwoProperty); set => SetValue(MpinTextTwoProperty, value); }
        public string MpinTextThree { get => (string)GetValue(MpinTextThreeProperty); set => SetValue(MpinTextThreeProperty, value); }
        public string MpinTextFour { get => (string)GetValue(MpinTextFourProperty); set => SetValue(MpinTextFourProperty, value); }

        public static readonly BindableProperty PinProperty = BindableProperty.Create(nameof(Pin), typeof(string), typeof(FinMpinEntry), "", BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((FinMpinEntry)b).OnPinChanged((string)n ?? ""));
        public string Pin { get => (string)GetValue(PinProperty); set => SetValue(PinProperty, value); }

        public static readonly BindableProperty FinFocusProperty = BindableProperty.Create(nameof(FinFocus), typeof(bool), typeof(FinMpinEntry), false,
            propertyChanged: (b, o, n) => ((FinMpinEntry)b).OnFinFocusChanged((bool)n));
        public bool FinFocus { get => (bool)GetValue(FinFocusProperty); set => SetValue(FinFocusProperty, value); }

        // The PIN once all four boxes hold a digit, else null (the pages check for null: "Please enter the ... PIN").
        public string GetPin() => Digits().Length == boxes.Length ? Digits() : null;
        string Digits() => MpinTextOne + MpinTextTwo + MpinTextThree + MpinTextFour;

        private void OnPinChanged(string pin)
        {
            if (pin == Digits()) return;
            for (int i = 0; i < boxes.Length; i++) boxes[i].Text = i < pin.Length ? pin[i].ToString() : "";
        }

        private void OnFinFocusChanged(bool focus)
        {
            if (!focus) { foreach (var b in boxes) b.Unfocus(); return; }
            foreach (var b in boxes) if (string.IsNullOrEmpty(b.Text)) { b.Focus(); return; }
        }

        private void Mpin_TextChanged(object sender, TextChangedEventArgs e)
        {
            int i = Array.IndexOf(boxes, sender);
            var text = e.NewTextValue ?? "";
            if (text.Length > 1)
            {
                boxes[i].Text = text.Substring(0, 1);
                if (i < boxes.Length - 1) boxes[i + 1].Text = text.Substring(1);
                return;
            }
            SetValue(texts[i], text);
            Pin = Digits();
            if (text.Length == 0) return;
            if (i < boxes.Length - 1) boxes[i + 1].Focus();
            else if (Digits().Length == boxes.Length) { boxes[i].Unfocus(); FinTextValueEntered?.Invoke(this, EventArgs.Empty); }
        }
    }
}
