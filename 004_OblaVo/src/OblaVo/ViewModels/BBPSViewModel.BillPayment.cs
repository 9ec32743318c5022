/*
 * Runs the BBPS bill-payment flow of this view model: checking the biller's authenticator fields
 * and fetching a bill, moving on to the payment screen, and paying. Payment happens in two stages.
 * onbpsPayClicked checks the amount, the account and the TPIN, and asks the user to confirm. It
 * then transfers the payment amount plus any convenience fee from the chosen account to an account
 * and IFSC read from secure storage. Only after that transfer succeeds does it start
 * BillerPayment, which sends the bill payment request and shows a receipt popup filled from the
 * reply. The steps share view-model properties (BillAmount, SelectedAccountNumber, billvalues) and
 * static AppState values (payment_amount, conve_amount, billerid, validateId), so those must be
 * set before Pay is tapped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.NetworkInformation;
using ElveTro.Models;
using FinCommon;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using PrineRo.Models;
using PrineRo.Popup;
using OblaVo;
using OblaVo.Globals;
using OblaVo.Interfaces;
using OblaVo.Views;
using OblaVo.Views.BBPS;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.CommunityToolkit.ObjectModel;
using System.Security.Cryptography.X509Certificates;
using Xamarin.Forms;
using OblaVo;
using Xamarin.CommunityToolkit.UI.Views;
using Acr.UserDialogs;
using Rg.Plugins.Popup.Services;

namespace OblaVo.ViewModels
{
	 public partial class BBPSViewModel : BaseViewModel
    {

        /// <summary>
        /// Checks run in a fixed order: amount, then the biller's amount rule, then account, then
        /// TPIN. The first check that fails sets its error flag and text, and nothing after it
        /// runs. No network call happens until every check passes and the user confirms.
        /// </summary>
        private async void onbpsPayClicked(object obj)
        {
            // The previous activity time is passed to the timeout check before it is replaced with
            // now. Swapping these two lines would give the check the current time instead of the
            // last one.
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            addPayeeType = "InDirect";
            // An amount typed without a decimal point gets ".00" added, so "150" becomes "150.00"
            // while "150.5" is left as it is. This has to happen before the ".00" test below, or
            // whole amounts would be refused.
            if (!string.IsNullOrEmpty(BillAmount))
            {
                if (!BillAmount.Contains("."))
                {
                    BillAmount = BillAmount + ".00";
                }
            }

            if (string.IsNullOrEmpty(BillAmount))
            {
                BillAmountError = true;
                BillAmountErrorText = "Amount Cannot Be Empty";
            }
            else
            {
                // For the three listed amount rules only whole amounts pass, and the test is a
                // substring search for ".00". "150.00" passes, "150.50" is refused, and "150" was
                // already turned into "150.00" above. Any other rule value skips this test.
                if (BillResponce.billAmtEnaDisFlagStatic == "Exact and above" || BillResponce.billAmtEnaDisFlagStatic == "Exact and below" || BillResponce.billAmtEnaDisFlagStatic == "Any")
                {
                    if (!BillAmount.Contains(".00"))
                    {
                        BillAmountError = true;
                        BillAmountErrorText = "Amount should not be in decimal";
                        return;
                    }

                }
                // Both sides are parsed to double and compared with billamountOndate. For example,
                // with the rule "Exact and above" and a bill of 500, an entry of "450.00" is
                // refused and "500.00" or "600.00" passes.
                if (BillResponce.billAmtEnaDisFlagStatic == "Exact and above" && Convert.ToDouble(BillAmount) < Convert.ToDouble(billamountOndate))
                {
                    BillAmountError = true;
                    BillAmountErrorText = "Amount should be greater than or equal to bill amount";
                    return;

                }
                else if (BillResponce.billAmtEnaDisFlagStatic == "Exact and below" && Convert.ToDouble(BillAmount) > Convert.ToDouble(billamountOndate))
                {

                    BillAmountError = true;
                    BillAmountErrorText = "Amount should be less than or equal to bill amount";
                    return;
                }



                else if (string.IsNullOrEmpty(SelectedAccountNumber))
                {
                    Accounterror = true;
                    AccounterrorText = "Please choose an account number";
                }

                else if (string.IsNullOrEmpty(TpinEntry) || string.IsNullOrWhiteSpace(TpinEntry))
                {
                    TpinEntryError = true;
                    TpinEntryErrorText = "Please enter your TPIN";
                }
                else if (TpinEntry.Length < 4)
                {
                    TpinEntryError = true;
                    TpinEntryErrorText = "Please enter your valid 4 digit TPIN";
                }
                else
                {
                    String Mobileno = HeaderGlobal.Headers.MobileNo;
                    // The confirmation text shows the mobile number from the request headers and
                    // the amount exactly as typed, after the ".00" padding.
                    string BillpayMessage = "Customer Mobile No : " + Mobileno + "\nBill Amount: INR " + BillAmount + "\n\n\nDisclaimer" +
                       " : Your selected transaction will be executed on a real time basis. You will not be able to stop this transaction after completing the transaction. Please select Yes to proceed.";
                    var Alert = await AlertService.ShowLogout("Confirmation Screen", BillpayMessage, "Yes", "No");
                    // The payment goes ahead only when the dialog returns true. Choosing No
                    // returns with every field unchanged, so the user can edit and tap Pay again.
                    if (Alert)
                    {
                        UserDialogs.Instance.ShowLoading();
                        // The reference is the fixed prefix followed by month, day, hour, minute,
                        // second and hundredths of a second. For example, 3 March at 14:05:09.37
                        // gives the suffix "030314050937". The year is not part of it.
                        PaymentRefIdnew = "SDCCBBPS" + DateTime.Now.ToString("MMddHHmmssff");
                        AppState.PaymentChannel = "IMPS";
                        // The remark joins its parts with slashes, in the form
                        // "BBPS/IMPS/<reference>/<biller name>/<account>". The channel part comes
                        // from the AppState value set just above.
                        string remark = "BBPS" + "/" + AppState.PaymentChannel + "/" + PaymentRefIdnew + "/" + BbpsDetailsScreen.billername+ "/" + SelectedAccountNumber;
                        string PaynowAccountNumber = SelectedAccountNumber;
                        string confee = "0.00";
                        // A fee is added only when the flag is exactly "Y", and it is written with
                        // two decimals, so a fee of 5 becomes "5.00". Otherwise the fee stays
                        // "0.00".
                        if (AppState.conve_amount_flag == "Y")
                        {
                            confee = decimal.Parse(Convert.ToString(AppState.conve_amount)).ToString("0.00");
                        }
                        // The amount debited is AppState.payment_amount plus the fee, not the
                        // BillAmount typed on screen, which is only checked and displayed. For
                        // example, 500 + 5.00 = 505.00. BillerPayment repeats this sum, so both
                        // must keep the same fee rule.
                        decimal ditamt = Convert.ToDecimal(AppState.payment_amount) + Convert.ToDecimal(confee);// static amt
                        // This fills the MMID field through ShowMMIDOnClick. The transfer request
                        // below takes its MMID from the lookup inside the try block instead.
                        mmid = ShowMMIDOnClick();
                        try
                        {
                            // The value starts as a single space and stays that way if no login
                            // account matches the selected account number.
                            string mmid = " ";
                            UserDialogs.Instance.ShowLoading();

                            // Fetching MMID //  
                            foreach (var AccDetails in AppState.Current.LoginResponse.AccountDetailslst)
                            {
                                if (AccDetails.PrdAcctId15Digit == SelectedAccountNumber)
                                {
                                    mmid = AccDetails.Mmid;

                                }
                            }
                           

                            // This is an intra-bank transfer of the debit total. The destination
                            // account and IFSC come from secure storage, and GetAsync gives null
                            // for a key that was never stored. The TPIN is sent as the hash from
                            // GeneratePasswordHash, never as typed, and the OTP is left empty.
                            FSwitchFundTransferRequest request = new FSwitchFundTransferRequest()
                            {
                                TxnType = "INTRA",
                                FromAccountNumber = SelectedAccountNumber,
                                BeneficiaryAccountNumber = await SecureStorage.GetAsync("BBPSGLACCNUM"),
                                IfscCode =await SecureStorage.GetAsync("BBPSGLIFSC"),
                                AcctType = "SAVINGS",
                                Amount = Convert.ToDouble(ditamt),
                                TPin = PrineRo.Crypto.CryptoHelpers.GeneratePasswordHash(TpinEntry.ToString()),
                                MMID = mmid,
                                OTP = "",
                                Remark = remark
                            };

                            FResponse response = null;
                            UserDialogs.Instance.ShowLoading();
                            response = await new RestClient().Invoke<FSwitchFundTransferRequest, FResponse>(request, HeaderGlobal.Headers, "N");
                            // A null reply gets the generic error popup, and no bill payment is
                            // attempted.
                            if (response == null)
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 100), true);
                            }
                            else if (response.Error.Code == 0)
                            {
                                var PaymentReponse = JsonConvert.DeserializeObject<FundTransferDto>(response.Body);

                                if (PaymentReponse != null)
                                {
                                    // The loading indicator is hidden here, before the second
                                    // request starts. BillerPayment runs without its own
                                    // indicator.
                                    UserDialogs.Instance.HideLoading();
                                    String aRN = PaymentReponse.Acquirerid;
                                    String rRN = PaymentReponse.RRN;
                                    // The transfer's RRN is stored as the transaction reference
                                    // for now. BillerPayment replaces it with the BBPS reference
                                    // when its own call succeeds.
                                    billvalues.TransactionRefId = rRN;
                                    // BillerPayment is async void and is not awaited. This handler
                                    // returns while the bill payment request is still running, and
                                    // the result popup comes from that method.
                                    BillerPayment();
                                   
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    // When the server sends an empty message, the generic text is
                                    // shown instead. Otherwise the server's own message is shown.
                                    if (response.Error.Message == "")
                                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 100), true);
                                    else
                                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(response.Error.Message, 100), true);
                                }


                            }

                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                if (response.Error.Message == "")
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 100), true);
                                else
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(response.Error.Message, 100), true);
                            }
                        }
                        catch (RestClientException ex)
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                        }
                        catch (Exception ex)
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This is the second payment stage. It builds the make-payment request from the selected
        /// account, the stored mobile number, device details, two risk entries and the fee, then
        /// sends it. On success it copies the reply into billvalues and opens the success popup.
        /// Every failure path hides the indicator and shows an error popup with code 0.
        /// </summary>
        private async void BillerPayment()
        {
            try
            {

                ElveTro.Models.BillDesk.PaymentAccountMakePayment payacc = new ElveTro.Models.BillDesk.PaymentAccountMakePayment();
                payacc.payment_method = "BankAccount";
                payacc.account_number = SelectedAccountNumber;

                ElveTro.Models.BillDesk.CustomerMakePayment cust = new ElveTro.Models.BillDesk.CustomerMakePayment();
                // The name and email fields are single spaces, and the mobile number comes from
                // secure storage under "MobileNumber".
                cust.firstname = " ";
                cust.lastname = " ";
                cust.mobile = await Xamarin.Essentials.SecureStorage.GetAsync("MobileNumber"); ;
                cust.email = " ";

                List<ElveTro.Models.BillDesk.RiskMakePayment> risks = new List<ElveTro.Models.BillDesk.RiskMakePayment>();
                // The loop always adds exactly two entries: index 0 with provider "BD01", then
                // index 1 with provider "BBPS". Both use the same score value and type.
                for (int i = 0; i < 2; i++)
                {
                    if (i == 1)
                    {
                        risks.Add(new ElveTro.Models.BillDesk.RiskMakePayment()
                        {
                            score_provider = "BBPS",
                            score_value = "030",
                            score_type = "TXNRISK"
                        });
                    }
                    else
                    {
                        risks.Add(new ElveTro.Models.BillDesk.RiskMakePayment()
                        {
                            score_provider = "BD01",
                            score_value = "030",
                            score_type = "TXNRISK"
                        });
                    }
                }

                string bou_conv_fee = "0.00";
                // This is the same fee rule as in onbpsPayClicked: the flag must be "Y", and the
                // fee is formatted with two decimals. Keeping the two in step makes debit_amount
                // match what the transfer took.
                if (AppState.conve_amount_flag == "Y")
                {

                    decimal convenienceAmount = decimal.Parse(Convert.ToString(AppState.conve_amount));
                    string ConvAmounttoPay = convenienceAmount.ToString("0.00");
                    bou_conv_fee = ConvAmounttoPay;
                }

                // Decimal addition keeps the larger scale, and the fee always has two decimals, so
                // 500 + 5.00 prints as "505.00" and 500 + 0.00 as "500.00".
                decimal ditamt = Convert.ToDecimal(AppState.payment_amount) + Convert.ToDecimal(bou_conv_fee);

                ElveTro.Models.BillDesk.AgentMakePayment agent = new ElveTro.Models.BillDesk.AgentMakePayment();
                agent.agentid = " ";

                ElveTro.Models.BillDesk.DeviceMakePayment device = new ElveTro.Models.BillDesk.DeviceMakePayment();
                device.init_channel = "MobileBanking";
                // The IP address comes from the platform's IIPAddressManager through
                // DependencyService. Get returns null when no implementation is registered, and
                // the call would then throw into the general catch.
                device.ip = DependencyService.Get<IIPAddressManager>().GetIPAddress();
                device.imei = await Xamarin.Essentials.SecureStorage.GetAsync("IMEI"); ;
                // Platform.ToString gives the platform name, for example "Android" or "iOS".
                device.os = Xamarin.Essentials.DeviceInfo.Platform.ToString();
                device.app = "AGENTAPP";

                ElveTro.Models.BillDesk.MetadataMakePayment metadata = new ElveTro.Models.BillDesk.MetadataMakePayment();
                metadata.Mobagent = agent;
                metadata.Mobdevice = device;

                // payment_amount is the BillAmount string from the screen, while debit_amount is
                // AppState.payment_amount plus the fee. cou_conv_fee is fixed at "0.00", and
                // validationid links this payment to the earlier bill check through
                // AppState.validateId.
                ElveTro.Models.BillDesk.MobileMakePaymentReqResp Mobrequestmp = new ElveTro.Models.BillDesk.MobileMakePaymentReqResp()
                {
                    billerid = AppState.billerid,
                    Mobpayment_account = payacc,
                    Mobcustomer = cust,
                    validationid = AppState.validateId,
                    payment_amount = BillAmount,
                    cou_conv_fee = "0.00",
                    bou_conv_fee = bou_conv_fee,
                    debit_amount = ditamt.ToString(),
                    Mobmetadata = metadata,
                    payment_type = "IMPS",
                    risk = risks,
                };


                RestClient acc = new RestClient();
                // The shared response field is cleared before the call, so a failed call cannot
                // leave an earlier reply behind.
                fresponse = null;

                var responseResult = await acc.Invoke<ElveTro.Models.BillDesk.MobileMakePaymentReqResp, FResponse>(Mobrequestmp, HeaderGlobal.Headers, "N");
                fresponse = responseResult;
                // Only a non-null reply with a non-null Error whose code is 0 and a body that can
                // be read as JSON reaches the success popup. Each other case shows its own error
                // popup and returns.
                if (fresponse != null)
                {
                    if (fresponse.Error != null)
                    {
                        if (fresponse.Error.Code == 0)
                        {
                            var validateresponse = JsonConvert.DeserializeObject<ElveTro.Models.BillDesk.MobMakePaymentRespMakePayment>(fresponse.Body);
                            if (validateresponse != null)
                            {
                                UserDialogs.Instance.HideLoading();
                                // The BBPS reference number replaces the RRN that onbpsPayClicked
                                // put in TransactionRefId.
                                PaymentRefId = validateresponse.bbps_ref_no;
                                billvalues.TransactionRefId = validateresponse.bbps_ref_no;
                                billvalues.PaymentRefId = validateresponse.paymentid;
                                // Both the customer name and the consumer number are filled from
                                // the reply's customerid.
                                billvalues.CustomerName = validateresponse.customerid;
                                billvalues.ConsumerNumber = validateresponse.customerid;
                                billvalues.BillerCategory = validateresponse.biller_category;
                                billvalues.BillerId = validateresponse.billerid;
                                billvalues.BillerName = validateresponse.biller_name;
                                // Only the first bill in the list is copied. An empty list leaves
                                // the bill number, period, dates and amount as they were in
                                // billvalues.
                                if (validateresponse.Mobbilllist.Count != 0)
                                {
                                    billvalues.BillNumber = validateresponse.Mobbilllist[0].billnumber;
                                    billvalues.BillPeriod = validateresponse.Mobbilllist[0].billperiod;
                                    billvalues.BillDate = validateresponse.Mobbilllist[0].billdate;
                                    billvalues.BillDueDate = validateresponse.Mobbilllist[0].billduedate;
                                    billvalues.BillAmount = validateresponse.Mobbilllist[0].billamount;
                                }
                                // The reply's payment method fills both the channel and the mode.
                                billvalues.PaymentChannel = validateresponse.PaymentAccount.payment_method;
                                billvalues.PaymentMode = validateresponse.PaymentAccount.payment_method;
                                billvalues.PaymentStatus = validateresponse.payment_status;
                                // The receipt's fee is the reply's cou_conv_fee, not the
                                // bou_conv_fee that was added to the debit.
                                billvalues.ConvFees = validateresponse.cou_conv_fee;
                                billvalues.TotalBillAmount = validateresponse.payment_amount;
                                billvalues.BillPayDateTime = validateresponse.txn_date_time;
                                await PopupNavigation.Instance.PushAsync(new BBPSPaymentSuccessPopup(billvalues), true);

                                return;
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                return;
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            // A non-zero code shows the server's message exactly as it came back.
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fresponse.Error.Message, 0), true);
                            return;
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                        return;
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                }

            }
            catch (RestClientException ex)
            {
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
        /// Joins the non-empty entries with single spaces. The text is built with a leading space,
        /// which Substring(1) then removes. For example, {"a", "", "b"} gives " a b" and then "a
        /// b". If the array is empty or every entry is empty, the text stays "", and Substring(1)
        /// on "" throws ArgumentOutOfRangeException.
        /// </summary>
        string GetFormatedContent(string[] requestContentArray)
        {
            string requestContent = "";
            for (int i = 0; i < requestContentArray.Length; i++)
            {
                if (requestContentArray[i] != "")
                    requestContent = requestContent + " " + requestContentArray[i];
            }

            return requestContent.Substring(1);

        }

        

        /// <summary>
        /// Scans the loginresponse field's account list, not AppState.Current.LoginResponse, and
        /// stores the MMID of each entry matching the selected account, so the last match wins. Any
        /// exception is swallowed. With no match, the method returns whatever MMID already held.
        /// </summary>
        private string ShowMMIDOnClick()
        {
            try
            {
                foreach (var AccDetails in loginresponse.AccountDetailslst)
                {
                    if (AccDetails.PrdAcctId15Digit == SelectedAccountNumber)
                    {
                        MMID = AccDetails.Mmid;
                    }
                }
            }
            catch (Exception)
            {


            }

            return MMID;
        }
        

        /// <summary>
        /// The payment screen opens only when both the due-date amount and the late-date amount are
        /// set. If either is empty, nothing happens and no error is shown. The fee passed on is
        /// always "0".
        /// </summary>
        private async void onProcedClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (!string.IsNullOrEmpty(billamountOndate) && !string.IsNullOrEmpty(billamountLateDate))
            {
                confeeresp = "0";
                await NavigationService.PushAsync(new BBPSPaymentScreen(BillResponce.BillerNameStatic, tansId, confeeresp, BillResponce.billAmtEnaDisFlagStatic));
            }

        }

        /// <summary>
        /// BbpsDetailsScreen.count decides how many authenticator fields, from 1 to 5, must be
        /// filled. Fields are checked in order: not empty, then at least the biller's minimum
        /// length. Only when all pass are the label and value pairs sent to the bill fetch, before
        /// choosing where to navigate.
        /// </summary>
        private async void onFetchbillClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            // The request object is used only to hold its auth list, which is what the fetch
            // receives.
            BillFetchAppRequest request = new BillFetchAppRequest();
            request.auth = new List<BillDeskAuthenticator>();
            AppState.setOlderDate = DateTime.Now;
            // An amount must be entered only when the payment amount flag is "Y". If it is
            // missing, only the flag is set, with no text.
            if (string.IsNullOrEmpty(paymentAmount) && AppState.payment_amount_flag == "Y")
            {
                paymentAmountError = true;

            }
            else
            {
                mobnotosms = MobileNumber;
                // A count outside 1 to 5 matches no case. Nothing is checked or fetched, and the
                // navigation test below runs with whatever flags are already set.
                switch (BbpsDetailsScreen.count)
                {
                    case 1:
                        if (string.IsNullOrEmpty(Text1))
                        {
                            Text1Error = true;
                            Text1ErrorText = "Please enter value";
                            return;
                        }
                        // The length test uses the untrimmed text, but the trimmed value is what
                        // gets sent. With a minimum of 4, "  12" passes the test and is sent as
                        // "12".
                        if (Text1.Length < BbpsDetailsScreen.minlength1)
                        {

                            Text1Error = true;
                            Text1ErrorText = "Please check your value";
                            return;
                        }

                        request.auth.Add(new BillDeskAuthenticator() { authenticatorName = textlabel1.Trim(), authenticatorValue = Text1.Trim() });
                        // Only the first field's text is saved as the customer parameter, whatever
                        // the field count.
                        customerparameters = Text1;
                        customerparameters_ = customerparameters;
                        // The fetch is awaited so it finishes before bbpsFlag and directpayment
                        // are read below.
                        await GetBillDetailsBillDesk(BbpsDetailsScreen.billerid, request.auth, "656t3");
                        break;
                    // Two fields: the same checks as case 1, run on the first field and then the
                    // second.
                    case 2:

                        if (string.IsNullOrEmpty(Text1))
                        {
                            Text1Error = true;
                            Text1ErrorText = "Please enter value";
                            return;
                        }
                        if (Text1.Length < BbpsDetailsScreen.minlength1)
                        {
                            Text1Error = true;
                            Text1ErrorText = "Please check your value";
                            return;
                        }
                        if (string.IsNullOrEmpty(Text2))
                        {
                            Text2Error = true;
                            Text2ErrorText = "Please enter value";
                            return;
                        }
                        if (Text2.Length < BbpsDetailsScreen.minlength2)
                        {
                            Text2Error = true;
                            Text2ErrorText = "Please check your value";
                            return;

                        }

                        request.auth.Add(new BillDeskAuthenticator() { authenticatorName = textlabel1.Trim(), authenticatorValue = Text1.Trim() });
                        request.auth.Add(new BillDeskAuthenticator() { authenticatorName = textlabel2.Trim(), authenticatorValue = Text2.Trim() });
                        customerparameters = Text1;
                        customerparameters_ = customerparameters;
                        await GetBillDetailsBillDesk(BbpsDetailsScreen.billerid, request.auth, "656t3");
                        break;
                    // Three fields, checked in order. The first one that fails stops the handler.
                    case 3:
                        if (string.IsNullOrEmpty(Text1))
                        {
                            Text1Error = true;
                            Text1ErrorText = "Please enter value";
                            return;
                        }
                        if (Text1.Length < BbpsDetailsScreen.minlength1)
                        {
                            Text1Error = true;
                            Text1ErrorText = "Please check your value";
                            return;

                        }
                        if (string.IsNullOrEmpty(Text2))
                        {
                            Text2Error = true;
                            Text2ErrorText = "Please enter value";
                            return;
                        }
                        if (Text2.Length < BbpsDetailsScreen.minlength2)
                        {
                            Text2Error = true;
                            Text2ErrorText = "Please check your value";
                            return;
                        }
                        if (string.IsNullOrEmpty(Text3))
                        {
                            Text3Error = true;
                            Text3ErrorText = "Please enter value";
                            return;
                        }
                        if (Text3.Length < BbpsDetailsScreen.minlength3)
                        {
                            Text3Error = true;
                            Text3ErrorText = "Please check your value";
                            return;
                        }


                        request.auth.Add(new BillDeskAuthenticator() { authenticatorName = textlabel1.Trim(), authenticatorValue = Text1.Trim() });
                        request.auth.Add(new BillDeskAuthenticator() { authenticatorName = textlabel2.Trim(), authenticatorValue = Text2.Trim() });
                        request.auth.Add(new BillDeskAuthenticator() { authenticatorName = textlabel3.Trim(), authenticatorValue = Text3.Trim() });
                        customerparameters = Text1;
                        customerparameters_ = customerparameters;
                        await GetBillDetailsBillDesk(BbpsDetailsScreen.billerid, request.auth, "656t3");
                        break;
                    // Four fields, using the same pattern as the cases above.
                    case 4:
                        if (string.IsNullOrEmpty(Text1))
                        {
                            Text1Error = true;
                            Text1ErrorText = "Please enter value";
                            return;
                        }
                        if (Text1.Length < BbpsDetailsScreen.minlength1)
                        {
                            Text1Error = true;
                            Text1ErrorText = "Please check your value";
                            return;

                        }
                        if (string.IsNullOrEmpty(Text2))
                        {
                            Text2Error = true;
                            Text2ErrorText = "Please enter  value";
                            return;
                        }
                        if (Text2.Length < BbpsDetailsScreen.minlength2)
                        {
                            Text2Error = true;
                            Text2ErrorText = "Please enter value";
                            // The second assignment wins, so a short second field shows "Please
                            // check your value".
                            Text2ErrorText = "Please check your value";
                            return;

                        }
                        if (string.IsNullOrEmpty(Text3))
                        {
                            Text3Error = true;
                            Text3ErrorText = "Please enter value";
                            return;
                        }
                        if (Text3.Length < BbpsDetailsScreen.minlength3)
                        {
                            Text3Error = true;
                            Text3ErrorText = "Please check your value";
                            return;
                        }
                        if (string.IsNullOrEmpty(Text4))
                        {
                            Text4Error = true;
                            Text4ErrorText = "Please enter value";
                            return;
                        }
                        if (Text4.Length < BbpsDetailsScreen.minlength4)
                        {
                            Text4Error = true;
                            Text4ErrorText = "Please check your value";
                            return;
                        }


                        request.auth.Add(new BillDeskAuthenticator() { authenticatorName = textlabel1.Trim(), authenticatorValue = Text1.Trim() });
                        request.auth.Add(new BillDeskAuthenticator() { authenticatorName = textlabel2.Trim(), authenticatorValue = Text2.Trim() });
                        request.auth.Add(new BillDeskAuthenticator() { authenticatorName = textlabel3.Trim(), authenticatorValue = Text3.Trim() });
                        request.auth.Add(new BillDeskAuthenticator() { authenticatorName = textlabel4.Trim(), authenticatorValue = Text4.Trim() });
                        customerparameters = Text1;
                        customerparameters_ = customerparameters;
                        await GetBillDetailsBillDesk(BbpsDetailsScreen.billerid, request.auth, "656t3");
                        break;
                    // Five fields: every label and value pair is checked and then added in field
                    // order.
                    case 5:
                        if (string.IsNullOrEmpty(Text1))
                        {
                            Text1Error = true;
                            Text1ErrorText = "Please enter value";
                            return;
                        }
                        if (Text1.Length < BbpsDetailsScreen.minlength1)
                        {
                            Text1Error = true;
                            Text1ErrorText = "Please check your value";
                            return;
                        }
                        if (string.IsNullOrEmpty(Text2))
                        {
                            Text2Error = true;
                            Text2ErrorText = "Please enter value";
                            return;
                        }
                        if (Text2.Length < BbpsDetailsScreen.minlength2)
                        {
                            Text2Error = true;
                            Text2ErrorText = "Please check your value";
                            return;
                        }
                        if (string.IsNullOrEmpty(Text3))
                        {
                            Text3Error = true;
                            Text3ErrorText = "Please enter value";
                            return;
                        }
                        if (Text3.Length < BbpsDetailsScreen.minlength3)
                        {
                            Text3Error = true;
                            Text3ErrorText = "Please check your value";
                            return;
                        }
                        if (string.IsNullOrEmpty(Text4))
                        {
                            Text4Error = true;
                            Text4ErrorText = "Please enter value";
                            return;
                        }
                        if (Text4.Length < BbpsDetailsScreen.minlength4)
                        {
                            Text4Error = true;
                            Text4ErrorText = "Please check your value";
                            return;

                        }
                        if (string.IsNullOrEmpty(Text5))
                        {
                            Text5Error = true;
                            Text5ErrorText = "Please enter value";
                            return;
                        }
                        if (Text5.Length < BbpsDetailsScreen.minlength5)
                        {
                            Text5Error = true;
                            Text5ErrorText = "Please check your value";
                            return;
                        }


                        request.auth.Add(new BillDeskAuthenticator() { authenticatorName = textlabel1.Trim(), authenticatorValue = Text1.Trim() });
                        request.auth.Add(new BillDeskAuthenticator() { authenticatorName = textlabel2.Trim(), authenticatorValue = Text2.Trim() });
                        request.auth.Add(new BillDeskAuthenticator() { authenticatorName = textlabel3.Trim(), authenticatorValue = Text3.Trim() });
                        request.auth.Add(new BillDeskAuthenticator() { authenticatorName = textlabel4.Trim(), authenticatorValue = Text4.Trim() });
                        request.auth.Add(new BillDeskAuthenticator() { authenticatorName = textlabel5.Trim(), authenticatorValue = Text5.Trim() });
                        customerparameters = Text1;
                        customerparameters_ = customerparameters;
                        await GetBillDetailsBillDesk(BbpsDetailsScreen.billerid, request.auth, "656t3");
                        break;
                }



                // directpayment is compared as the strings "true" and "false". "true" clears the
                // stored biller name and opens the bill response screen with the biller's amount
                // rule. "false" opens the payment screen with validationid and the convenience
                // amount. Any other value, or a false bbpsFlag, stays on this screen.
                if (bbpsFlag == true && directpayment == "true")
                {
                    Views.BBPS.BillerNameScreen.BillerNamevalue = null;
                    await NavigationService.PushAsync(new BillResponce(BillerName,BbpsDetailsScreen.amountEnableDisableflag));
                }
                else if (bbpsFlag == true && directpayment == "false")
                {
                    await NavigationService.PushAsync(new BBPSPaymentScreen(BillerName, validationid, " ", AppState.conve_amount.ToString()));

                }

            }
        }

        /// <summary>
        /// The tapped item is cast with "as", so anything that is not a Category gives null, and
        /// reading Name then throws.
        /// </summary>
        private async void onServiceTapped(object obj)
        {
            Category category = obj as ElveTro.Models.Category;

            await AlertService.ShowDisplayAlert("FinMobile", category.Name, "Ok", " ");
        }
        /// <summary>
        /// Clears the BBPS payee flag, then opens the details screen for the "LPG CYLINDER"
        /// category.
        /// </summary>
        private async void OnLpgClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            AppState.BBPSPayeeChecker = false;
            await NavigationService.PushAsync(new BbpsDetailsScreen("LPG CYLINDER"));

        }

    }
}
