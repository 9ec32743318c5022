/*
 * Runs a two-panel filter popup: the first panel shows on open and a button swaps to the second.
 * Tapping a date entry focuses a date picker, whose chosen date is written back into that entry. A
 * swipe closes the popup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ComplaintFilterByPopup : Rg.Plugins.Popup.Pages.PopupPage
    {
        public View datePicker;
        public ComplaintFilterByPopup()
        {
            InitializeComponent();
            // Subscribing here means every date picked later is copied into date1 without further
            // wiring.
            datepicker.DateSelected += Datepicker_DateSelected;
            firstpage.IsVisible = true;
            secondpage.IsVisible = false;
        }

        void SwipeGestureRecognizer_Swiped(object sender, SwipedEventArgs e)
        {
            //Handle the Gesture here
            Rg.Plugins.Popup.Services.PopupNavigation.PopAsync(true);
        }

        private void TranactionBased_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
        }

        private void ByDate_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
        }

        private void Btn_ButtonClicked(object sender, System.EventArgs e)
        {            
            secondpage.IsVisible = true;
            firstpage.IsVisible = false;
        }

        private void Date1_EntryFieldTap(object sender, System.EventArgs e)
        {
            datepicker.Focus();
        }

        private void Datepicker_DateSelected(object sender, DateChangedEventArgs e)
        {
            // DateTime.ToString() uses the current culture and includes the time part, usually
            // midnight.
            date1.Text = datepicker.Date.ToString();
        }
    }
}
