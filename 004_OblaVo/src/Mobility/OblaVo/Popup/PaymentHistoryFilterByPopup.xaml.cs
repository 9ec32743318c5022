/*
 * Lets the user choose between two filter panels, a transaction-based stack and a date-based
 * stack, with only one shown at a time; check-change handlers swap which stack is visible, and a
 * swipe closes the popup.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentHistoryFilterByPopup
    {
        public PaymentHistoryFilterByPopup()
        {
            InitializeComponent();
            // Opens on the transaction-based panel, matching the transaction control checked
            // below.
            transbasedstack.IsVisible = true;
            datebasedstack.IsVisible = false;
            tranbasedCheck.IsChecked = true;
        }

        

        private async void SwipeGestureRecognizer_Swiped(object sender, SwipedEventArgs e)
        {
            // Pops the top of the shared popup stack, which is this popup while it is frontmost.
            await Rg.Plugins.Popup.Services.PopupNavigation.PopAsync();
        }

        private void Btn_ButtonClicked(object sender, EventArgs e)
        {
            
        }

        private void Transbased_CheckSwitch(object sender, CheckedChangedEventArgs e)
        {
            
        }

        private void Bydate_CheckSwitch(object sender, CheckedChangedEventArgs e)
        {

        }

        private void TranactionBased_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // Runs on any check change without reading e.Value and leaves exactly one panel
            // visible.
            transbasedstack.IsVisible = true;
            datebasedstack.IsVisible = false;
        }

        private void ByDate_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            datebasedstack.IsVisible = true;
            transbasedstack.IsVisible = false;
        }
    }
}
