/*
 * Code-behind for a within-account transfer page. The payee picker area starts dimmed and
 * disabled, and the checkbox handler switches it between that state and fully enabled. Choosing a
 * picker item slides the label upward, Proceed opens a modal popup, and Back pops the page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PrineRo.Popup;

namespace PrineRo.Views.Transfer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WithinAccountFundTransferScreen : ContentPage
    {
        /// <summary>
        /// Set to 1 once the picker reports a selection change.
        /// </summary>
        int flag = 0;
        public WithinAccountFundTransferScreen()
        {
            InitializeComponent();
            pickerstack.Opacity = 0.3;
            registeredpayee.Opacity = 0.3;
            pickerstack.IsEnabled = false;
            
        }
        private async  void Backbutton_Clicked(object sender, EventArgs e)
        {
           
           await Navigation.PopAsync();
        }

        private void Picker_SelectedIndexChanged(object sender, EventArgs e)
        {
            flag = 1;
            // Slides the label to offset (15, -70) over 200 ms without awaiting the animation.
            label.TranslateTo(15, -70, 200, Easing.CubicInOut);
        }

        private void Label_Tapped(object sender, EventArgs e)
        {
            picker.Focus();
        }

        private async void Proceed_ButtonClicked(object sender, EventArgs e)
        {
            // The false argument pushes the popup without a transition animation.
            await Navigation.PushModalAsync(new SetPrimaryAccPopup("Username", "avatar.png", "Proceed", "Review", "","","","","","","", "", "","within"),false);
        }

        private void RegisteredPayeeCheck_Changed(object sender, CheckedChangedEventArgs e)
        {

            // Each branch sets Checked to the opposite of the value just read, then dims or
            // restores the picker area to match.
            if (registeredPayeeCheck.Checked == true)
            {
                registeredPayeeCheck.Checked = false;
                pickerstack.Opacity = 0.45;
                pickerstack.IsEnabled = false;
                label.TranslateTo(20, -43, 200, Easing.CubicInOut);
                registeredpayee.Opacity = 0.45;
            }
            else
            {
                registeredPayeeCheck.Checked = true;
                pickerstack.Opacity = 1;
                registeredpayee.Opacity = 1;
                pickerstack.IsEnabled = true;
            }
        }
    }
}
