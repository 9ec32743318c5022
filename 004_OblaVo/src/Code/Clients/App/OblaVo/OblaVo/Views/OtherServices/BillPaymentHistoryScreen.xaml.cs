/*
 * Shows a list of bill payment history entries. The constructor builds the XAML layout, then wraps
 * the given list in a BillPaymentHistoryViewModel that becomes the binding context, and the back
 * button pops this page.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ElveTro.Models;
using OblaVo.ViewModels;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace OblaVo.Views.OtherServices
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillPaymentHistoryScreen : ContentPage
    {
        List<PaymentHistory> payHisresponse = null;

        public BillPaymentHistoryScreen(List<PaymentHistory> payHisresponse)
        {
            InitializeComponent();
            // Runs after InitializeComponent so the XAML bindings exist when the binding context
            // is set.
            InitializeScreen(payHisresponse);
        }

        void InitializeScreen(List<PaymentHistory> payHisresponse)
        {
            BindingContext = new BillPaymentHistoryViewModel(payHisresponse);
        }

        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            // Returns to the previous page on the navigation stack.
            await Navigation.PopAsync();
        }
    }
}
