using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Components
{
    // A date field: the picked date shows as dd/MM/yyyy in EntryText and is reported by FinDateSelected.
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FinDateTextField : FinEntryField
    {
        public FinDateTextField()
        {
            InitializeComponent();
            Attach(finEntry, myLabel, ErrorMessg);
        }

        public event EventHandler<DateChangedEventArgs> FinDateSelected;

        public static readonly BindableProperty MaxDateProperty = BindableProperty.Create(nameof(MaxDate), typeof(DateTime), typeof(FinDateTextField), new DateTime(2100, 12, 31),
            propertyChanged: (b, o, n) => ((FinDateTextField)b).datePicker.MaximumDate = (DateTime)n);
        public DateTime MaxDate { get => (DateTime)GetValue(MaxDateProperty); set => SetValue(MaxDateProperty, value); }

        public static readonly BindableProperty MinDateProperty = BindableProperty.Create(nameof(MinDate), typeof(DateTime), typeof(FinDateTextField), new DateTime(1900, 1, 1),
            propertyChanged: (b, o, n) => ((FinDateTextField)b).datePicker.MinimumDate = (DateTime)n);
        public DateTime MinDate { get => (DateTime)GetValue(MinDateProperty); set => SetValue(MinDateProperty, value); }

        public Color LabelDateBackground { get => LabelBackground; set => LabelBackground = value; }

        private void DatePicker_DateSelected(object sender, DateChangedEventArgs e)
        {
            EntryText = e.NewDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            FinDateSelected?.Invoke(this, e);
        }
    }
}
