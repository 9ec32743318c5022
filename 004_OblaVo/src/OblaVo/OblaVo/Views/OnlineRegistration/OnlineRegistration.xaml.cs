/*
 * Shows a registration page where the user picks between a debit card option and a branch token
 * option. A ForgetPinViewModel built from the passed card number backs the page. The constructor
 * fills the option list, then creates the view model and sets it as the binding context. The two
 * checkbox handlers forward each new checked state to it.
 */
using System;
using System.Collections.Generic;
using Plugin.Media.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Media;
using ElveTro.Models;
using FinCommon.Components;
using OblaVo.ViewModels;

namespace OblaVo.Views.OnlineRegistration
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OnlineRegistration : ContentPage
    {

        ForgetPinViewModel fpvm;
        List<string> pins = new List<string>();
        string cardno;
        public OnlineRegistration(string cardno)
        {
            InitializeComponent();
            // On Android at SDK level 35 or higher, the page gets 50 units of bottom padding.
            if (Device.RuntimePlatform == "Android" && Convert.ToInt32(Android.OS.Build.VERSION.SdkInt) >= 35)
            {

                this.Padding = new Thickness(0, 0, 0, 50);

            }
            pins.Add("Debit Card");
            pins.Add("Branch Token");
            optionList.ItemsSource = pins;
            this.cardno = cardno;
            // fpvm stays null until this runs, so both checkbox handlers rely on it having run
            // first.
            InitializeScreen(cardno);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
        private void InitializeScreen(string cardno)
        {
            fpvm = new ForgetPinViewModel(cardno);
            BindingContext = fpvm;
        }

        private void Backbutton_Clicked(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }
        protected override bool OnBackButtonPressed()
        {
            // Returning true swallows the hardware back press, so Backbutton_Clicked is the page's
            // way back.
            return true;
        }

        private void tokenbased_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (tokenbased.IsChecked)
            {
                fpvm.Tokenbased_CheckedCommand(true);
            }
            else
            {
                fpvm.Tokenbased_CheckedCommand(false);
            }
        }

        private void debitbased_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (debitbased.IsChecked)
            {
                fpvm.debitbased_CheckedCommand(true);
            }
            else
            {
                fpvm.debitbased_CheckedCommand(false);
            }
        }

        private void accountlist_SelectedIndexchanged(object sender, EventArgs e)
        {

        }
    }
}
