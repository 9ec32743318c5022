/*
 * Handles the last step of a fund transfer. The user has entered the transfer details, and this
 * code checks the four-character TPIN they type, then sends one of two server requests chosen by
 * the transaction type: a NEFT/RTGS request or a general transfer request. The constructor stores
 * the details and strips special characters from both addresses. It also starts a countdown that
 * keeps the resend-OTP button disabled, and binds the two commands. On success the reference
 * number goes into static fields and the FundTransfer page is pushed. On failure an error popup is
 * shown, the PIN is usually cleared, and the transfer button is enabled again.
 */
using ElveTro.Models;
using PrineRo.Crypto;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using PrineRo.Popup;
using PrineRo.Views.OtherInfo;
using PrineRo.Views.Transfer;
using OblaVo.Globals;
using OblaVo.Views.Transfer;
using Newtonsoft.Json.Linq;
using Rg.Plugins.Popup.Services;
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;
using Acr.UserDialogs;
using Xamarin.Essentials;
namespace OblaVo.ViewModels
{
    /// <summary>
    /// View model bound by the transfer confirmation page. Each bindable property setter goes
    /// through SetProperty, so the page sees changes to the PIN, its error state, the countdown
    /// text and both button states.
    /// </summary>
    class FundTransferViewModel : BaseViewModel
    {
        /// <summary>
        /// Holds the last server reply. The resend handler and the transfer handler both overwrite
        /// it, so it only reflects whichever call ran most recently.
        /// </summary>
        public FResponse fResponse;
        /// <summary>
        /// Filled only by the general (non-NEFT/RTGS) branch, from the "FundTransferDto" object
        /// inside a successful reply body.
        /// </summary>
        public FundTransferDto fundtransferresponse;
        public string BeneficaryName;
        public string FromAccNumber;
        public string BeneficaryAccNo;
        public string Ammount;
        public string Remarks;
        public string Mmidee;
        public string BenIfscCode;
        public string MobileNo;
        public string transactionType;
        public string accNo;
        public string BenName;
        public string BenAccNo;
        public string amt;
        public string Remark;
        /// <summary>
        /// Static marker set to "fundtransfer" just before the general branch sends its request.
        /// Because it is static, it survives after this view model is gone.
        /// </summary>
        public static string flag;
        public NeftRtgsDto neftFTResponse;
        public string _transactionpin;
        /// <summary>
        /// Static acquirer id taken from a successful general-branch reply. Like RRN, it is shared
        /// by every instance.
        /// </summary>
        public static string AquiID;
        /// <summary>
        /// Static reference number passed to the FundTransfer page. In the NEFT/RTGS branch it is
        /// read from the reply message. If that message has no '|', RRN keeps whatever value it
        /// held before.
        /// </summary>
        public static string RRN;
        public string _transactionpinerrortext;
        public bool _transactionpinerror;
        /// <summary>
        /// Payment type code for NEFT/RTGS requests: 2 for NEFT, 1 for RTGS. The general branch
        /// never reads it.
        /// </summary>
        int paymtType = 0;
        /// <summary>
        /// Bound to the transfer button, and runs OnFundTransferClickedAsync.
        /// </summary>
        public Command FundTransfer { get; set; }
        /// <summary>
        /// Bound to the resend-OTP button, and runs OnResentOTPClick.
        /// </summary>
        public Command OTPGeneration { get; set; }
        /// <summary>
        /// The PIN the user types. It is accepted only when it is non-empty, exactly 4 characters
        /// long and has no '.'. It is sent only in hashed form.
        /// </summary>
        public string TransactionPin
        {
            get
            {
                return _transactionpin;
            }
            set
            {
                SetProperty(ref _transactionpin, value);
            }
        }
        /// <summary>
        /// Message shown under the PIN entry when a check fails, either "Please enter TPIN" or
        /// "Please enter valid TPIN".
        /// </summary>
        public string TransactionPinErrorText
        {
            get
            {
                return _transactionpinerrortext;
            }
            set
            {
                SetProperty(ref _transactionpinerrortext, value);
            }
        }
        /// <summary>
        /// Error flag for the PIN entry. The handler sets it true on a failed check. Within the
        /// shown code it is never reset to false after a later valid entry.
        /// </summary>
        public bool TransactionPinError
        {
            get
            {
                return _transactionpinerror;
            }
            set
            {
                SetProperty(ref _transactionpinerror, value);
            }
        }
        /// <summary>
        /// Transfer button state. It is set false while a transfer request is awaited, so a second
        /// tap cannot start a second transfer, and set back true on each exit path after the
        /// request.
        /// </summary>
        public bool _fundTransferbtnenable = true;
        public bool fundTransferBtnEnable
        {
            get
            {
                return _fundTransferbtnenable;
            }
            set
            {
                SetProperty(ref _fundTransferbtnenable, value);
            }
        }


        /// <summary>
        /// Backing field for BtnEnable, the resend-OTP button state. The countdown keeps it false
        /// until the final tick.
        /// </summary>
        private bool _btnenable = true;
        /// <summary>
        /// Countdown label text, for example "Resend OTP in 42 Sec". It is replaced by "Resend OTP"
        /// once the count reaches 0.
        /// </summary>
        public string Seconds
        {
            get
            {
                return _seconds;
            }
            set
            {
                SetProperty(ref _seconds, value);
            }
        }
        public bool BtnEnable
        {
            get
            {
                return _btnenable;
            }
            set
            {
                SetProperty(ref _btnenable, value);
            }
        }
        private string _seconds;
        private string Tpin;
        private string address;
        private string remitteraddress;
        private string redirectedFrom;
        /// <summary>
        /// Takes the transfer details from the previous screen. The type argument picks the
        /// request: "NEFT" and "RTGS" go one way, and any other value uses the general request
        /// carrying MMID and account type. AppState.Current.LoginResponse must already be set,
        /// because it is read here.
        /// </summary>
        public FundTransferViewModel(string BenName, string accNo, string BenAccNo, string amt, string Remark,string mmid,string ifsc,string mobNo,string type, string tpin, string Address, string redirectedFrom)
        {
            BeneficaryName = BenName;
            FromAccNumber = accNo;
            BeneficaryAccNo = BenAccNo;
            Ammount = amt;
            Remarks = Remark;
            Mmidee = mmid;
            BenIfscCode = ifsc;
            MobileNo = mobNo;
            transactionType = type;
            Tpin = tpin;
            this.redirectedFrom = redirectedFrom;


            // An empty or null payee address becomes "", so the request never carries null.
            if (!string.IsNullOrEmpty(Address))
            {
                // Each run of characters outside letters, digits and underscore becomes one space.
                // For example, "12, Main St." becomes "12 Main St ".
                address = Regex.Replace(Address, "[^a-zA-Z0-9_]+", " ");
            }
            else
            { address = ""; }

            // The remitter address comes from the logged-in customer's login response and is
            // cleaned the same way as the payee address.
            if (!string.IsNullOrEmpty(AppState.Current.LoginResponse.CustomerAddress))
            {
                remitteraddress = Regex.Replace(AppState.Current.LoginResponse.CustomerAddress, "[^a-zA-Z0-9_]+", " ");
            }
            else
            { remitteraddress = ""; }
            // Starts the countdown as soon as the screen is built, so resend is blocked at first.
            // The countdown is async void, so the constructor does not wait for it.
            OnTimeEvent();

            FundTransfer = new Command(OnFundTransferClickedAsync);
            OTPGeneration = new Command(OnResentOTPClick);
        }

        /// <summary>
        /// Asks the server for a new OTP. It uses request type "FUNDTRANSFERPIN", with the amount,
        /// source account and beneficiary account in variable1 to variable3. A reply with code 0
        /// shows a success popup and restarts the countdown. Any other code shows the server's
        /// message.
        /// </summary>
        private async void OnResentOTPClick(object obj)
        {
            try
            {
                FSwitchOTPGenerationRequest fSwitchOTPGeneration = new FSwitchOTPGenerationRequest();
                fSwitchOTPGeneration.RequestType = "FUNDTRANSFERPIN";
                fSwitchOTPGeneration.variable1 = Ammount;
                fSwitchOTPGeneration.variable2 = FromAccNumber;
                fSwitchOTPGeneration.variable3 = BeneficaryAccNo;

                RestClient restClient = new RestClient();
                // The loading indicator is shown before the call, and each branch and catch below
                // hides it before showing a popup, so the spinner does not stay over the popup.
                UserDialogs.Instance.ShowLoading();
                fResponse = await restClient.Invoke<FSwitchOTPGenerationRequest, FResponse>(fSwitchOTPGeneration,HeaderGlobal.Headers,"N");
                if (fResponse != null)
                {
                    if (fResponse.Error != null)
                    {
                        // The code treats error code 0 as success. Every other code is a failure
                        // whose message is shown as it stands.
                        if (fResponse.Error.Code == 0)
                        {
                            UserDialogs.Instance.HideLoading();
                        await  PopupNavigation.Instance.PushAsync(new SuccessPopup("OTP resend successfully",0));
                            // Starts a fresh countdown, so the resend button is disabled again
                            // after a successful resend.
                            OnTimeEvent();
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                          await  PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message,0));
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        if (fResponse.Error.Message == "")
                        {
                          await  PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong,0));
                        }
                        else
                        {
                          await  PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message,0));
                        }
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    if (fResponse.Error.Message == "")
                    {
                      await  PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong,0));
                    }
                    else
                    {
                      await  PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message,0));
                    }
                }
            }
            catch (RestClientException restClientException)
            {
                // Both catches show the same generic message. A failing popup push also lands
                // here, not only a failing network call.
                UserDialogs.Instance.HideLoading();
              await  PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong,0));
                restClientException.ToString();
            }
            catch (Exception e)
            {
                UserDialogs.Instance.HideLoading();
              await  PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong,0));
                e.ToString();
            }
        }
        /// <summary>
        /// Counts down once per second, 100 times in all. Tracing it: the first tick shows 99, and
        /// the last, about 100 seconds after the start, shows 0, which switches the text to "Resend
        /// OTP" and enables the button. Every earlier tick sets BtnEnable false.
        /// </summary>
        private async void OnTimeEvent()
        {
            int fulltime = 99;
            
            for (int i = 0; i <= 99; i++)
            {
                await Task.Delay(1000);
                // Post-decrement means currenttime takes the value before the decrement, so it
                // runs 99, 98, …, 0, while fulltime ends at -1.
                int currenttime = fulltime--;
                Seconds = "Resend OTP in " + currenttime.ToString()+" Sec";
                BtnEnable = false;
                if (currenttime == 0)
                {
                    Seconds = "Resend OTP";
                    BtnEnable = true;
                }
            }
        }

        /// <summary>
        /// Checks the session, validates the TPIN, then sends either the NEFT/RTGS request or the
        /// general transfer request. On success it navigates to the FundTransfer page. On failure
        /// it shows a popup and enables the button again.
        /// </summary>
        private async void OnFundTransferClickedAsync(object obj)
        {
            // The session check receives the time of the previous activity, and only afterwards is
            // the timestamp reset to now. Reversing the two lines would always pass a fresh time
            // to the check.
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            // Validation stops before any loading indicator or button change. An invalid PIN
            // therefore leaves the transfer button enabled and sends nothing.
            if (string.IsNullOrEmpty(TransactionPin))
            {
                TransactionPinError = true;
                TransactionPinErrorText = "Please enter TPIN";
                return;
            }
            else if (TransactionPin.Length != 4)
            {
                TransactionPinError = true;
                TransactionPinErrorText = "Please enter valid TPIN";
                return;
            }
            else if (TransactionPin.Contains("."))
            {
                TransactionPinError = true;
                TransactionPinErrorText = "Please enter valid TPIN";
                return;
            }
            else
            {
                AppState.setOlderDate = DateTime.Now;

                // Only the exact strings "NEFT" and "RTGS" take this branch. The comparison is
                // case-sensitive, so "neft" goes to the general branch.
                if (transactionType == "NEFT" || transactionType == "RTGS")
                {
                    if (string.IsNullOrEmpty(TransactionPin))
                    {
                        TransactionPinError = false;
                        TransactionPinError = true;
                        TransactionPinErrorText = "Please enter TPIN";
                        return;
                    }
                    else if (TransactionPin.Length != 4)
                    {
                        TransactionPinError = false;
                        TransactionPinError = true;
                        TransactionPinErrorText = "Please enter valid TPIN";
                        return;
                    }
                    else if (TransactionPin.Contains("."))
                    {
                        TransactionPinError = false;
                        TransactionPinError = true;
                        TransactionPinErrorText = "Please enter valid TPIN";
                        return;
                    }
                    try
                    {
                        // Disabled before the await, so taps during the request are ignored until
                        // a result or exception enables it again.
                        fundTransferBtnEnable = false;
                        if (transactionType == "NEFT")
                        {
                            paymtType = 2;
                        }
                        else if (transactionType == "RTGS")
                        {
                            paymtType = 1;
                        }
                        UserDialogs.Instance.ShowLoading();
                        RestClient client = new RestClient();

                        NeftRtgsTransactionRequest neftRtgs = new NeftRtgsTransactionRequest();
                        neftRtgs.FromAccNo = FromAccNumber;
                        neftRtgs.ToAccNo = BeneficaryAccNo;
                        neftRtgs.ToName = BeneficaryName;
                        neftRtgs.Amount = Convert.ToDouble(Ammount);
                        neftRtgs.Remarks = Remarks;
                        neftRtgs.PaymentType = paymtType;
                        // Only the hash from CryptoHelpers.GeneratePasswordHash is sent, never the
                        // typed PIN. OTP is sent as an empty string.
                        neftRtgs.TPin = CryptoHelpers.GeneratePasswordHash(TransactionPin.ToString());
                        neftRtgs.OTP = "";
                        neftRtgs.CustNo = AppState.Current.LoginResponse.CustomerNumber;
                        neftRtgs.Ifsc = BenIfscCode;
                        neftRtgs.payeeAdd = address;
                        neftRtgs.RemAddress = remitteraddress;


                        // Cleared before the call, so a call that throws leaves no earlier reply,
                        // such as a resend reply, in the field.
                        fResponse = null;
                        fResponse = await client.Invoke<NeftRtgsTransactionRequest, FResponse>(neftRtgs,HeaderGlobal.Headers,"N");
                        if (fResponse != null)
                        {
                            if (fResponse.Error != null)
                            {
                                // An empty or null server message is replaced with the generic
                                // text, so every popup in this branch has something to show.
                                fResponse.Error.Message = ((fResponse.Error.Message == "" || string.IsNullOrEmpty(fResponse.Error.Message))) ? AppState.Something_Went_Wrong : fResponse.Error.Message;
                                if (fResponse.Error.Code == 0)
                                {
                                    fundTransferBtnEnable = true;
                                    // The reference number is the second '|' segment of the
                                    // message. For example, "Success|123456|X" gives RRN "123456".
                                    if (!string.IsNullOrEmpty(fResponse.Error.Message) && fResponse.Error.Message.Contains("|"))
                                    {
                                        RRN = (fResponse.Error.Message.Split('|'))[1];
                                    }
                                    UserDialogs.Instance.HideLoading();
                                    // Passes the details and the RRN to the result page. The
                                    // loading indicator is hidden first, so it does not cover the
                                    // new page.
                                    await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new FundTransfer(FromAccNumber, BeneficaryName, BeneficaryAccNo, Ammount, transactionType, BenIfscCode, Remarks,RRN, redirectedFrom));
                                    return;
                                }
                                else if (fResponse.Error.Code == 2)
                                {
                                    fundTransferBtnEnable = true;
                                    UserDialogs.Instance.HideLoading();
                                    TransactionPin = "";
                                  await  PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message,0));
                                    return;
                                }
                                else
                                {
                                    fundTransferBtnEnable = true;
                                    UserDialogs.Instance.HideLoading();
                                    TransactionPin = "";
                                  await  PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message,0));
                                   return;
                                }
                            }
                            else
                            {
                                // Reached when the reply has no Error object. The PIN is cleared
                                // and a popup is shown.
                                fundTransferBtnEnable = true;
                                TransactionPin = "";
                                UserDialogs.Instance.HideLoading();
                                if (fResponse.Error.Message == "")
                                {
                                  await  PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong,1));
                                    return;
                                }
                                else
                                {
                                   await  PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message,1));
                                    return;
                                }
                            }
                        }
                        else
                        {
                            fundTransferBtnEnable = true;
                            TransactionPin = "";
                            UserDialogs.Instance.HideLoading();
                            if (fResponse.Error.Message == "")
                            {
                               await  PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong,1));
                                return;
                            }
                            else
                            {
                               await  PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message,1));
                                return;
                            }
                        }
                    }
                    catch (RestClientException restClientException)
                    {
                        // Any failure in this branch, including a bad amount string, ends here or
                        // in the next catch with the generic message and a cleared PIN.
                        fundTransferBtnEnable = true;
                        TransactionPin = "";
                        UserDialogs.Instance.HideLoading();
                       await  PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong,1));
                        restClientException.ToString();
                    }
                    catch (Exception e)
                    {
                        fundTransferBtnEnable = true;
                        UserDialogs.Instance.HideLoading();
                        TransactionPin = "";
                       await  PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong,1));
                        e.ToString();
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(TransactionPin))
                    {
                        TransactionPinError = false;
                        TransactionPinError = true;
                        TransactionPinErrorText = "Please enter TPIN";
                        return;
                    }
                    else if (TransactionPin.Length != 4)
                    {
                        TransactionPinError = false;
                        TransactionPinError = true;
                        TransactionPinErrorText = "Please enter valid TPIN";
                        return;
                    }
                    else if (TransactionPin.Contains("."))
                    {
                        TransactionPinError = false;
                        TransactionPinError = true;
                        TransactionPinErrorText = "Please enter valid TPIN";
                        return;
                    }
                    try
                    {
                        fundTransferBtnEnable = false;
                        UserDialogs.Instance.ShowLoading();
                        // Set before the request is sent, so it holds "fundtransfer" even if the
                        // request later fails.
                        flag = "fundtransfer";

                        RestClient client = new RestClient();

                        // The general request sends the transaction type string as given and adds
                        // the account type from the login response and the payee MMID, which the
                        // NEFT/RTGS request does not carry.
                        FSwitchFundTransferRequest fswitchfundtransfer = new FSwitchFundTransferRequest();
                        fswitchfundtransfer.TxnType = transactionType;
                        fswitchfundtransfer.FromAccountNumber = FromAccNumber;
                        fswitchfundtransfer.BeneficiaryAccountNumber = BeneficaryAccNo;
                        fswitchfundtransfer.IfscCode = BenIfscCode;
                        fswitchfundtransfer.AcctType = AppState.Current.LoginResponse.AccountType;
                        fswitchfundtransfer.Amount = Convert.ToDouble(Ammount);
                        // Hashed the same way as in the NEFT/RTGS branch.
                        fswitchfundtransfer.TPin = CryptoHelpers.GeneratePasswordHash(TransactionPin.ToString());
                        fswitchfundtransfer.MMID = Mmidee; // //payeeMmid
                        fswitchfundtransfer.OTP = "";
                        fswitchfundtransfer.Remark = Remarks;

                        fResponse = null;
                        fResponse = await client.Invoke<FSwitchFundTransferRequest, FResponse>(fswitchfundtransfer, HeaderGlobal.Headers, "N");
                        if (fResponse != null)
                        {
                            if (fResponse.Error != null)
                            {
                                // On code 0, the result details are read from the reply body, not
                                // from the message.
                                if (fResponse.Error.Code == 0)
                                {
                                    // The body must be JSON with a "FundTransferDto" key. A body
                                    // without that key fails in the conversion, which falls to the
                                    // general catch and the generic error.
                                    var x = JObject.Parse(fResponse.Body);
                                    fundtransferresponse = (x["FundTransferDto"].ToObject<FundTransferDto>());
                                    if (fundtransferresponse != null)
                                    {
                                        fundTransferBtnEnable = true;
                                        UserDialogs.Instance.HideLoading();
                                        // Both values are stored in static fields before
                                        // navigation. RRN is also passed directly to the
                                        // FundTransfer page.
                                        AquiID = fundtransferresponse.Acquirerid;
                                        RRN = fundtransferresponse.RRN;
                                        await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new FundTransfer(FromAccNumber, BeneficaryName, BeneficaryAccNo, Ammount, transactionType, BenIfscCode, Remarks, RRN, redirectedFrom));
                                        return;
                                    }
                                    else
                                    {
                                        // A success code whose body holds a null DTO is treated as
                                        // a failure. The server message is shown if present,
                                        // otherwise the generic text.
                                        fundTransferBtnEnable = true;
                                        UserDialogs.Instance.HideLoading();
                                        if (fResponse.Error.Message == "")
                                        {
                                            TransactionPin = "";
                                           await  PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong,1));
                                            return;
                                        }
                                        else
                                        {
                                            TransactionPin = "";
                                           await  PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message,1));
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    // Any non-zero code clears the PIN and shows the server
                                    // message, or the generic text when the message is empty.
                                    fundTransferBtnEnable = true;
                                    TransactionPin = "";
                                    UserDialogs.Instance.HideLoading();
                                    if (fResponse.Error.Message == "")
                                    {
                                      await  PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong,1));
                                        return;
                                    }
                                    else
                                    {
                                      await  PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message,1));
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // Reached when the reply has no Error object. The PIN is not
                                // cleared on this path.
                                fundTransferBtnEnable = true;
                                UserDialogs.Instance.HideLoading();
                                if (fResponse.Error.Message == "")
                                {
                                 await   PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong,1));
                                    return;
                                }
                                else
                                {
                                  await  PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message,1));
                                    return;
                                }
                            }

                        }
                        else
                        {
                            fundTransferBtnEnable = true;
                            UserDialogs.Instance.HideLoading();
                            if (fResponse.Error.Message == "")
                            {
                             await   PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong,1));
                            }
                            else
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message,1));
                            }
                        }

                    }
                    catch (RestClientException restClientException)
                    {
                        // A failing request or a JSON parsing error lands here or in the next
                        // catch, with the generic message.
                        fundTransferBtnEnable = true;
                        UserDialogs.Instance.HideLoading();
                       await  PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong,1));
                        restClientException.ToString();
                    }
                    catch (Exception e)
                    {
                        fundTransferBtnEnable = true;
                        UserDialogs.Instance.HideLoading();
                       await  PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong,1));
                        e.ToString();
                    }
                }
                // Reached after either catch in the general branch, or after its null-reply path.
                // All of these have already enabled the button, so this repeats it.
                fundTransferBtnEnable = true;
            }
            // Reached whenever the NEFT/RTGS or general branch exits through a catch, again with
            // the button already enabled.
            fundTransferBtnEnable = true;
        }
    }

}
