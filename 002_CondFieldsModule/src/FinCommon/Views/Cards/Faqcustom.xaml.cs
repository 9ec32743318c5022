using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Components
{
    // A question of the FAQ; a tap on it shows or hides its answer.
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Faqcustom : ContentView
    {
        public Faqcustom()
        {
            InitializeComponent();
        }

        public static readonly BindableProperty FinQuestionTextProperty = BindableProperty.Create(nameof(FinQuestionText), typeof(string), typeof(Faqcustom), null,
            propertyChanged: (b, o, n) => ((Faqcustom)b).question.Text = (string)n);
        public string FinQuestionText { get => (string)GetValue(FinQuestionTextProperty); set => SetValue(FinQuestionTextProperty, value); }

        public static readonly BindableProperty FinAnswerTextProperty = BindableProperty.Create(nameof(FinAnswerText), typeof(string), typeof(Faqcustom), null,
            propertyChanged: (b, o, n) => ((Faqcustom)b).answer.Text = (string)n);
        public string FinAnswerText { get => (string)GetValue(FinAnswerTextProperty); set => SetValue(FinAnswerTextProperty, value); }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            answer.IsVisible = !answer.IsVisible;
        }
    }
}
