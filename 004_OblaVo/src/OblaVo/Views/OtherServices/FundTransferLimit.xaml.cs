/*
 * Shows a page of fund transfer limits from a list handed in by the caller. The constructor wraps
 * the list in a view model that becomes the binding context. When the list has exactly one entry,
 * it also copies that entry's used, pending, current and maximum limits into four labels. A null
 * or empty list shows a "No data found" popup, and any exception raised while filling the page
 * shows the app's generic error popup instead.
 */
using ElveTro.Models;
using PrineRo.Popup;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using PrineRo.FHttpClient.AppState;
using Rg.Plugins.Popup.Services;
using PrineRo.Components;
using OblaVo.ViewModels;

namespace OblaVo.Views.OtherServices
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FundTransferLimit : ContentPage
    {
        FundTransferLimitViewModel transferLimitViewModel;
        ProductTypeFundTrfList updatedData;
        public List<ProductTypeFundTrfList> transactionTypeList = new List<ProductTypeFundTrfList>();
        public List<string> bindinglist = new List<string>();
        public FundTransferLimit(List<ProductTypeFundTrfList> dataList)
        {
            InitializeComponent();
            transferLimitViewModel = new FundTransferLimitViewModel(dataList);
            this.BindingContext = transferLimitViewModel;
            try
            {
                if (dataList != null && dataList.Count > 0)
                {
                    // Labels are set here only for a single entry; with two or more entries, this
                    // code leaves them untouched.
                    if(dataList.Count == 1)
                    {
                        usedLimit.Text = dataList[0].UsedTranactionLimit;
                        pendingLimit.Text = dataList[0].PendingTransactionLimit;
                        currentLimit.Text = dataList[0].CurrentTransactionLimit;
                        maximumLimit.Text = dataList[0].MaxTransactionLimit;
                    }

                    // The caller's list object itself is stored, not a copy, so later changes the
                    // caller makes to it are seen through this field.
                    transactionTypeList = dataList;
                }
                else
                { 
                    PopupNavigation.Instance.PushAsync(
                   new ErrorPopup("No data found"),
                                 true);
                }
            }
            catch (Exception)
            {
                PopupNavigation.Instance.PushAsync(
                    new ErrorPopup(AppState.Something_Went_Wrong),
                                  true);
            }
        }

        /// <summary>
        /// Returns to the previous page on the navigation stack.
        /// </summary>
        private void backbutton_Clicked(object sender, EventArgs e)
        {
            this.Navigation.PopAsync();
        }

        protected override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed();
        }

        private void FinCheckbox_CheckChanged(object sender, CheckedChangedEventArgs e)
        {
          
        }
    }
}
