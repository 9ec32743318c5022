/*
 * Runs the offline bill-payment flow of the BBPS screens. OfflineClicked checks the mobile number
 * and one to five customer-parameter fields, joins the fields with pipes and opens
 * BBPSOfilnePaymentScreen. On that screen, BbpsOffilnePayClicked validates the amount, account and
 * TPIN, then makes two chained server calls. The first is a fund transfer from the chosen account
 * to an account read from secure storage. The second is an IMPS bill-payment call that reuses the
 * RRN returned by the first. On success it hands off to OfflineBillerPayment, which sends the bill
 * payment request and opens the receipt screen with the returned values. The steps share state
 * through view-model fields such as fresponse, PaymentRefId, CustMonNoforSMS and billvalues, and
 * through static fields on the screens.
 */
using System;
using PrineRo.Helpers;
using ElveTro.Models;
using Xamarin.Forms;
using System.Runtime.CompilerServices;
using PrineRo.FHttpClient.AppState;
using Xamarin.Essentials;
using PrineRo.Crypto;
using PrineRo.FHttpClient;
using Acr.UserDialogs;
using OblaVo.Globals;
using Newtonsoft.Json;
using PrineRo.Popup;
using Rg.Plugins.Popup.Services;
using OblaVo.Views.BBPS;
using Text = System.Text;
using PrineRo.Models;

namespace OblaVo.ViewModels
{
    public partial class BBPSViewModel : BaseViewModel
    {
        /// <summary>
        /// Validates the pay form, then runs the fund-transfer call and the IMPS bill-payment call
        /// in order, ending in OfflineBillerPayment. Each check sets its own error flag and text,
        /// then returns at the first failure, so only one message appears per tap. The method is
        /// async void, so callers cannot await it. Failures are reported only through the popups
        /// and alerts below.
        /// </summary>
        private async void BbpsOffilnePayClicked(object obj)
        {
            // The session check receives the previous activity time, and only afterwards is that
            // time replaced with now. Swapping the two lines would always pass the current time to
            // the check.
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            // IsNullOrWhiteSpace already covers null and empty input, so a blank or spaces-only
            // amount such as "   " stops here with "Please Enter Amount".
            if (string.IsNullOrEmpty(OfflineBillAmount) || string.IsNullOrWhiteSpace(OfflineBillAmount))
            {
                OfflineBillAmountError = true;
                OfflineBillAmountErrorText = "Please Enter Amount";
                return;
            }
            // Any embedded space fails, for example "1 00", even though the value contains digits.
            if (OfflineBillAmount.Contains(" "))
            {
                OfflineBillAmountError = true;
                OfflineBillAmountErrorText = "Invalid Characters!!!";
                return;
            }
            else
                if (!System.Text.RegularExpressions.Regex.IsMatch(OfflineBillAmount, "\\d"))
            {
                OfflineBillAmountError = true;
                OfflineBillAmountErrorText = "Invalid Characters!!!";
                return;
            }
            // The debit account must have been picked before the TPIN is looked at.
            if (string.IsNullOrEmpty(SelectedAccountNumber))
            {
                OfflineAccounterror = true;
                OfflineAccounEerrorText = "Select Account Number";
                return;
            }
            // A missing TPIN is reported before its length, so an empty entry shows "Please Enter
            // TPIN" rather than "Enter Valid TPIN".
            if (string.IsNullOrEmpty(OfflineTpinEntry) || string.IsNullOrWhiteSpace(OfflineTpinEntry))
            {
                OfflineTpinEntryError = true;
                OfflineTpinEntryErrorText = "Please Enter TPIN";
                return;
            }
            // Three characters or fewer, such as "123", are rejected. Longer values go on to the
            // digit check.
            if (OfflineTpinEntry.Length < 4)
            {
                OfflineTpinEntryError = true;
                OfflineTpinEntryErrorText = "Enter Valid TPIN";
                return;
            }
            else if (!System.Text.RegularExpressions.Regex.IsMatch(OfflineTpinEntry, "\\d"))
            {
                OfflineBillAmountError = true;
                OfflineBillAmountErrorText = "Invalid Characters!!!";
                return;
            }
            try
            {
                // The reference is the literal prefix plus a timestamp down to hundredths of a
                // second. For example, 5 March at 14:07:09.42 gives "KJSBBBPS030514070942". Two
                // taps within the same hundredth would produce the same reference.
                PaymentRefIdnew = "KJSBBBPS" + DateTime.Now.ToString("MMddHHmmssff");
                // The remark is five slash-separated parts: the literal BBPS, the payment channel,
                // the new reference, the biller name stored on BbpsDetailsScreen and the debit
                // account.
                string remark = "BBPS" + "/" + AppState.PaymentChannel + "/" + PaymentRefIdnew + "/" + BbpsDetailsScreen.billername + "/" + SelectedAccountNumber;
                // The MMID string comes from ShowMMIDOnClick. It is sent as is in the transfer
                // request and also used for its last three characters.
                string mmid = ShowMMIDOnClick();
                // Substring(Length - 3) needs the MMID to be at least three characters long. For
                // example, TPIN "1234" and an MMID ending in "789" give "1234789".
                string MMIDwithTPIN = OfflineTpinEntry + mmid.Substring(mmid.Length - 3);
                // Start of payment api
                try
                {
                    // First call: an INTRA savings transfer of the entered amount from the
                    // selected account to the account and IFSC held in secure storage. Only a hash
                    // of the TPIN is sent, and the OTP is empty.
                    FSwitchFundTransferRequest fSwitchBalanceTransferRequest = new FSwitchFundTransferRequest
                    {
                        TxnType = "INTRA",
                        FromAccountNumber = SelectedAccountNumber,
                        BeneficiaryAccountNumber = await SecureStorage.GetAsync("BBPSGLACCNUM"),
                        IfscCode = await SecureStorage.GetAsync("BBPSGLIFSC"),
                        AcctType = "SAVINGS",
                        Amount = Convert.ToDouble(OfflineBillAmount),
                        TPin = CryptoHelpers.GeneratePasswordHash(OfflineTpinEntry.ToString()),
                        MMID = mmid,
                        OTP = "",
                        Remark = remark
                    };

                    // One client instance is reused for the second call further down.
                    RestClient restClientserviceclient = new RestClient();
                    // fresponse is a shared field. Clearing it first means that if Invoke throws,
                    // the field does not still hold an earlier response.
                    fresponse = null;


                    // The loading dialog stays up across both calls. Each failure branch below
                    // hides it. On full success it is hidden later, inside OfflineBillerPayment.
                    UserDialogs.Instance.ShowLoading("Processing .. ");

                    // The same HeaderGlobal.Headers and "N" argument are passed to every Invoke in
                    // this document.
                    fresponse = await restClientserviceclient.Invoke<FSwitchFundTransferRequest, FResponse>(fSwitchBalanceTransferRequest,
                        HeaderGlobal.Headers, "N");
                    // Success needs three things in turn: a response, a non-null Error object and
                    // Error.Code equal to 0. Each missing level has its own else branch further
                    // down.
                    if (fresponse != null)
                    {
                        if (fresponse.Error != null)
                        {
                            if (fresponse.Error.Code == 0)
                            {
                                // The body is a JSON string that is turned into the transfer
                                // result. Its RRN feeds the second call.
                                fundtransferdtoresponse = JsonConvert.DeserializeObject<FundTransferDto>(fresponse.Body);

                                if (fundtransferdtoresponse != null)
                                {
                                    // Clears the static biller name held on BillerNameScreen once
                                    // the transfer has succeeded. The failure branches of this
                                    // first call clear it too.
                                    BillerNameScreen.BillerNamevalue= null;
                                    string RrnNumber = fundtransferdtoresponse.RRN;
                                    // The value is the literal prefix, the RRN and the debit
                                    // account run together. For example, RRN "123456789012" with
                                    // account "0011" gives "KJSBBBPS1234567890120011".
                                    detailsforreversal = "KJSBBBPS" + RrnNumber + SelectedAccountNumber;
                                    string remark1 = "BBPS" + "/" + AppState.PaymentChannel + "/" + detailsforreversal + "/" + BbpsDetailsScreen.billername;
                                    // The narration is cut to its first 100 characters. A
                                    // 130-character remark keeps characters 0 to 99 and loses the
                                    // end of the biller name.
                                    if (remark1.Length > 100)
                                    {
                                        remark1 = remark1.Substring(0, 100);

                                    }
                                    // Stored in a field using the same MMddHHmmssff timestamp
                                    // format as the payment reference.
                                    RRNtopost = DateTime.Now.ToString("MMddHHmmssff");
                                    try
                                    {
                                        // Second call: an IMPS bill-payment voucher between branch
                                        // codes and account ids read from secure storage. The
                                        // amount is sent as the raw entered string, and the RRN
                                        // comes from the transfer response.
                                        FSwitchImpsBillPaymentRequest impsBillPaymentRequest = new FSwitchImpsBillPaymentRequest
                                        {

                                            FromLbrCode = await SecureStorage.GetAsync("BBPSFROMLBR"),
                                            ToLbrCode = await SecureStorage.GetAsync("BBPSTOLBR"),
                                            FromPrdAcctId = await SecureStorage.GetAsync("BBPSFROMACC"),
                                            ToPrdAcctId = await SecureStorage.GetAsync("BBPSTOACCNUM"),
                                            VcrAmt = OfflineBillAmount,
                                            Narration = remark1,
                                            RRN = RrnNumber

                                        };

                                        // Cleared again so that a failure in this second call
                                        // cannot leave the transfer response in fresponse.
                                        fresponse = null;
                                        fresponse = await restClientserviceclient.Invoke<FSwitchImpsBillPaymentRequest, FResponse>
                                            (impsBillPaymentRequest, HeaderGlobal.Headers, "N");
                                        if (fresponse != null)
                                        {
                                            if (fresponse.Error != null)
                                            {
                                                if (fresponse.Error.Code == 0)
                                                {
                                                    // On success, PaymentRefId is taken from the IMPS
                                                    // response, and OfflineBillerPayment uses it as its
                                                    // ReferenceId.
                                                    ImpsBillPaymentDtoresponse = JsonConvert.DeserializeObject<ImpsBillPaymentDto>(fresponse.Body);
                                                    if (ImpsBillPaymentDtoresponse != null)
                                                    {
                                                        PaymentRefId = ImpsBillPaymentDtoresponse.PaymentRefId;
                                                        // OfflineBillerPayment is async void and is not
                                                        // awaited. This method returns while the third call
                                                        // is still running, and the loading dialog is left
                                                        // for that method to hide.
                                                        OfflineBillerPayment();
                                                    }

                                                }
                                                else
                                                {
                                                    // A non-zero code from the IMPS call shows the
                                                    // server's message in an error popup. The transfer
                                                    // made by the first call is not undone here.
                                                    UserDialogs.Instance.HideLoading();
                                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(fresponse.Error.Message, 0), true);
                                                }
                                            }
                                            else
                                            {
                                                // The IMPS call returned a response without an Error
                                                // object.
                                                UserDialogs.Instance.HideLoading();
                                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                            }
                                        }
                                        else
                                        {
                                            // The IMPS call returned no response at all.
                                            UserDialogs.Instance.HideLoading();
                                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                        }

                                    }
                                    catch (RestClientException ex)
                                    {
                                        // Catches failures of the second call only, including
                                        // secure-storage reads and Invoke. Both catches hide the
                                        // loader and show the same generic popup.
                                        UserDialogs.Instance.HideLoading();
                                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                    }
                                    catch (Exception ex)
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                    }
                                }
                                else
                                {
                                    // Reached when the transfer reported code 0 but its body did
                                    // not deserialize to an object. The server message is used if
                                    // present, otherwise the generic text.
                                    if (string.IsNullOrEmpty(fresponse.Error.Message))
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                                    }
                                    else
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        await AlertService.ShowErrorAlert(fresponse.Error.Message);
                                    }
                                }
                            }
                            else
                            {
                                // The transfer returned a non-zero code. The server's message goes
                                // to an alert, or the generic popup is shown if the message is
                                // empty.
                                if (string.IsNullOrEmpty(fresponse.Error.Message))
                                {
                                    BillerNameScreen.BillerNamevalue = null;

                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                                }
                                else
                                {
                                    BillerNameScreen.BillerNamevalue = null;
                                    UserDialogs.Instance.HideLoading();
                                    await AlertService.ShowErrorAlert(fresponse.Error.Message);
                                }
                            }
                        }
                        else
                        {
                            // The transfer response had no Error object.
                            BillerNameScreen.BillerNamevalue = null;
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                        }
                    }
                    else
                    {
                        // The transfer call returned no response.
                        BillerNameScreen.BillerNamevalue = null;
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                }
                catch (RestClientException ex)
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                }

            }

            catch (Exception ex)
            {
                // The outer handler shows the generic popup for anything not caught above,
                // including the amount conversion and the MMID substring.
                ex.ToString();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
            }
        }

        /// <summary>
        /// Third call: sends the bill payment to the biller, using the reference and amount from
        /// BbpsOffilnePayClicked. On success it copies the result into billvalues and opens the
        /// receipt screen. The method is called without await, so it reports every outcome itself.
        /// Every branch hides the loading dialog that BbpsOffilnePayClicked left open.
        /// </summary>
        private async void OfflineBillerPayment()
        {
            // The payment info value is the MMID and the mobile number from the request headers,
            // joined by a pipe.
            string MobileNo = ShowMMIDOnClick() + "|" + HeaderGlobal.Headers.MobileNo;
            try
            {
                // The convenience fee is fixed at "0". CustomerParameters comes from the static
                // field on BBPSOfilnePaymentScreen. CustomerMobileNumber is the number
                // OfflineClicked stored before opening that screen.
                FSwitchSendBillPaymentRequestOfflineCBSRequest fUSendBillPaymentRequestOfflineCBSRequest = new FSwitchSendBillPaymentRequestOfflineCBSRequest()
                {
                    ReferenceId = PaymentRefId,
                    ConvFees = "0",
                    PaymentChannel = AppState.PaymentChannel,
                    AgentId = AppState.AgentId,
                    BillerId = BbpsDetailsScreen.billerid,
                    PaymentInfoValue = MobileNo,
                    PaymentMode = AppState.paymentMode,
                    CustomerParameters = BBPSOfilnePaymentScreen.CustumParam,
                    Amount = OfflineBillAmount,
                    CustomerMobileNumber = CustMonNoforSMS
                   
                };
                // A new client is created here, because the one in BbpsOffilnePayClicked is local
                // to that method.
                RestClient restClientserviceclient = new RestClient();

                // Cleared before the call so that a throw cannot leave the IMPS response in the
                // shared field.
                fresponse = null;
                fresponse = await restClientserviceclient.Invoke<FSwitchSendBillPaymentRequestOfflineCBSRequest, FResponse>(fUSendBillPaymentRequestOfflineCBSRequest,
                    HeaderGlobal.Headers, "N");
                if (fresponse != null)
                {
                    if (fresponse.Error != null)
                    {
                        if (fresponse.Error.Code == 0)
                        {
                            // The body is deserialized into the offline CBS response type. A null
                            // result falls through to the message checks below.
                            sendBillPaymentRequestOfflineCBSResponse = JsonConvert.DeserializeObject<BBPSSendBillPaymentRequestOfflineCBSResponse>(fresponse.Body);
                            if (sendBillPaymentRequestOfflineCBSResponse != null)
                            {
                            
                                // The loader is hidden before the copy and navigation, so the
                                // receipt opens without the dialog on top.
                                UserDialogs.Instance.HideLoading();
                                
                                // Each receipt field is copied one-to-one from the response into
                                // the shared billvalues object. Only that object is passed to the
                                // receipt screen.
                                billvalues.TransactionRefId = sendBillPaymentRequestOfflineCBSResponse.TransactionRefId;
                                billvalues.PaymentRefId = sendBillPaymentRequestOfflineCBSResponse.PaymentRefId;
                                billvalues.TransactionId = sendBillPaymentRequestOfflineCBSResponse.TransactionId;
                                billvalues.CustomerName = sendBillPaymentRequestOfflineCBSResponse.CustomerName;
                                billvalues.CustomerMobileNo = sendBillPaymentRequestOfflineCBSResponse.CustomerMobileNo;
                                billvalues.ConsumerNumber = sendBillPaymentRequestOfflineCBSResponse.ConsumerNumber;
                                billvalues.AgentId = sendBillPaymentRequestOfflineCBSResponse.AgentId;
                                billvalues.BillerCategory = sendBillPaymentRequestOfflineCBSResponse.BillerCategory;
                                billvalues.BillerId = sendBillPaymentRequestOfflineCBSResponse.BillerId;
                                billvalues.BillerName = sendBillPaymentRequestOfflineCBSResponse.BillerName;
                                billvalues.BillNumber = sendBillPaymentRequestOfflineCBSResponse.BillNumber;
                                billvalues.BillPeriod = sendBillPaymentRequestOfflineCBSResponse.BillPeriod;
                                billvalues.BillDate = sendBillPaymentRequestOfflineCBSResponse.BillDate;
                                billvalues.BillDueDate = sendBillPaymentRequestOfflineCBSResponse.BillDueDate;
                                billvalues.BillAmount = sendBillPaymentRequestOfflineCBSResponse.BillAmount;
                                billvalues.PaymentChannel = sendBillPaymentRequestOfflineCBSResponse.PaymentChannel;
                                billvalues.PaymentMode = sendBillPaymentRequestOfflineCBSResponse.PaymentMode;
                                billvalues.PaymentStatus = sendBillPaymentRequestOfflineCBSResponse.PaymentStatus;
                                billvalues.ConvFees = sendBillPaymentRequestOfflineCBSResponse.ConvFees;
                                billvalues.TotalBillAmount = sendBillPaymentRequestOfflineCBSResponse.TotalBillAmount;
                                billvalues.BillPayDateTime = sendBillPaymentRequestOfflineCBSResponse.BillPayDateTime;

                                // The receipt screen is pushed through NavigationService with the
                                // filled billvalues.
                                await NavigationService.PushAsync(new BBPSBillReceiptScreen(billvalues));
                            }
                            else
                            {

                                // Code 0 but the body did not deserialize. The server message is
                                // shown if non-empty, otherwise the generic popup.
                                if (string.IsNullOrEmpty(fresponse.Error.Message))
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await AlertService.ShowErrorAlert(fresponse.Error.Message);
                                }
                            }
                        }
                        else
                        {
                            // A non-zero code from the bill payment call, reported the same way as
                            // in BbpsOffilnePayClicked.
                            if (string.IsNullOrEmpty(fresponse.Error.Message))
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await AlertService.ShowErrorAlert(fresponse.Error.Message);
                            }
                        }

                    }
                    else
                    {
                        // The response had no Error object.
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                }
                else
                {
                    // No response was returned.
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                }
            }
            catch (RestClientException ex)
            {
                // Both catches hide the loader and show the same generic popup, so a throw inside
                // this method does not leave the dialog showing.
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
            }
        }

        /// <summary>
        /// Validates the mobile number and the customer-parameter fields required by the selected
        /// biller. It builds the pipe-joined parameter string and opens the offline payment screen.
        /// BbpsDetailsScreen supplies the field count, the minimum lengths, the biller name and the
        /// biller id.
        /// </summary>
        private async void OfflineClicked(object obj)
        {
            // The same session check and timestamp update as in BbpsOffilnePayClicked, in the same
            // order.
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            // Marks the payee type as direct before any validation, so it is set even when a check
            // returns early.
            addPayeeType = BilPaymentType.Direct.ToString();
            // Stays false unless a case below completes its checks. A field count outside 1 to 5
            // matches no case, so nothing opens.
            bool valid = false;
            // An empty mobile number sets only the flag. No error text is assigned here.
            if (string.IsNullOrEmpty(MobileNumber))
            { MobileError = true;
                return;
            }
            // The check tests length, not content. Any ten characters, such as "98765ABCDE", pass.
            if (MobileNumber.Length != 10)
            {
                MobileError = true;
                return;
            }
            // Each case checks fields 1 to count in order. A field is rejected when empty, then
            // when shorter than its minimum length. The first failure sets that field's flag and
            // text and returns.
            switch (BbpsDetailsScreen.count)
            {
                // One field: Text1 alone becomes the parameter string.
                case 1:
                    {
                        if (string.IsNullOrEmpty(Text1))
                        {
                            Text1Error = true;
                            Text1ErrorText = "Please enter value";
                            valid = false;

                            return;
                        }
                        else
                            if (Text1.Length < (BbpsDetailsScreen.minlength1))
                        {
                            // Rejected when shorter than the minimum. For example, minlength1 of 6
                            // with Text1 "12345" shows "Please check your value".
                            Text1Error = true;
                            Text1ErrorText = "Please check your value";
                            valid = false;
                            return;
                        }
                        // With one field there is no separator. For example, "12345" stays
                        // "12345".
                        customerparameters = Text1;
                        valid = true;
                        break;
                    }
                // Two fields, checked in order Text1, then Text2.
                case 2:
                    {
                        if (string.IsNullOrEmpty(Text1))
                        {
                            Text1Error = true;
                            Text1ErrorText = "Please enter value";
                            valid = false;

                            return;
                        }
                        else
                            if (Text1.Length < (BbpsDetailsScreen.minlength1))
                        {
                            Text1Error = true;
                            Text1ErrorText = "Please check your value";
                            valid = false;
                            return;
                        }
                        else
                            if (string.IsNullOrEmpty(Text2))
                        {
                            Text2Error = true;
                            Text2ErrorText = "Please enter value";
                            valid = false;

                            return;
                        }
                        else
                            if (Text2.Length < (BbpsDetailsScreen.minlength2))
                        {
                            Text2Error = true;
                            Text2ErrorText = "Please check your value";
                            valid = false;
                            return;
                        }
                        // For example, Text1 "12345" and Text2 "AB" give "12345|AB".
                        customerparameters = Text1 + "|" + Text2;
                        valid = true;
                        break;
                    }
                // Three fields. The rules are the same as above, with Text3 checked last.
                case 3:
                    {
                        if (string.IsNullOrEmpty(Text1))
                        {
                            Text1Error = true;
                            Text1ErrorText = "Please enter value";
                            valid = false;

                            return;
                        }
                        else
                            if (Text1.Length < (BbpsDetailsScreen.minlength1))
                        {
                            Text1Error = true;
                            Text1ErrorText = "Please check your value";
                            return;
                        }
                        else
                            if (string.IsNullOrEmpty(Text2))
                        {
                            Text2Error = true;
                            Text2ErrorText = "Please enter value";
                            valid = false;

                            return;
                        }
                        else
                            if (Text2.Length < (BbpsDetailsScreen.minlength2))
                        {
                            Text2Error = true;
                            valid = false;
                            Text2ErrorText = "Please check your value";
                            return;
                        }
                        else
                            if (string.IsNullOrEmpty(Text3))
                        {
                            Text3Error = true;
                            Text3ErrorText = "Please enter value";
                            valid = false;

                            return;
                        }
                        else
                            if (Text3.Length < (BbpsDetailsScreen.minlength3))
                        {
                            Text3Error = true;
                            Text3ErrorText = "Please check your value";
                            valid = false;
                            return;
                        }
                        // Three values joined by two pipes, for example "A|B|C".
                        customerparameters = Text1 + "|" + Text2 + "|" + Text3;
                        valid = true;

                        break;
                    }
                // Four fields, checked Text1 through Text4.
                case 4:
                    {
                        if (string.IsNullOrEmpty(Text1))
                        {
                            Text1Error = true;
                            Text1ErrorText = "Please enter value";
                            valid = false;

                            return;
                        }
                        else
                            if (Text1.Length < (BbpsDetailsScreen.minlength1))
                        {
                            Text1Error = true;
                            Text1ErrorText = "Please check your value";
                            valid = false;
                            return;
                        }
                        else
                            if (string.IsNullOrEmpty(Text2))
                        {
                            Text2Error = true;
                            Text2ErrorText = "Please enter value";
                            valid = false;

                            return;
                        }
                        else
                            if (Text2.Length < (BbpsDetailsScreen.minlength2))
                        {
                            Text2Error = true;
                            Text2ErrorText = "Please check your value";
                            valid = false;
                            return;
                        }
                        else
                            if (string.IsNullOrEmpty(Text3))
                        {
                            Text3Error = true;
                            Text3ErrorText = "Please enter value";
                            valid = false;

                            return;
                        }
                        else
                            if (Text3.Length < (BbpsDetailsScreen.minlength3))
                        {
                            Text3Error = true;
                            Text3ErrorText = "Please check your value";
                            valid = false;
                            return;
                        }
                        else
                            if (string.IsNullOrEmpty(Text4))
                        {
                            Text4Error = true;
                            Text4ErrorText = "Please enter value";
                            valid = false;

                            return;
                        }
                        else
                            if (Text4.Length < (BbpsDetailsScreen.minlength4))
                        {
                            Text4Error = true;
                            Text4ErrorText = "Please check your value";
                            valid = false;
                            return;
                        }
                        // Four values joined by three pipes.
                        customerparameters = Text1 + "|" + Text2 + "|" + Text3 + "|" + Text4;
                        valid = true;

                        break;
                    }
                // Five fields, the largest count handled here.
                case 5:
                    {
                        if (string.IsNullOrEmpty(Text1))
                        {
                            Text1Error = true;
                            valid = false;
                            Text1ErrorText = "Please enter value";
                            return;
                        }
                        else
                            if (Text1.Length < (BbpsDetailsScreen.minlength1))
                        {
                            Text1Error = true;
                            Text1ErrorText = "Please check your value";
                            valid = false;
                            return;
                        }
                        else
                            if (string.IsNullOrEmpty(Text2))
                        {
                            Text2Error = true;
                            Text2ErrorText = "Please enter value";
                            valid = false;

                            return;
                        }
                        else
                            if (Text2.Length < (BbpsDetailsScreen.minlength2))
                        {
                            Text2Error = true;
                            Text2ErrorText = "Please check your value";
                            valid = false;
                            return;
                        }
                        else
                            if (string.IsNullOrEmpty(Text3))
                        {
                            Text3Error = true;
                            Text3ErrorText = "Please enter value";
                            valid = false;

                            return;
                        }
                        else
                            if (Text3.Length < (BbpsDetailsScreen.minlength3))
                        {
                            Text3Error = true;
                            Text3ErrorText = "Please check your value";
                            valid = false;
                            return;
                        }
                        else
                            if (string.IsNullOrEmpty(Text4))
                        {
                            Text4Error = true;
                            Text4ErrorText = "Please enter value";
                            valid = false;

                            return;
                        }
                        else
                            if (Text4.Length < (BbpsDetailsScreen.minlength4))
                        {
                            Text4Error = true;
                            Text4ErrorText = "Please check your value";
                            valid = false;
                            return;
                        }
                        else
                            if (string.IsNullOrEmpty(Text5))
                        {
                            Text5Error = true;
                            Text5ErrorText = "Please enter value";
                            valid = false;

                            return;
                        }
                        else
                            if (Text5.Length < (BbpsDetailsScreen.minlength5))
                        {
                            Text5Error = true;
                            Text5ErrorText = "Please check your value";
                            valid = false;
                            return;
                        }

                        // Five values joined by four pipes, for example "1|2|3|4|5".
                        customerparameters = Text1 + "|" + Text2 + "|" + Text3 + "|" + Text4 + "|" + Text5;
                        valid = true;
                        break;
                    }
            }

            // Reached only when a matching case ran all its checks without returning.
            if (valid)
            {
                // OfflineBillerPayment later sends this stored number as the customer mobile
                // number.
                CustMonNoforSMS = MobileNumber;
                // The biller name, the id and the joined parameters are handed to the payment
                // screen, where the amount and TPIN are entered for BbpsOffilnePayClicked.
                await NavigationService.PushAsync(new BBPSOfilnePaymentScreen(BbpsDetailsScreen.billername, BbpsDetailsScreen.billerid, customerparameters));
            }
        }
    }
}
