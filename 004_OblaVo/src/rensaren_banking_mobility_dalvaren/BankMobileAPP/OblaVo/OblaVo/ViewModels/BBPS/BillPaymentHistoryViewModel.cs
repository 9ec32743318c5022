/*
 * Turns a payment-history list passed in by the caller into PaymentHisData rows for a bound
 * ObservableCollection. The constructor stores the list, creates the collection and binds the rows
 * at once, so the rows exist as soon as the object is built. Binding ends by hiding the loading
 * dialog, so a loader left showing before this view model is built is closed here, both on success
 * and on failure.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ElveTro.Models;
using PrineRo.FHttpClient;
using OblaVo.Globals;
using Acr.UserDialogs;
using PrineRo.FHttpClient.AppState;
using PrineRo.Popup;
using Rg.Plugins.Popup.Services;

namespace OblaVo.ViewModels
{
    class BillPaymentHistoryViewModel : BaseViewModel
    {
        public List<PaymentHistory> payHisresponse;
        public ObservableCollection<PaymentHisData> PaymentHistorylist_Data { get; set; }

        public BillPaymentHistoryViewModel(List<PaymentHistory> payHisresponse)
        {
            this.payHisresponse = payHisresponse;
            PaymentHistorylist_Data = new ObservableCollection<PaymentHisData>();
            BindPaymentHistory();
        }

        /// <summary>
        /// A null list makes the foreach throw, and the general catch turns that into the generic
        /// popup, unawaited because the method is synchronous. Calling the method again appends a
        /// second copy of every row.
        /// </summary>
        public void BindPaymentHistory()
        {
            try
            {
                foreach(var item in payHisresponse)
                {
                    PaymentHistorylist_Data.Add(new PaymentHisData
                    {

                        PaymentDate=item.PaymentDate,
                        BillerName = item.BillerName,
                        Amount = item.Amount,
                        PaymentMode = item.PaymentMode,
                        Status = item.ResponseCode 
                    });


                }

                UserDialogs.Instance.HideLoading();
                
                
            }
            catch (RestClientException ex1)
            {
                UserDialogs.Instance.HideLoading();
                PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));

            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));

            }
        }

    }
}
