/*
 * Builds a bill-payment page whose segmented controls switch between panels: recharge billers,
 * complaints management, payment history and transaction search. The constructor sets the
 * beneficiary list's row template, picks a text direction from the RTL setting, binds a LabelData
 * holding the tab captions, and subscribes to the top segment's change event. Each segment handler
 * first hides every panel in its group and then shows the one matching the selected index,
 * clearing that panel's inputs. The static Flag and BillerList are shared by every instance of the
 * page.
 */
using ElveTro.Models;
using FinCommon;
using FinCommon.Connectivity;
using FinCommon.Locale;
using FinCommon.Logger;
using FinCommon.Networkcheck;
using FinCommon.Service;
using FinCommon.Settings;
using FinCommon.Utilities;
using PrineRo.Components;
using PrineRo.Locale;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Views.OtherServices
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillPaymentScreen : ContentPage
    {

        //  Init Code //
        public static string Flag = "true";

        public BillPaymentScreen()
        {
            // Must run first, because the XAML-declared controls used below, such as
            // beneficiarylist and rechargeBillers, exist only after it.
            InitializeComponent();
            beneficiarylist.ItemTemplate = CreateBeneficiaryTemplate();
            FlowDirection flwdirection=FlowDirection.LeftToRight;
            // The direction defaults to left-to-right and flips only when the app's RTL switch is
            // on; it reaches the XAML through TextDirection.
            if (AppSwitchConfig.Instance.IsRTL)
            {
                flwdirection = FlowDirection.RightToLeft;
            }

            LabelData l = new LabelData
            {
                RechargefirstText = "Lookup",
                RechargeBillerText = "Bill payment history",
                ComplaintManagementText = "Complaints Management",
                TransSearchText = "Transaction Search",
                TrackComplaintsText = "Track Complaints",
                TextDirection = flwdirection

            };
            BindingContext = l;

            rechargeBillers.SelectedChage += RechargeBillers_SelectedChage;
        }

        private static DataTemplate CreateBeneficiaryTemplate()
        {
            // The factory runs once for each row the list realizes, so every row gets its own
            // FinBeneficiary and frame.
            return new DataTemplate(() =>
            {
                FinBeneficiary beneficiary = new FinBeneficiary();
                // Binds by property name, so each list item needs BGColor and BeneficiaryName
                // properties, or the bindings stay unset.
                beneficiary.SetBinding(FinBeneficiary.FrameBackgroundColorProperty, "BGColor");
                beneficiary.SetBinding(FinBeneficiary.UsernameProperty, "BeneficiaryName");

                // The negative top margin of 6 pulls the beneficiary control up inside the rounded
                // frame.
                StackLayout stack = new StackLayout
                {
                    Margin = new Thickness(0, -6, 0, 0)
                };
                stack.Children.Add(beneficiary);

                return new CustomFrame
                {
                    CornerRadius = 12f,
                    HorizontalOptions = LayoutOptions.Start,
                    Content = stack
                };
            });
        }

        //Events  //
        private void RechargeBillers_SelectedChage(object sender, EventArgs e)
        {
            FinSegmentText select = sender as FinSegmentText;
            if (select != null)
            {
                rechargeBillersStack.IsVisible = false;
                paymentHistoryStack.IsVisible = false;
                transactionSearchStack.IsVisible = false;
                trackComplaintsStack.IsVisible = false;
                complaintsManagement.IsVisible = false;
                // Index 0 shows the recharge panel and reloads the beneficiary list each time it
                // is selected.
                if (select.Index == 0)
                {
                    
                    rechargeBillersStack.IsVisible = true;
                    GettingBeneficiaryList();
                }
                else if (select.Index == 2)
                {
                    complaintsManagement.IsVisible = true;
                    // Clears every complaint picker and the complaint text so that a revisit
                    // starts empty.
                    billerCategory.FinPickerCollection.Clear();
                    SerCmpabout.FinPickerCollection.Clear();
                    SerTransbillerrefID.FinPickerCollection.Clear();
                    SerTransrefID.FinPickerCollection.Clear();

                    billerName.FinPickerCollection.Clear();
                    TransCmpabout.Text = "";
                    TransTransrefID.FinPickerCollection.Clear();

                }
            }
        }
        private void PaymentHistory_SelectedChage(object sender, EventArgs e)
        {
            FinSegmentText select = sender as FinSegmentText;
            if (select != null)
            {
                // Every change of the history segment sets the shared Flag back to "true".
                Flag = "true";
                payhistransbased.IsVisible = false;
                payhisbtdate.IsVisible = false;

                // Index 0 searches by transaction reference and index 1 by date range; each one
                // clears its own inputs.
                if (select.Index == 0)
                {
                    payhistransbased.IsVisible = true;
                    Transrefhistory.Text = "";

                }
                else if (select.Index == 1)
                {
                    payhisbtdate.IsVisible = true;
                    fromdate.Text = "";
                    tilldate.Text = "";
                }
            }
        }
        private void TransactionSearch_SelectedChage(object sender, EventArgs e)
        {
            FinSegmentText select = sender as FinSegmentText;
            if (select != null)
            {
                transactionSearchStack.IsVisible = false;
                Transmobilesearch.IsVisible = false;
                Transid.IsVisible = false;
                if (select.Index == 0)
                {
                    transactionSearchStack.IsVisible = true;
                    Transmobilesearch.IsVisible = true;
                    Transid.IsVisible = false;
                    // Keeps the picker in step with the segment, so Transsearch needs at least two
                    // items, or the index lookup throws.
                    Transsearch.SelectedItem = Transsearch.FinPickerCollection[0];
                }
                else if (select.Index == 1)
                {
                    transactionSearchStack.IsVisible = true;
                    Transmobilesearch.IsVisible = false;
                    Transid.IsVisible = true;
                    Transsearch.SelectedItem = Transsearch.FinPickerCollection[1];
                }
            }
        }
        /// <summary>
        /// A static collection lives as long as the app, so billers added here are shared by every
        /// page instance.
        /// </summary>
        public static ObservableCollection<Category> BillerList = new ObservableCollection<Category>();
    }
}
