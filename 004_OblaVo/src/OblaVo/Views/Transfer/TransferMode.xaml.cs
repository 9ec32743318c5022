/*
 * Lets the user pick a fund-transfer mode from a set of checkable options. An unchecked option is
 * dimmed to 0.45 opacity and a checked one is shown at full opacity, and its caption label follows
 * the same state. Continue acts on the checked option: it pushes a new page, swaps in the IMPS
 * panel that lives on this same page, or opens an account-list popup tagged "NEFT". The IMPS panel
 * is shown by toggling visibility rather than by navigating, so the back button first restores the
 * main panel before it pops the page.
 */
using PrineRo.Views.Transfer;
using PancakeView = Xamarin.Forms.PancakeView;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TransferMode : ContentPage
    {
        public TransferMode()
        {
            InitializeComponent();
            // Sets the starting opacity of the options only; the caption labels keep their XAML
            // values until the first CheckedChanged event fires.
            obrelix.Opacity = 1;
            mobtrans.Opacity = 1;
            accifsc.Opacity = 0.45;
            imps.Opacity = 0.45;
            neft.Opacity = 0.45;
            rtgs.Opacity = 0.45;
        }

        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            // If MainTransMode is hidden, the IMPS panel is showing, so back reverts that swap
            // instead of leaving the page.
            if (MainTransMode.IsVisible)
            {
                await Navigation.PopAsync();
            }
            else
            {
                impstransmode.IsVisible = false;
                MainTransMode.IsVisible = true;
            }
        }

        private void obrelix_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // Each CheckedChanged handler reads the control's own IsChecked and sets the option
            // and its caption to the same opacity.
            if (obrelix.IsChecked)
            {
                obrelix.Opacity = 1;
                rnsbsmalltxt.Opacity = 1;
            }
            else
            {
                obrelix.Opacity = 0.45;
                rnsbsmalltxt.Opacity = 0.45;
            }
        }
        private void imps_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (imps.IsChecked)
            {
                imps.Opacity = 1;
                impssmalltxt.Opacity = 1;
            }
            else
            {
                imps.Opacity = 0.45;
                impssmalltxt.Opacity = 0.45;

            }
        }
        private void neft_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (neft.IsChecked)
            {
                neft.Opacity = 1;
                neftsmalltxt.Opacity = 1;
            }
            else
            {
                neft.Opacity = 0.45;
                neftsmalltxt.Opacity = 0.45;
            }
        }
        private void rtgs_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (rtgs.IsChecked)
            {
                rtgs.Opacity = 1;
                rtgssmalltxt.Opacity = 1;
            }
            else
            {
                rtgs.Opacity = 0.45;
                rtgssmalltxt.Opacity = 0.45;

            }
        }
        private async void Continue_ButtonClicked(object sender, EventArgs e)
        {
            // Options are tested in the order obrelix, imps, neft, and the first checked one
            // decides the action.
            if (obrelix.IsChecked)
            {
                await Navigation.PushAsync(new WithinAccountFundTransferScreen());
            }
            else if (imps.IsChecked)
            {
                // Both flags are set together so only one panel shows; Backbutton_Clicked relies
                // on MainTransMode being false to know the IMPS panel is up.
                impstransmode.IsVisible = true;
                MainTransMode.IsVisible = false;
            }
            else if (neft.IsChecked)
            {
                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.AccountListPopup("NEFT"));
            }
        }

        private void mob_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (mobtrans.IsChecked)
            {
                mobtrans.Opacity = 1;
                mobtranssmall.Opacity = 1;
            }
            else
            {
                mobtrans.Opacity = 0.45;
                mobtranssmall.Opacity = 0.45;
            }
        }

        private void ACusingIfsc_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (accifsc.IsChecked)
            {
                accifsc.Opacity = 1;
                accifscsmall.Opacity = 1;
            }
            else
            {
                accifsc.Opacity = 0.45;
                accifscsmall.Opacity = 0.45;
            }
        }
    }
}
