using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Components
{
    // A number field: a FinTextField whose entry takes digits.
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FinNumField : FinEntryField
    {
        public FinNumField()
        {
            InitializeComponent();
            Attach(finEntry, myLabel, ErrorMessg, downImage);
            Keyboard = Keyboard.Numeric;
        }
    }
}
