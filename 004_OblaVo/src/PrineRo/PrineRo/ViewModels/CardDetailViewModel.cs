/*
 * Backs a card detail screen. The constructor takes a CardDetailListModel, copies its fields into
 * bindable string properties (formatting three of the limits as rupee currency) and wires six
 * commands. Each command handler passes the stored last-activity time to TSession.sessionTimeOut,
 * resets that time to now, checks the card's status string and pushes a follow-up screen that
 * receives the same model. The ATM PIN handler also calls a mobile validation service and
 * navigates only when an error code of 5052 carries a card account list. A static OTP resend
 * routine posts a request and reports the outcome through popups.
 */
using ElveTro.Models;
using OblaVo.Globals;
using OblaVo.Views.OtherServices.CardController;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Globalization;
using Xamarin.Essentials;
using Acr.UserDialogs;
using PrineRo.Popup;
using Xamarin.Forms;
using OblaVo.ViewModels;
using PrineRo.Models;
using OblaVo.Models;
using PrineRo.Views.OtherServices.CardController;
using OblaVo.Helpers;
using PrineRo.Helpers;

namespace PrineRo.ViewModels
{
    /// <summary>
    /// Every public string property below is filled once by BindCardDetail from the model and
    /// raises change notifications through SetProperty when assigned.
    /// </summary>
    class CardDetailViewModel : BaseViewModel
    {
        
        private string _cardholdername = "";
        public string CardHolderName
        {
            get => _cardholdername;
            set => SetProperty(ref _cardholdername, value);
        }
        private string _accountno = "";
        public string AccountNo
        {
            get => _accountno;
            set => SetProperty(ref _accountno, value);
        }
        private string _cardno = "";
        public string CardNo
        {
            get => _cardno;
            set => SetProperty(ref _cardno, value);

        }
        /// <summary>
        /// BindCardDetail assigns the unchanged CardNo to this property, so it holds the same text
        /// as CardNo.
        /// </summary>
        private string _cardno1 = "";
        public string MaskedCardNo
        {
            get => _cardno1;
            set => SetProperty(ref _cardno1, value);

        }
        private string _ValidFrom = "";
        public string ValidFrom
        {
            get => _ValidFrom;
            set => SetProperty(ref _ValidFrom, value);
        }
        private string _Expirydate = "";
        public string Expirydate
        {
            get => _Expirydate;
            set => SetProperty(ref _Expirydate, value);
        }
        
        private string _cardstatus = "";
        public string CardStatus
        {
            get => _cardstatus;
            set => SetProperty(ref _cardstatus, value);

        }
        private string _atmstatus = "";
        public string ATMtrxStatus
        {
            get => _atmstatus;
            set => SetProperty(ref _atmstatus, value);
        }
        private string _ecomercestatus = "";
        public string EComercetrxStatus
        {
            get => _ecomercestatus;
            set => SetProperty(ref _ecomercestatus, value);
        }
        private string _posstatus = "";
        public string POStrxStatus
        {
            get => _posstatus;
            set => SetProperty(ref _posstatus, value);
        }
        private string _atmlimit = "";
        public string ATMLimit
        {
            get => _atmlimit;
            set => SetProperty(ref _atmlimit, value);
        }
        private string _poslimit = "";
        public string POSLimit
        {
            get => _poslimit;
            set => SetProperty(ref _poslimit, value);
        }
        private string _ecomlimit = "";
        public string ECOMLimit
        {
            get => _ecomlimit;
            set => SetProperty(ref _ecomlimit, value);
        }
        /// <summary>
        /// Unlike the ATM, POS and ECOM limits, this limit is copied as received, without currency
        /// formatting.
        /// </summary>
        private string _contactlesslimit = "";
        public string ContactlessLimit
        {
            get => _contactlesslimit;
            set => SetProperty(ref _contactlesslimit, value);
        }
        private string _contactlessstatus = "";
        public string ContactlesstrxStatus
        {
            get => _contactlessstatus;
            set => SetProperty(ref _contactlessstatus, value);
        }
        /// <summary>
        /// This is the single source for every handler. It is set once in the constructor and
        /// handed as is to each screen that is pushed.
        /// </summary>
        public CardDetailListModel cardresponse;

        public Command ModifyCardTrnxStatus { get; }
        public Command ModifyCardLimit { get; }
        public Command SetATMPIN { get; }
        public Command CardHotMarkingClick { get; }
        public Command ActivateDeactivateButton { get; }
        public Command CardTansactions { get; }

        public CardDetailViewModel(CardDetailListModel detailsListModel)
        {
            
                // The model must be stored before BindCardDetail runs, because that method reads
                // every value from this field.
                cardresponse = detailsListModel;
            BindCardDetail();
            ModifyCardTrnxStatus = new Command(OnClickCardTrnxStatus);
            ModifyCardLimit = new Command(OnClickCardLimit);
            SetATMPIN = new Command(OnClickATMPIN);
            CardHotMarkingClick = new Command(OnClickCardHotmarking);
            ActivateDeactivateButton = new Command(OnClickActivateDeactivate);
            CardTansactions = new Command(OnClickCardTansactionsCommand);

        }

        private async void OnClickCardTansactionsCommand(object obj)
        {
            // The previous timestamp is handed to the session check before it is overwritten.
            // Swapping these two lines would pass the current time instead. Every handler below
            // repeats this pair.
            TSession.sessionTimeOut(FHttpClient.AppState.AppState.setOlderDate);
            FHttpClient.AppState.AppState.setOlderDate = DateTime.Now;
            // Only the account number is passed on, not the whole model.
            await NavigationService.PushAsync(new CardTransactionsScreen(cardresponse.AccountNo));
        }

       

        /// <summary>
        /// Formats a numeric string as Indian-rupee currency. For example, "12345.5" parses with
        /// the invariant culture and is formatted with hi-IN as ₹12,345.50. Text that does not
        /// parse, such as "NA", falls back to "₹NA".
        /// </summary>
        string method(string fare)
        {

            string response = "";
            try
            {
                // The invariant culture is used so that a dot is always read as the decimal
                // separator, whatever the device locale is.
                decimal decVal = decimal.Parse(fare, CultureInfo.InvariantCulture);
                // The "c" format with hi-IN adds the rupee sign, two decimals and Indian digit
                // grouping, so 1234567 becomes ₹12,34,567.00.
                String amt = string.Format(new CultureInfo("hi-IN"), "{0:c}", decVal);
                response = amt;
            }
            catch (Exception ex)
            {
                // On any parse failure, the raw input is shown with a rupee sign prefixed instead
                // of being rejected.
                response = "₹" + fare.ToString();
                ex.ToString();
            }
            return response;
        }

        /// <summary>
        /// This runs synchronously inside the constructor. Any exception while copying fields shows
        /// a generic error popup, and the properties set before the failure keep their new values.
        /// </summary>
        public void BindCardDetail()
        {
            try
            {
                CardHolderName = cardresponse.CardHolderName;
                CardNo = cardresponse.CardNo;
                AccountNo = cardresponse.AccountNo;
                ValidFrom = cardresponse.ValidFrom;
                Expirydate = cardresponse.Expirydate;
                MaskedCardNo = cardresponse.CardNo;
                CardStatus = cardresponse.CardStatus;
                ATMtrxStatus = cardresponse.ATMStatus;
                POStrxStatus = cardresponse.POSStatus;
                EComercetrxStatus = cardresponse.ECOMStatus;
                ContactlesstrxStatus = cardresponse.ContactlessStatus;
                // Only the ATM, POS and ECOM limits go through the currency formatter.
                ATMLimit = method(cardresponse.ATMLimit);
                POSLimit = method(cardresponse.POSLimit);
                ECOMLimit = method(cardresponse.ECOMLimit);
                ContactlessLimit = cardresponse.ContactlessLimit;
            }
            catch (FHttpClient.RestClientException ex)
            {
                // PushAsync is not awaited because this method is not async. The popup is queued
                // and the method returns at once.
                PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(FHttpClient.AppState.AppState.Something_Went_Wrong, 1));
            }
            catch (Exception ex)
            {
                PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(FHttpClient.AppState.AppState.Something_Went_Wrong, 1));
            }

        }

        /// <summary>
        /// This method is static and touches no instance state. It sends a request of type
        /// "LOGINPIN" and shows a loading indicator for the duration of the call.
        /// </summary>
        public static async void OnResendOTPCommand()
        {
            try
            {
                FSwitchOTPGenerationRequest req = new FSwitchOTPGenerationRequest
                {
                    RequestType = "LOGINPIN"
                };

                FHttpClient.RestClient service = new FHttpClient.RestClient();
                // The loading indicator is shown before the call and hidden again in each branch
                // and catch below.
                UserDialogs.Instance.ShowLoading();
                FResponse _FResponse = await service.Invoke<FSwitchOTPGenerationRequest, FResponse>(req, HeaderGlobal.Headers, "N");
                if (_FResponse != null)
                {
                    if (_FResponse.Error != null)
                    {
                        // An error code of 0 is treated as success. The body is then deserialized
                        // as ResponseStatus, and a non-null result shows the success popup.
                        if (_FResponse.Error.Code == 0)
                        {
                            UserDialogs.Instance.HideLoading();
                            var response = JsonConvert.DeserializeObject<ResponseStatus>(_FResponse.Body);
                            if (response != null)
                            {
                                await PopupNavigation.Instance.PushAsync(new SuccessPopup("OTP resend successfully", 0));

                            }
                            else
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(response.Message, 0));
                            }

                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            // A non-zero error code shows the server's own error message.
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(_FResponse.Error.Message, 0));

                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        if (_FResponse.Error.Message == "")
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(FHttpClient.AppState.AppState.Something_Went_Wrong, 0));
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(_FResponse.Error.Message, 0));
                        }
                    }
                }

                else
                {
                    UserDialogs.Instance.HideLoading();
                    if (_FResponse.Error.Message == "")
                    {
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(FHttpClient.AppState.AppState.Something_Went_Wrong, 0));
                    }
                    else
                    {
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(_FResponse.Error.Message, 0));
                    }
                }

            }
            catch (FHttpClient.RestClientException ex)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(FHttpClient.AppState.AppState.Something_Went_Wrong, 0));
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(FHttpClient.AppState.AppState.Something_Went_Wrong, 0));
            }
        }
        /// <summary>
        /// This handler opens the transaction status screen only when the card status equals
        /// "ACTIVE", compared case-insensitively through ToUpper. Any other status shows an alert
        /// instead.
        /// </summary>
        private async void OnClickCardTrnxStatus(object obj)
        {
            TSession.sessionTimeOut(FHttpClient.AppState.AppState.setOlderDate);
            FHttpClient.AppState.AppState.setOlderDate = DateTime.Now;
            if (cardresponse.CardStatus.ToUpper() == "ACTIVE")
            {
                await NavigationService.PushAsync(new CardActiveInactiveScreen(cardresponse));
            }
            else
            {
                await AlertService.ShowErrorAlert("Card is not Active");
            }
        }
        /// <summary>
        /// This handler uses the same ACTIVE gate as the status handler, but opens the limit
        /// screen.
        /// </summary>
        private async void OnClickCardLimit(object obj)
        {
            TSession.sessionTimeOut(FHttpClient.AppState.AppState.setOlderDate);
            FHttpClient.AppState.AppState.setOlderDate = DateTime.Now;
            if (cardresponse.CardStatus.ToUpper() == "ACTIVE")
            {
                // The loading indicator is shown before navigation and is not hidden in this
                // method.
                Acr.UserDialogs.UserDialogs.Instance.ShowLoading();
                await NavigationService.PushAsync(new CardLimitScreen(cardresponse));
            }
            else
            {
                await AlertService.ShowErrorAlert("Card is not Active");
            }
        }
        /// <summary>
        /// This handler runs a mobile validation call for the stored customer number. It opens the
        /// PIN screen only if the call yields at least one card account. The list starts empty, so
        /// the final check fails unless code 5052 fills it.
        /// </summary>
        private async void OnClickATMPIN(object obj)
        {
            TSession.sessionTimeOut(FHttpClient.AppState.AppState.setOlderDate);
            List<CCAccountDetails> cCAccount = new List<CCAccountDetails>();
            FHttpClient.AppState.AppState.setOlderDate = DateTime.Now;
            if (cardresponse.CardStatus.ToUpper() == "ACTIVE")
            {
                try
                {

                    string MOB_NO = await SecureStorage.GetAsync("MobileNumber");

                    string cif = await SecureStorage.GetAsync("CustomerNumber");

                    await HeaderGlobal.LoadHeader();

                    string IMEI_NO = await SecureStorage.GetAsync("IMEI");
                    // The request combines the "MOBVAL" key, the customer number read from
                    // SecureStorage and both flags set to true.
                    var req = new FSwitchMobileValidationRequest
                    {
                        Key = "MOBVAL",
                        CustNo = cif,
                        Iskyc = true,
                        isForgotPassword = true
                    };
                    FHttpClient.RestClient service = new FHttpClient.RestClient();
                    FResponse _FResponse = null;
                    // As in the OTP routine, the loading indicator is hidden again on each path
                    // below.
                    UserDialogs.Instance.ShowLoading();
                    _FResponse = await service.Invoke<FSwitchMobileValidationRequest, FResponse>(req, HeaderGlobal.Headers, "N");
                    if (_FResponse != null)
                    {
                        // The login flag is cleared for any non-null response, before the error
                        // code is inspected.
                        Settings.IsLogin = false;
                        if (_FResponse.Error != null)
                        {
                            // Codes 0, 5051, 5050 and 5053 only hide the loading indicator, so
                            // they end without navigation. Code 5001 shows "Invalid customer", and
                            // any other code shows the server message.
                            if (_FResponse.Error.Code == 0)
                            {
                                var response = JsonConvert.DeserializeObject<ResponseStatus>(_FResponse.Body);
                                if (response != null)
                                {
                                    UserDialogs.Instance.HideLoading();
                                }
                            }
                            else if (_FResponse.Error.Code == 5001)
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup("Invalid customer", 0));

                            }
                            else if (_FResponse.Error.Code == 5051)
                            {
                                UserDialogs.Instance.HideLoading();
                            }
                            else if (_FResponse.Error.Code == 5052)
                            {
                                UserDialogs.Instance.HideLoading();
                                // The error message is split on "~", and its third segment is
                                // parsed as a JSON list of CCAccountDetails. A message with fewer
                                // than three segments raises an IndexOutOfRange exception, which
                                // the generic catch turns into the error popup.
                                cCAccount = JsonConvert.DeserializeObject<List<CCAccountDetails>>(_FResponse.Error.Message.Split(new string[] { "~" }, StringSplitOptions.None)[2]);
                            }
                            else if (_FResponse.Error.Code == 5050)
                            {
                                UserDialogs.Instance.HideLoading();
                            }
                            else if (_FResponse.Error.Code == 5053)
                            {
                                UserDialogs.Instance.HideLoading();

                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(_FResponse.Error.Message, 0));
                            }
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(_FResponse.Error.Message, 0));
                    }

                }
                catch (FHttpClient.RestClientException ex)
                {
                    // Both catch blocks hide the loading indicator and show the generic error. The
                    // list then stays empty, so no navigation follows.
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(FHttpClient.AppState.AppState.Something_Went_Wrong, 0));
                }
                catch (Exception ex)
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(FHttpClient.AppState.AppState.Something_Went_Wrong, 0));
                }
                // This check runs after the try block, so the PIN screen opens only on the 5052
                // path with a non-empty list. The debit card number of the first account is passed
                // along with the model.
                if (cCAccount != null && cCAccount.Count > 0)
                {
                    await NavigationService.PushAsync(new SetGeenPinScreen(cardresponse,cCAccount[0].DebitCardNo));
                }
            }
            else
            {
                await AlertService.ShowErrorAlert("Card is not Active");
                return;
            }
        }
        /// <summary>
        /// Block (hot-marking) navigation has no status check and opens for any card status.
        /// </summary>
        private async void OnClickCardHotmarking(object obj)
        {
            TSession.sessionTimeOut(FHttpClient.AppState.AppState.setOlderDate);
            FHttpClient.AppState.AppState.setOlderDate = DateTime.Now;
            await NavigationService.PushAsync(new CardBlockScreen(cardresponse));
        }
        /// <summary>
        /// This handler accepts both "ACTIVE" and "INACTIVE", compared case-insensitively, so the
        /// status screen can switch between them. Every other status shows the "Card is not Active"
        /// alert.
        /// </summary>
        private  async void OnClickActivateDeactivate(object obj)
        {
            TSession.sessionTimeOut(FHttpClient.AppState.AppState.setOlderDate);
            FHttpClient.AppState.AppState.setOlderDate = DateTime.Now;
            if (cardresponse.CardStatus.ToUpper() == "INACTIVE" || cardresponse.CardStatus.ToUpper() == "ACTIVE")
            {
                await NavigationService.PushAsync(new CardStatusScreen(cardresponse));
            }
            else
            {
                await AlertService.ShowErrorAlert("Card is not Active");
            }
        }

    }
}
