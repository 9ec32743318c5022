using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Components
{
    // A payee of a list: initials on a coloured circle (FrameBackgroundColor, a "#RRGGBB" text), name, number, IFSC.
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FinBeneficiary : ContentView
    {
        public FinBeneficiary()
        {
            InitializeComponent();
        }

        static BindableProperty Create(string name, Action<FinBeneficiary, string> changed)
            => BindableProperty.Create(name, typeof(string), typeof(FinBeneficiary), null, propertyChanged: (b, o, n) => changed((FinBeneficiary)b, (string)n));

        public static readonly BindableProperty UsernameProperty = Create(nameof(Username), (f, v) =>
        {
            f.nameLabel.Text = v;
            f.initials.Text = string.Concat((v ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Take(2).Select(w => char.ToUpperInvariant(w[0])));
        });
        public static readonly BindableProperty NumberProperty = Create(nameof(Number), (f, v) => f.numberLabel.Text = v);
        public static readonly BindableProperty IFSCProperty = Create(nameof(IFSC), (f, v) => { f.ifscLabel.Text = v; f.ifscLabel.IsVisible = !string.IsNullOrEmpty(v); });
        public static readonly BindableProperty FrameBackgroundColorProperty = Create(nameof(FrameBackgroundColor),
            (f, v) => f.avatar.BackgroundColor = string.IsNullOrEmpty(v) ? Color.Default : Color.FromHex(v));

        public string Username { get => (string)GetValue(UsernameProperty); set => SetValue(UsernameProperty, value); }
        public string Number { get => (string)GetValue(NumberProperty); set => SetValue(NumberProperty, value); }
        public string IFSC { get => (string)GetValue(IFSCProperty); set => SetValue(IFSCProperty, value); }
        public string FrameBackgroundColor { get => (string)GetValue(FrameBackgroundColorProperty); set => SetValue(FrameBackgroundColorProperty, value); }
    }
}
