using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Components
{
    // The card of the success and error popups: header, image, message and a button that raises ButtonClicked.
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FinSucessCard : ContentView
    {
        public FinSucessCard()
        {
            InitializeComponent();
            finButton.BackgroundColor = FinResources.Color("PrimaryColor", Color.FromHex("#24690C"));
        }

        public event EventHandler ButtonClicked;

        public static readonly BindableProperty HeaderTextProperty = BindableProperty.Create(nameof(HeaderText), typeof(string), typeof(FinSucessCard), null,
            propertyChanged: (b, o, n) => ((FinSucessCard)b).header.Text = (string)n);
        public string HeaderText { get => (string)GetValue(HeaderTextProperty); set => SetValue(HeaderTextProperty, value); }

        public static readonly BindableProperty MessageTextProperty = BindableProperty.Create(nameof(MessageText), typeof(string), typeof(FinSucessCard), null,
            propertyChanged: (b, o, n) => ((FinSucessCard)b).message.Text = (string)n);
        public string MessageText { get => (string)GetValue(MessageTextProperty); set => SetValue(MessageTextProperty, value); }

        public static readonly BindableProperty FinBtnTextProperty = BindableProperty.Create(nameof(FinBtnText), typeof(string), typeof(FinSucessCard), null,
            propertyChanged: (b, o, n) => ((FinSucessCard)b).finButton.Text = (string)n);
        public string FinBtnText { get => (string)GetValue(FinBtnTextProperty); set => SetValue(FinBtnTextProperty, value); }

        public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(FinSucessCard), null,
            propertyChanged: (b, o, n) => ((FinSucessCard)b).image.Source = (ImageSource)n);
        public ImageSource ImageSource { get => (ImageSource)GetValue(ImageSourceProperty); set => SetValue(ImageSourceProperty, value); }

        private void FinButton_Clicked(object sender, EventArgs e)
        {
            ButtonClicked?.Invoke(this, e);
        }
    }
}
