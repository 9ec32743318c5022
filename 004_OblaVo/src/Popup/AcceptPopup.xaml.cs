/*
 * Shows a confirmation popup for opening a fixed or recurring deposit, holding the details the
 * caller collected and showing some of them as labels. The constructor only copies its arguments
 * into fields, and nothing is sent until the confirm handler runs. Confirming closes this popup,
 * shows a loading indicator, builds a creation request from the stored fields and the logged-in
 * customer's number, and sends it through the REST client. The reply then decides whether a
 * success popup or an error popup appears, based on the response envelope and the status message
 * text. Rejecting only clears the static flag and closes the popup.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Pages;
using PrineRo.Popup;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using ElveTro.Models;
using Newtonsoft.Json;
using Acr.UserDialogs;
using System.Linq;
using Xamarin.Essentials;
using System.Net.Http;
using Java.Lang;

namespace OblaVo.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AcceptPopup : PopupPage
    {
        /// <summary>
        /// Account the deposit is funded from; it is copied into DebitAccountNumber, which is the
        /// field the request sends.
        /// </summary>
        string accNo;
        /// <summary>
        /// Static, so every instance shares it; the reject handler sets it to false and the confirm
        /// path leaves it unchanged.
        /// </summary>
        public static bool acceptflag;
        string Flag;
        string DebitAccountNumber, Amount;
        /// <summary>
        /// The request uses statecode and citycode rather than NomineeState and NomineeCity, which
        /// hold the displayed state and city text.
        /// </summary>
        string Autorenew, NomineeName, NomineeRel, NomineeAdd1, NomineeAdd2, NomineeCity, NomineeState, NomineePinCode, MinorFlag;
        /// <summary>
        /// The request takes guardian state and city from guardianstatecode and Guardiancitycode,
        /// and its guardian country is fixed to "IN" instead of Guardiancountry.
        /// </summary>
        string Guardian, GuardianRel, GuardianAdd1, GuardianAdd2, Guardiancountry, GuardianState, GuardianCity, GuardianPinCode, statecode, citycode, guardianstatecode, Guardiancitycode, scheme;
        /// <summary>
        /// month and Days are numeric strings later parsed with Convert.ToInt32; NomineeAge is sent
        /// as the nominee's date of birth with dashes turned into slashes.
        /// </summary>
        string RelationPicked, RelationPickedGuard, productcd, month, Days, NomineeAge;
        /// <summary>
        /// Every value is a string passed by position, so callers must keep this exact order;
        /// nothing is validated here.
        /// </summary>
        public AcceptPopup(string flag, string AccNo, string amount, string autorenew, string nomineenam, string nomineerel, string add1, string add2, string nomineecity, string nomineestate, string pincode, string monor, string Guradianname, string GuardianRel, string GuardianAdd1, string GuardianAdd2, string Guardiancountry, string GuardianState, string GuardianCity, string GuardianPinCode, string statecode, string citycode, string guardianstatecode, string Guardiancitycode, string scheme, string RelationPicked, string RelationPickedGuard, string productcd, string month, string Days, string NomineeAge)
        {
            InitializeComponent();
            accNo = AccNo;
            Flag = flag;
            DebitAccountNumber = accNo;
            Autorenew = autorenew;
            NomineeName = nomineenam;
            Amount = amount;
            NomineeRel = nomineerel;
            NomineeAdd1 = add1;
            NomineeCity = nomineecity;
            NomineeAdd2 = add2;
            NomineeState = nomineestate;
            NomineePinCode = pincode;
            MinorFlag = monor;
            Guardian = Guradianname;
            this.GuardianRel = GuardianRel;
            this.GuardianAdd1 = GuardianAdd1;
            this.GuardianAdd2 = GuardianAdd2;
            this.Guardiancountry = Guardiancountry;
            this.GuardianState = GuardianState;
            this.GuardianCity = GuardianCity;
            this.GuardianPinCode = GuardianPinCode;
            this.statecode = statecode;
            this.citycode = citycode;
            this.guardianstatecode = guardianstatecode;
            this.Guardiancitycode = Guardiancitycode;
            this.Guardiancitycode = Guardiancitycode;
            this.scheme = scheme;
            this.RelationPicked = RelationPicked;
            this.RelationPickedGuard = RelationPickedGuard;
            this.productcd=productcd;
            this.month = month;
            this.Days = Days;
            this.NomineeAge = NomineeAge;
            // Any flag other than "FD" is labelled as a recurring deposit, and the confirm handler
            // likewise treats only "FD" specially.
            if (flag=="FD")
            {
                Heading.Text = "Fixed Deposit";
            }
            else
            {
                Heading.Text = "Recurring Deposit";
            }
            // Only the debit account, amount, renewal choice, nominee details and minor flag are
            // displayed; guardian values are stored for the request only.
            deboitAcc.LabelBold = accNo;
            depostamt.LabelBold = amount;
            renew.LabelBold = autorenew;
            nomname.LabelBold = nomineenam;
            nomrel.LabelBold = nomineerel;
            nomadd1.LabelBold = add1;
            nomadd2.LabelBold = add2;
            nomcity.LabelBold = nomineecity;
            nomstate.LabelBold = nomineestate;
            nompincode.LabelBold = pincode;
            monorflag.LabelBold = monor;

            // The raw flag is inserted, e.g. "Do You want to Create this FD ?".
            message.Text = "Do You want to Create this " + flag + " ?" ;

        }

        /// <summary>
        /// Closes the popup without sending anything.
        /// </summary>
        private async void rejectbtn_Clicked(object sender, EventArgs e)
        {
            acceptflag = false;
            await PopupNavigation.Instance.PopAsync(true);
        }
        /// <summary>
        /// Any exception, including a failed numeric conversion or a missing login response, ends
        /// in the catch block at the bottom.
        /// </summary>
        private async void succardbtn_Clicked(object sender, EventArgs e)
        {
            try
            {
                
                // This popup is removed before the request is sent, so the result popups pushed
                // later take its place.
                await PopupNavigation.Instance.PopAsync(true);
                UserDialogs.Instance.ShowLoading("");
                RestClient client = new RestClient();
                // Day tenure is only sent for fixed deposits; recurring deposits send 0 days and
                // rely on the month count. Example: Flag "FD", Days "90", month "0" gives
                // TenureInDays 90 and TenureInMonths 0.
                string date = "0";
                if (Flag == "FD")
                {
                    date = Days;

                }
                else
                {
                    date = "0";
                }
                await SecureStorage.GetAsync("MobileNumber");
                // AccountType is sent empty and both countries are fixed to "IN"; the customer
                // number is read from the current login response.
                FSwitchFdCreationRequest fd = new FSwitchFdCreationRequest
                {
                    Scheme = scheme,
                    TenureInDays = Convert.ToInt32(date),
                    TenureInMonths = Convert.ToInt32(month),
                    Amount=  Convert.ToDouble(Amount),
                    TransferAccountNumber=DebitAccountNumber,
                    customerId=AppState.Current.LoginResponse.CustomerNumber,
                    AccountType="",
                     renewalFlag= Autorenew,
                     NomineeMinorFlag= MinorFlag,
                     NomineeName= NomineeName,
                     NomineeAddress1= NomineeAdd1,
                     NomineeAddress2= NomineeAdd2,
                     NomineeCountry= "IN",
                     NomineeState= statecode,
                     NomineeCityCode= citycode,
                    NomineeDateOfBirth= NomineeAge?.Replace("-", "/"),
                     NomineePinCode= NomineePinCode,
                     Relation= RelationPicked,
                     ProductCode=productcd,
                     GuardianName= Guardian,
                     GuardianAddress1= GuardianAdd1,
                     GuardianAddress2= GuardianAdd2,
                     GuardianCountry= "IN",
                     GuardianState= guardianstatecode,
                     GuardianCityCode= Guardiancitycode,
                     Guardianpincode= GuardianPinCode,
                     NomineeGuardianCode=RelationPickedGuard
                };
                FResponse resp = null;
                // A null reply from the client falls through to the outermost else branch.
                resp = await client.Invoke<FSwitchFdCreationRequest, FResponse>(fd, OblaVo.Globals.HeaderGlobal.Headers,"N");
                if (resp != null)
                {
                    if (resp.Error != null)
                    {
                        // A code of 0 in the envelope's Error object means the call went through;
                        // the actual outcome is then read from the deserialized body.
                        if (resp.Error.Code == 0)
                        {
                            UserDialogs.Instance.HideLoading();
                            // A body without a ResponseStatus would throw here and land in the
                            // catch block.
                            FSwitchFDCreationResponse RequestResult = JsonConvert.DeserializeObject<FSwitchFDCreationResponse>(resp.Body);
                            if (RequestResult.ResponseStatus.Message != null)
                            {
                                // Only a message containing "Success" counts as success; any other
                                // message shows the envelope's error message instead.
                                if (RequestResult.ResponseStatus.Message.Contains("Success"))
                                {
                                    // Example: "Success|Account No:12345&Maturity 10000" splits on
                                    // '|' into two parts, then the second splits on ':' into
                                    // "Account No" and "12345&Maturity 10000", giving the text
                                    // "Account No\n12345\nMaturity 10000".
                                    if (RequestResult.ResponseStatus.Message.Contains('|'))
                                    {
                                        string str;
                                        // Exactly one '|' is needed for the detailed formatting;
                                        // the part before it is dropped when the second part is
                                        // parsed further.
                                        string[] ID_Str = RequestResult.ResponseStatus.Message.Split('|');
                                        if (ID_Str.Count() == 2)
                                        {
                                            if (ID_Str[1].Contains(':'))
                                            {
                                                // The message holds a colon here, so the split
                                                // yields at least two parts; exactly two means a
                                                // label followed by its values.
                                                string[] acc_id = ID_Str[1].Split(':');
                                                if (acc_id.Count() == 2)
                                                {
                                                    str = acc_id[0];
                                                    // Each '&' in the value part becomes a line break,
                                                    // so several values appear on separate lines.
                                                    if (acc_id[1].Contains('&'))
                                                    {
                                                        str = str + "\n" + acc_id[1].Replace("&", "\n");
                                                        // Recurring deposits get a reminder to add a
                                                        // standing instruction; fixed deposits get nothing
                                                        // extra.
                                                        str = str + (Flag == "RD" ? "\nNote : Please add Standing Instruction for the RD Account" : "");
                                                        await PopupNavigation.Instance.PushAsync(new SuccessPopup(str, 1), true);
                                                    }
                                                    else
                                                    {
                                                        str = str + "\n" + acc_id[1];
                                                        str = str + (Flag == "RD" ? "\nNote : Please add Standing Instruction for the RD Account" : "");
                                                        await PopupNavigation.Instance.PushAsync(new SuccessPopup(str, 1), true);
                                                    }
                                                }
                                                else
                                                {
                                                    // More than one colon yields over two parts, and
                                                    // then only the text before the first colon is
                                                    // shown.
                                                    await PopupNavigation.Instance.PushAsync(new SuccessPopup(acc_id[0], 1), true);
                                                }
                                            }
                                            else
                                            {
                                                // Without a colon the two '|' parts are shown on
                                                // separate lines.
                                                await PopupNavigation.Instance.PushAsync(new SuccessPopup(ID_Str[0]+'\n'+ ID_Str[1], 1), true);
                                            }
                                        }
                                        else
                                        {
                                            // More than one '|' yields over two parts, and then
                                            // only the text before the first '|' is shown.
                                            await PopupNavigation.Instance.PushAsync(new SuccessPopup(ID_Str[0], 1), true);

                                        }
                                    }
                                    else
                                    {
                                        await PopupNavigation.Instance.PushAsync(new SuccessPopup(RequestResult.ResponseStatus.Message, 1), true);
                                    }
                                }
                                else
                                {
                                    // Code 0 with a message lacking "Success" still shows an error
                                    // popup built from the envelope's message.
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(resp.Error.Message, 0), true);
                                }
                            }
                            else
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(resp.Error.Message, 0), true);
                            }
                        }
                        else
                        {
                            // A non-zero code shows the envelope's own error message.
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(resp.Error.Message, 0), true);
                        }
                    }
                    else
                    {
                        // Here the envelope has no Error object, so the conditional access yields
                        // null and the generic message is shown.
                        UserDialogs.Instance.HideLoading();
                        if (resp.Error?.Message != null)
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(resp.Error.Message, 0), true);
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                        }
                    }
                }
                else
                {
                    // A null reply from the client leaves no message to show, so the generic error
                    // appears.
                    UserDialogs.Instance.HideLoading();
                    if (resp?.Error?.Message != null)
                    {
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(resp.Error.Message, 0), true);
                    }
                    else
                    {
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The loading indicator must be hidden here as well, because the exception may
                // occur while it is still shown.
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);

            }
        }
    }
}
