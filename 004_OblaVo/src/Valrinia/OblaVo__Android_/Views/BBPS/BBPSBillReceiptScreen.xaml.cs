/*
 * Shows a read-only receipt for a paid bill. The constructor taking the bill first runs the
 * parameterless one so the XAML controls exist, then copies each bill field into its matching
 * named control as text, and the back button removes the page from the navigation stack.
 */
using System;
using OblaVo.ViewModels;
using PrineRo.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.BBPS
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BBPSBillReceiptScreen : ContentPage
    {
        public BBPSBillReceiptScreen()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The this() chain runs InitializeComponent before any named control is used; bill must
        /// not be null.
        /// </summary>
        public BBPSBillReceiptScreen(BBPSBillDetails bill) : this()
        {
            // A new view model becomes the binding context, but the values below are set directly
            // rather than bound.
            BindingContext = new BBPSViewModel();
            CustomerName.Text = bill.CustomerName;
            BillNumber.Text = bill.BillNumber;
            BillerName.Text = bill.BillerName;
            BillDate.Text = bill.BillDate;
            BillDueDate.Text = bill.BillDueDate;
            BillAmount.Text = bill.BillAmount;
            ConvFees.Text = bill.ConvFees;
            TotalBillAmount.Text = bill.TotalBillAmount;
            PaymentChannel.Text = bill.PaymentChannel;
            PaymentMode.Text = bill.PaymentMode;
            BillPayDateTime.Text = bill.BillPayDateTime;
            PaymentStatus.Text = bill.PaymentStatus;
            PaymentReferenceId.Text = bill.PaymentRefId;
            TransactionRefId.Text = bill.TransactionRefId;
            CustomerMobileNo.Text = bill.CustomerMobileNo;
        }

        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            // Returns to whichever page pushed this receipt.
            await Navigation.PopAsync();
        }
    }
}
