using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Components
{
    // A text field: a floating label over a framed entry, with an error line.
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FinTextField : FinEntryField
    {
        public FinTextField()
        {
            InitializeComponent();
            Attach(finEntry, myLabel, ErrorMessg, downImage);
        }
    }
}
