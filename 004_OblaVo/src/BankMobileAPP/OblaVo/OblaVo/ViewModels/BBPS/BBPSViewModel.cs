/*
 * Runs the bill-payment status and history searches for a partial view model that is shared with
 * other files. Each search sends a request through RestClient.Invoke and checks the FResponse in
 * three steps: a null response or a null Error shows the generic popup, Error.Code 0 means
 * success, and any other code shows the server's own message. On success, the Body JSON is
 * deserialized with Newtonsoft.Json into instance fields (TransactionIdresponse, Mobileresponse,
 * payHisresponse). It is then copied row by row into bound collections, or it is handed to a
 * history page by navigation. The loading dialog is shown just before each call, and the branch
 * that ends the flow hides it, including the Bind methods on success.
 */
using ElveTro.Models;
using ElveTro.Models.BillDesk;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using PrineRo.Popup;
using PrineRo.Views;
using PrineRo.Views.OtherServices;
using OblaVo.Globals;
using OblaVo.Views;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace OblaVo.ViewModels
{
    public partial class BBPSViewModel : BaseViewModel
    {
        static public bool PageBenefFlag = false;
        /// <summary>
        /// These lists are static, so every BBPSViewModel instance shares them, and anything
        /// written through one instance is seen by all the others.
        /// </summary>
        public static List<CustomerParamsDetail> customerParDetails = new List<CustomerParamsDetail>();
        public static List<BillDetail> billDetailss = new List<BillDetail>();
        public static List<CustomerParams> billerField = new List<CustomerParams>();
        public static List<AdditionalInfoBillFetch> addInfo = new List<AdditionalInfoBillFetch>();
        public static List<AuthenticatorsBillFetch> authlist = new List<AuthenticatorsBillFetch>();
        public static List<ElveTro.Models.Category> NewBillerList = new List<ElveTro.Models.Category>();
        public static List<String> Billername = new List<String>();
        public static List<ElveTro.Models.Biller> BillernameNew = new List<ElveTro.Models.Biller>();
        public static List<String> Strbillerlist = new List<string>();

        /// <summary>
        /// Only flag values 1 and 2 do anything. Flag 1 looks up a single transaction ID with no
        /// date range, and flag 2 looks up a mobile number between two dates. Any other flag
        /// returns without a request. Because the method is async void, callers cannot await it, so
        /// results arrive later through Transactiondetaillist_Data.
        /// </summary>
        public async void GetTransactionsList(int flag,string TransactionID,string MobNo,string FrmDate,string ToDate)
        {
            if (flag == 1)
            {

                // StatusBy carries the flag as text ("1"), and StatusParameter carries the
                // transaction ID. Both dates are sent empty.
                var request = new FSwitchGetTransactionStatusRequest {

                    StatusBy = flag.ToString(),
                    FromDate = "",
                    ToDate = "",
                    StatusParameter = TransactionID

                };


                try
                {

                    var restClient = new PrineRo.FHttpClient.RestClient();

                    // Cleared before the call, so if Invoke throws, the field holds null and not
                    // the previous search's response.
                    fresponse = null;
                
                    
                    // From here on, every exit hides this loader. On success,
                    // BindIdTransctionDetails hides it after adding the rows.
                    Acr.UserDialogs.UserDialogs.Instance.ShowLoading();
                    fresponse = await restClient.Invoke<FSwitchGetTransactionStatusRequest, FResponse>(request, HeaderGlobal.Headers, "N");
                   
                    if (fresponse != null)
                    {
                        if (fresponse.Error != null)
                        {
                            if (fresponse.Error.Code == 0)
                            {
                                // The Body is JSON text describing the status result. A body of
                                // "null" deserializes to null and takes the else branch.
                                TransactionIdresponse = JsonConvert.DeserializeObject<SendTransactionStatusDto>(fresponse.Body);
                               
                                if (TransactionIdresponse != null)
                                {
                                    
                                    BindIdTransctionDetails();
                                }
                                else
                                {
                                    // A null result resets the picker through a new
                                    // BillPaymentScreen and empties the three transaction-search
                                    // fields, with no message shown.
                                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                                    var d = new BillPaymentScreen();
                                    d.ClearPicker();
                                    TransID = "";
                                    TranssearchSelected = "";
                                    TransactionSearch = "";
                                }

                            }
                            else
                            {
                                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                                await AlertService.ShowErrorAlert(fresponse.Error.Message);
                            }
                        }
                        else
                        {
                            Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                        }
                    }
                    else
                    {
                        Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                    }
                    
                    
                }
                catch (RestClientException ex1)
                {
                    // For both exception types, the transaction-search fields are cleared and the
                    // generic popup is shown. RestClientException gets no special treatment.
                    TransID = "";
                    TranssearchSelected = "";
                    TransactionSearch = "";
                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                }
                
                catch (Exception ex)
                {
                    TransID = "";
                    TranssearchSelected = "";
                    TransactionSearch = "";
                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                }

            }
            if (flag == 2)
            {



                // Both dates are parsed with the device culture and re-sent as four-digit year,
                // month, day. StatusParameter here holds the mobile number.
                var request = new FSwitchGetTransactionStatusRequest {

                    FromDate = Convert.ToDateTime(FrmDate).ToString("yyyy-MM-dd"),
                    ToDate = Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd"),
                    StatusBy = flag.ToString(),
                    StatusParameter = MobNo

                };


                try
                {
                    var restClient = new PrineRo.FHttpClient.RestClient();

                    fresponse = null;
                
                   Acr.UserDialogs.UserDialogs.Instance.ShowLoading();
                    fresponse = await restClient.Invoke<FSwitchGetTransactionStatusRequest, FResponse>(request, HeaderGlobal.Headers, "N");

                    if (fresponse != null)
                    {
                        if (fresponse.Error != null)
                        {
                            if (fresponse.Error.Code == 0)
                            {
                                Mobileresponse = JsonConvert.DeserializeObject<SendTransactionStatusDto>(fresponse.Body);
                                
                                
                                if (Mobileresponse != null)
                                {
                                    
                                    BindMobileTransctionDetails();
                                }
                                else
                                {
                                    // Unlike flag 1, a null result only hides the loader: the
                                    // input fields are kept and no message appears.
                                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                                }
                            }
                            else
                            {
                                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                                await AlertService.ShowErrorAlert(fresponse.Error.Message);
                            }
                        }
                        else
                        {
                            Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                        }
                    }
                    else
                    {
                        Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                    }

                    

                }
                catch (RestClientException mm)
                {
                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                }
                catch (Exception f)
                {
                    
                    // This catch shows the exception's own message, not the generic popup, and it
                    // hides the loader only after the alert is awaited.
                    await AlertService.ShowErrorAlert(f.Message);
                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                }

            }
        }

        /// <summary>
        /// Appends one TransactionData per entry in TransactionIdresponse.TransactionDetails and
        /// never clears the collection first, so a repeated search adds its rows after the earlier
        /// ones. A null TransactionDetails throws inside the try and ends in the generic popup.
        /// </summary>
        public void BindIdTransctionDetails()
        {
            try
            {
                foreach (var item in TransactionIdresponse.TransactionDetails)
                {
                    
                    Transactiondetaillist_Data.Add(new TransactionData
                    {
                        Date = item.TransactionDate,
                        Amount = item.Amount,
                        TransactionId = item.TransactionRefId,
                        Status = item.Status

                    });
                    


                }
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
            }
            catch (RestClientException ex1)
            {
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                // The method is synchronous, so the popup task is started but not awaited.
                Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
            }
            catch (Exception ex)
            {
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
            }
        }

        /// <summary>
        /// Applies the same mapping as BindIdTransctionDetails, reading from Mobileresponse (the
        /// flag 2 search), and it also appends without clearing.
        /// </summary>
        public void BindMobileTransctionDetails()
        {
            try
            {
                foreach (var item in Mobileresponse.TransactionDetails)
                {
                   
                    Transactiondetaillist_Data.Add(new TransactionData
                    {
                        Date = item.TransactionDate,
                        Amount = item.Amount,
                        TransactionId = item.TransactionRefId,
                        Status = item.Status

                    });
                    
                }

                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                
            }
            catch (RestClientException ex1)
            {
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));

            }
            catch (Exception ex)
            {
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));

            }
        }


        /// <summary>
        /// Searches payment history by the two text fields instead of by dates. The fields are
        /// checked in order and only the first empty one is flagged.
        /// </summary>
        async void OnViewPaymentHisTransClicked(Object obj)
        {

            // The check gets the previous activity time before that time is replaced. Swapping
            // these two lines would always measure against the current moment.
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;

            if(String.IsNullOrEmpty(RefIdHistory))
            {
                // The flag is set to false and then true, so it passes through a change even when
                // it already held true.
                RefIdHistoryError = false;
                RefIdHistoryError = true;
                RefIdHistoryErrorText = "Please Fill the Transaction ID";
            }
            else if (String.IsNullOrEmpty(BillerHistory))
            {
                BillerHistoryError = false;
                BillerHistoryError = true;
                BillerHistoryErrorText = "Please Fill the Biller ID";
            }

            else
            {
                // RefIdHistory goes into AgentId and BillerHistory into CustomerMobileNumber, and
                // both dates are sent empty.
                var request = new FSwitchGetTransactionHistoryRequest
                {
                    AgentId = RefIdHistory,
                    CustomerMobileNumber = BillerHistory,
                    FromDate = "",
                    ToDate = ""
                };


                try
                {

                    var restClient = new PrineRo.FHttpClient.RestClient();

                    fresponse = null;
                    

                    Acr.UserDialogs.UserDialogs.Instance.ShowLoading();
                    fresponse = await restClient.Invoke<FSwitchGetTransactionHistoryRequest, FResponse>(request, HeaderGlobal.Headers, "N");

                    if (fresponse != null)
                    {
                        if (fresponse.Error != null)
                        {
                            if (fresponse.Error.Code == 0)
                            {
                                // The Body must be a JSON array of PaymentHistory. A null or empty
                                // list shows "No Transaction Found" and clears all four history
                                // fields.
                                payHisresponse = JsonConvert.DeserializeObject<List<ElveTro.Models.PaymentHistory>>(fresponse.Body);
                                if (payHisresponse != null && payHisresponse.Count!=0)
                                {
                                    BindTxnBasedHistory();
                                }
                                else
                                {
                                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                                    await AlertService.ShowErrorAlert("No Transaction Found");
                                    RefIdHistory = "";
                                    BillerHistory = "";
                                    FromdateHistory = "";
                                    TilldateHistory = "";
                                }
                            }
                            else
                            {
                                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                                await AlertService.ShowErrorAlert(fresponse.Error.Message);
                            }
                        }
                        else
                        {
                            Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                        }
                    }
                    else
                    {
                        Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                    }

                    

                }
                catch (RestClientException ex1)
                {
                    RefIdHistory = "";
                    BillerHistory = "";
                    FromdateHistory = "";
                    TilldateHistory = "";
                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                }
                
                catch (Exception ex)
                {

                    RefIdHistory = "";
                    BillerHistory = "";
                    FromdateHistory = "";
                    TilldateHistory = "";
                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                }


            }

        }

        /// <summary>
        /// Maps each PaymentHistory into a PaymentHisData row, putting ResponseCode into Status. It
        /// appends to PaymentHistorylist_Data without clearing it, and it hides the loader that the
        /// caller showed.
        /// </summary>
        public void BindTxnBasedHistory()
        {
            try
            {
                foreach (var item in payHisresponse)
                {
                    PaymentHistorylist_Data.Add(new PaymentHisData
                    {

                        PaymentDate = item.PaymentDate,
                        BillerName = item.BillerName,
                        Amount = item.Amount,
                        PaymentMode = item.PaymentMode,
                        Status = item.ResponseCode
                    });


                }

                Acr.UserDialogs.UserDialogs.Instance.HideLoading();


            }
            catch (RestClientException ex1)
            {
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));

            }
            catch (Exception ex)
            {
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));

            }
        }
        /// <summary>
        /// Treats an empty field or the placeholder "DD MM YYYY" as missing. If both dates are
        /// missing, both errors are raised. Otherwise the from date is checked before the till
        /// date, and each failure returns before any request is made.
        /// </summary>
        async void OnViewPaymentHisDateClicked(Object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;

            if ((String.IsNullOrEmpty(FromdateHistory) || FromdateHistory == "DD MM YYYY") && (String.IsNullOrEmpty(TilldateHistory) || TilldateHistory == "DD MM YYYY"))
            {
                FromDateError = false;
                TillDateError = false;
               
                FromDateError = true;
                TillDateError = true;

                return;
            }
            else if (String.IsNullOrEmpty(FromdateHistory) || FromdateHistory == "DD MM YYYY")
            {
                FromDateError = false;

                FromDateError = true;
                return;
            }
            else
            {
                FromDateError = false;
            }

            if (String.IsNullOrEmpty(TilldateHistory) || TilldateHistory == "DD MM YYYY")
            {
                TillDateError = false;

                TillDateError = true;
                return;
            }
            else
            {
                TillDateError = false;
            }


            // With this pattern the entered text is read as day, then month, then year, instead of
            // following the device culture's order.
            var customCulture = new System.Globalization.DateTimeFormatInfo
            {
                ShortDatePattern = "dd/MM/yyyy"
            };

            var frmDate = Convert.ToDateTime(FromdateHistory, customCulture);


            var toDate = Convert.ToDateTime(TilldateHistory, customCulture);

            // The three range checks run in order and stop at the first failure. Dates later than
            // currentDate are rejected, and so is a from date after the to date. Equal from and to
            // dates pass, because only strictly greater is refused.
            if (frmDate > Convert.ToDateTime(currentDate))
            {
                FromDateError = false;

                FromDateHisErrorText = "From Date Should Not Be Greater Than Today";
                FromDateError = true;

                return;
            }
            if (toDate > Convert.ToDateTime(currentDate))
            {
                TillDateError = false;
                TillDateHisErrorText = "To Date Should Not Be Greater Than Today";
                TillDateError = true;

                return;
            }
            if (frmDate > toDate)
            {

                FromDateError = false;
                FromDateError = true;
                FromDateHisErrorText = "From Date Should Not Be Greater Than To Date";
                return;
            }

            // The agent and mobile fields are sent empty. The dates go back out as day/month/year,
            // whereas GetTransactionsList sends year-month-day.
            var request = new FSwitchGetTransactionHistoryRequest
            {
                AgentId = "",
                CustomerMobileNumber = "",
                FromDate = frmDate.ToString("dd/MM/yyyy"),
                ToDate = toDate.ToString("dd/MM/yyyy")
            };



            try
            {

                var restClient = new PrineRo.FHttpClient.RestClient();

                fresponse = null;
                

                Acr.UserDialogs.UserDialogs.Instance.ShowLoading();
                fresponse =await restClient.Invoke<FSwitchGetTransactionHistoryRequest, FResponse>(request, HeaderGlobal.Headers, "N");

                
                if (fresponse != null)
                {
                    if (fresponse.Error != null)
                    {
                        if (fresponse.Error.Code == 0)
                        {
                            payHisresponse = JsonConvert.DeserializeObject<List<ElveTro.Models.PaymentHistory>>(fresponse.Body);
                            if (payHisresponse!=null && payHisresponse.Count>0)
                            {
                                // A non-empty list goes straight to BillPaymentHistoryScreen,
                                // which receives the deserialized list itself.
                                await NavigationService.PushAsync(new OblaVo.Views.OtherServices.BillPaymentHistoryScreen(payHisresponse));
                            }
                            else
                            {
                                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                                // An empty or null list shows the generic popup with argument 0,
                                // where the other branches pass 1, and clears all four search
                                // fields.
                                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0));
                                RefIdHistory = "";
                                BillerHistory = "";
                                FromdateHistory = "";
                                TilldateHistory = "";
                            }


                        }
                        else
                        {
                            Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                            await AlertService.ShowErrorAlert(fresponse.Error.Message);
                        }
                    }
                    else
                    {
                        Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                    }
                }
                else
                {
                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                }

                

            }
            catch (RestClientException ex1)
            {
                RefIdHistory = "";
                BillerHistory = "";
                FromdateHistory = "";
                TilldateHistory = "";
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
            }
            
            catch (Exception ex)
            {
                RefIdHistory = "";
                BillerHistory = "";
                FromdateHistory = "";
                TilldateHistory = "";
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
            }
        }
    }
}
