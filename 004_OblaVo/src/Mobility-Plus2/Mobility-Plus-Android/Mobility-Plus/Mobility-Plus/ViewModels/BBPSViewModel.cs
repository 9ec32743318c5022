/*
 * Backs the bill-payment (BBPS) screens: it fetches a bill for a biller, the BBPS account details,
 * saved beneficiaries and a biller's payment-amount rule, then exposes form fields, validation
 * flags and commands for binding. Each fetch builds a request DTO, sends it through
 * RestClient.Invoke with the global headers, and reads the FResponse the same way. A null response
 * or null Error shows a generic popup. Error.Code 0 means the JSON Body is deserialized, and any
 * other code is treated as a failure. Results are left in shared class state (fresponse, bbpsFlag,
 * BBPsAccDetails, PayeeList, beneficiariesList), so only one fetch should run at a time.
 */
using System;
using Xamarin.Forms;
using System.Collections.Generic;
using System.Linq;
using ElveTro.Models;
using Xamarin.Essentials;
using Acr.UserDialogs;
using OblaVo.Interfaces;
using Newtonsoft.Json;
using OblaVo.Views.BBPS;
using PrineRo.FHttpClient.AppState;
using System.Globalization;
using System.Collections.ObjectModel;
using ElveTro.Models.BillDesk;
using Rg.Plugins.Popup.Services;
using PrineRo.Components;
using System.Threading.Tasks;
using PrineRo.FHttpClient;

namespace OblaVo.ViewModels
{
    public partial class BBPSViewModel : BaseViewModel
    {
        /// <summary>
        /// Fetches the current bill for biller_id and copies its fields into the view model's bill
        /// properties and detail collections. Success sets bbpsFlag to true, and every failure sets
        /// it to false and shows an error popup. Only biller_id from the parameters goes into the
        /// request.
        /// </summary>
        public async Task<SendBillFetchDto> GetBillDetails(string biller_id, string customer_parameters,string mobnotosms)
        {
            // Starts as an empty DTO, so every failure path returns this empty instance rather
            // than null. On success it is replaced by the deserialized body, which is null if the
            // body is the JSON literal null.
            SendBillFetchDto mainsendbillfetchreq1 = new SendBillFetchDto();
            try
            {


                // The mobile number read from SecureStorage goes both into the request and into
                // the MobileNo property through the chained assignment. Aadhaar and PAN are always
                // sent as null.
                BillFetchAppRequest Req = new BillFetchAppRequest
                {
                    DeviceIp = Xamarin.Forms.DependencyService.Get<IIPAddressManager>().GetIPAddress(),
                    Imei = await SecureStorage.GetAsync("IMEI"),
                    CustomerMobile = MobileNo = await SecureStorage.GetAsync("MobileNumber"),
                    CustomerName = AppState.Current.LoginResponse.CustomerName,
                    CustomerEmail = AppState.Current.LoginResponse.EmailId,
                    CustomerAdhaar = null,
                    CustomerPan = null,
                    BillerId = biller_id
                };


                RestClient fclient = new RestClient();
                // fresponse is a shared field. Clearing it before the await means that if Invoke
                // throws, it does not keep the previous call's response.
                fresponse = null;
                // Every exit below, including both catch blocks, calls HideLoading, so the spinner
                // is always dismissed. An exception thrown before this point also reaches a catch
                // that hides it, which does no harm.
                UserDialogs.Instance.ShowLoading("Processing .. ");
                fresponse = await fclient.Invoke<BillFetchAppRequest, FResponse>(Req, Globals.HeaderGlobal.Headers, "N");
                if (fresponse != null)
                {
                    if (fresponse.Error != null)
                    {
                        // Error.Code 0 is the only success signal. The payload is the JSON string
                        // in Body, not the FResponse itself.
                        if (fresponse.Error.Code == 0)

                        {
                            var response = JsonConvert.DeserializeObject<SendBillFetchDto>(fresponse.Body);
                            mainsendbillfetchreq1 = response;

                            if (mainsendbillfetchreq1 != null)
                            {

                                bbpsFlag = true;
                                // The stored biller name is cleared on success and on every
                                // failure branch. It stays unchanged only when the body
                                // deserializes to null.
                                BillerNameScreen.BillerNamevalue = null;
                                bilduedt = mainsendbillfetchreq1.BillDueDate;
                                billamountOndate = mainsendbillfetchreq1.BillAmount;
                                billamountLateDate = mainsendbillfetchreq1.BillAmount;
                                billdate = mainsendbillfetchreq1.BillDate;
                                billnumber = mainsendbillfetchreq1.BillNumber;
                                customername = mainsendbillfetchreq1.CustomerName;
                                billperiod = mainsendbillfetchreq1.BillPeriod;
                                tansId = mainsendbillfetchreq1.TransactionId;

                                // If any of the three lists is null, Count() throws
                                // ArgumentNullException. The generic catch then turns a partially
                                // copied bill into a failure, with bbpsFlag false and an error
                                // popup.
                                addinfoCount = mainsendbillfetchreq1.additionalInfo.Count();
                                billerdetailsCount = mainsendbillfetchreq1.billDetails.Count();
                                customerparamsCount = mainsendbillfetchreq1.customerParamsDetails.Count();
                                // Nothing here clears addInfo, billDetailss or customerParDetails
                                // first. A second successful fetch appends its entries after those
                                // of the first, so 2 rows from each of two calls give 4.
                                for (var i = 0; i < mainsendbillfetchreq1.additionalInfo.Count(); i++)
                                {
                                    addInfo.Add(new AdditionalInfoBillFetch
                                    {
                                        parameter_name = mainsendbillfetchreq1.additionalInfo[i].Name,
                                        value = mainsendbillfetchreq1.additionalInfo[i].Value
                                    });
                                }
                                // Copies each bill detail name/value pair into a new BillDetail,
                                // so the bound list does not share objects with the DTO.
                                for (var i = 0; i < mainsendbillfetchreq1.billDetails.Count(); i++)
                                {
                                    billDetailss.Add(new BillDetail
                                    {
                                        Name = mainsendbillfetchreq1.billDetails[i].Name,
                                        Value = mainsendbillfetchreq1.billDetails[i].Value
                                    });
                                }
                                // Same copy for the customer parameters the biller echoes back.
                                // customerparamsCount holds the count taken before these rows are
                                // appended.
                                for (var i = 0; i < mainsendbillfetchreq1.customerParamsDetails.Count(); i++)
                                {
                                    customerParDetails.Add(new CustomerParamsDetail
                                    {
                                        Name = mainsendbillfetchreq1.customerParamsDetails[i].Name,
                                        Value = mainsendbillfetchreq1.customerParamsDetails[i].Value
                                    });
                                }
                            }

                        

                            UserDialogs.Instance.HideLoading();
                        }
                        else
                        {
                            // Server-side failure: the message from the response itself is shown,
                            // not the generic text.
                            BillerNameScreen.BillerNamevalue = null;
                            bbpsFlag = false;
                            UserDialogs.Instance.HideLoading();

                            await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(fresponse.Error.Message));
                        }
                    }
                    else
                    {
                        // A response without an Error object is treated like a failed call,
                        // because there is no code to check.
                        BillerNameScreen.BillerNamevalue = null;
                        bbpsFlag = false;
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong));
                    }
                }
                else
                {
                    BillerNameScreen.BillerNamevalue = null;
                    bbpsFlag = false;
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong));
                }

            }
            catch (RestClientException ex)
            {
                BillerNameScreen.BillerNamevalue = null;
                bbpsFlag = false;
                ex.ToString();
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong));
            }
            catch (Exception)
            {
                BillerNameScreen.BillerNamevalue = null;
                bbpsFlag = false;
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong));
            }
            // Callers cannot use the return value to tell success from failure, because failures
            // return an empty DTO. bbpsFlag carries that outcome.
            return mainsendbillfetchreq1;
        }


        /// <summary>
        /// Loads the BBPS account details as a string-to-string map and returns BBPsAccDetails.
        /// That field changes only when Code is 0 and the body deserializes to a non-null
        /// dictionary. On any failure the previous value, possibly null, is returned after an error
        /// is shown.
        /// </summary>
        public async Task<Dictionary<String, String>> GetBBPSAccount()
        {
           

            try
            {
                // The request carries nothing but a fixed Key string. The server's answer is a
                // flat JSON object of string values.
                FSwitchBBPSAccountDetailsRequest freq = new FSwitchBBPSAccountDetailsRequest
                {
                    Key = "BBPSACDETAILS"
                };

                var fclient = new RestClient();
                fresponse = null;
                // Unlike GetBillDetails, no loading dialog is shown here, yet some branches below
                // call HideLoading. They dismiss whatever dialog is open at that moment.
                fresponse = await fclient.Invoke<FSwitchBBPSAccountDetailsRequest, FResponse>(freq, Globals.HeaderGlobal.Headers, "N");
                if (fresponse != null)
                {
                    if (fresponse.Error != null)
                    {
                        if (fresponse.Error.Code == 0)
                        {
                            // dictionaryresponse is a shared field, so it keeps the last
                            // deserialized map even on later failed calls that do not reach this
                            // line.
                            dictionaryresponse = JsonConvert.DeserializeObject<Dictionary<string, string>>(fresponse.Body);
                            if (dictionaryresponse != null)
                            {
                                BBPsAccDetails = dictionaryresponse;
                            }
                            else
                            {
                                // Code 0 but a null body: a non-empty server message is shown
                                // through AlertService, and otherwise the generic popup.
                                if (string.IsNullOrEmpty(fresponse.Error.Message))
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong));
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
                            // A non-zero code uses the same message-or-generic choice as above,
                            // but without calling HideLoading.
                            if (string.IsNullOrEmpty(fresponse.Error.Message))
                            {
                                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong));
                            }
                            else
                            {
                                await AlertService.ShowErrorAlert(fresponse.Error.Message);
                            }
                        }
                    }
                    else
                    {
                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong));
                    }
                }
                else
                {
                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong));
                }
            }
            catch (RestClientException ex)
            {
                ex.ToString();
                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong));
            }
            catch (Exception)
            {
                // Only the generic catch resets flag. A RestClientException leaves it as it was.
                flag = false;
                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong));
            }
            return BBPsAccDetails;
        }
        /// <summary>
        /// Loads the saved beneficiaries into PayeeList and sets BeneLabel, ViewAllEnable and
        /// bbpsFlag for the list view. It is async void, so callers cannot await it, and the
        /// outcome is seen only through these bound properties. Exceptions are caught inside.
        /// </summary>
        public async void GetAllBBPSBenf()
        {
            // PayeeList is emptied before the request, so the old list does not stay on screen
            // during a slow call or after a failure.
            PayeeList.Clear();
            try
            {
                FSwitchGetBeneficiaryDetailsRequest freq = new FSwitchGetBeneficiaryDetailsRequest
                {
                    Key = "BENFDETAILS"
                };
                var fclient = new RestClient();
                fresponse = await fclient.Invoke<FSwitchGetBeneficiaryDetailsRequest, FResponse>(freq, Globals.HeaderGlobal.Headers, "N");
                if (fresponse != null)
                {
                    if (fresponse.Error != null)
                    {
                        if (fresponse.Error.Code == 0)
                        {
                            listbenedetailsresponse = JsonConvert.DeserializeObject<List<BeneficiaryDetails>>(fresponse.Body);
                            // BeneficaryList gets the raw deserialized list, which is null if the
                            // body is null. PayeeList gets the copies made below.
                            BeneficaryList = listbenedetailsresponse;
                            if (listbenedetailsresponse != null)
                            {

                                BeneLabel = "My Beneficiaries";


                                foreach (var item in listbenedetailsresponse)
                                {
                                    // Each entry is copied with only five fields kept and a fresh
                                    // random BGColor. The same beneficiary can get a different
                                    // colour on each load.
                                    PayeeList.Add(new BeneficiaryDetails { BeneficiaryName = item.BeneficiaryName, MobileNo = item.MobileNo, JsonUrl = item.JsonUrl, LogDateTime = item.LogDateTime, BGColor = GenerateColor() });
                                }
                                // This assigns the same collection instance, not a copy. Later
                                // Clear calls on beneficiariesList also empty PayeeList.
                                beneficiariesList = PayeeList;
                                BeneLabel = "My Beneficiaries";
                                ViewAllEnable = true;
                            }

                            else
                            {

                                // Both branches of this check, and of the one for non-zero codes
                                // below, do the same thing: they show the empty-list state whether
                                // or not the server sent a message. No popup is shown on any
                                // failure in this method.
                                if (string.IsNullOrEmpty(fresponse.Error.Message))
                                {
                                    bbpsFlag = false;
                                    BeneLabel = "No Beneficaries Present";
                                    ViewAllEnable = false;
                                    // The null check lets this run before beneficiariesList has
                                    // ever been assigned.
                                    if (beneficiariesList != null && beneficiariesList.Count() != 0)
                                    {
                                        beneficiariesList.Clear();
                                    }
                                }
                                else
                                {
                                    bbpsFlag = false;
                                    BeneLabel = "No Beneficaries Present";
                                    ViewAllEnable = false;

                                    if (beneficiariesList != null && beneficiariesList.Count() != 0)
                                    {
                                        beneficiariesList.Clear();
                                       

                                    }
                                }

                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(fresponse.Error.Message))
                            {
                                bbpsFlag = false;
                                BeneLabel = "No Beneficaries Present";
                                ViewAllEnable = false;
                                if (beneficiariesList != null && beneficiariesList.Count() != 0)
                                {
                                    beneficiariesList.Clear();
                                }
                            }
                            else
                            {
                                bbpsFlag = false;
                                BeneLabel = "No Beneficaries Present";
                                ViewAllEnable = false;
                                if (beneficiariesList != null && beneficiariesList.Count() != 0)
                                {
                                    beneficiariesList.Clear();
                                }
                            }
                        }
                    }
                    else
                    {
                        bbpsFlag = false;
                        BeneLabel = "No Beneficaries Present";
                        ViewAllEnable = false;

                        // A response with no Error object is treated as an empty list.
                        if (beneficiariesList.Count() != 0)
                        {
                            beneficiariesList.Clear();

                        }
                    }
                }
                else
                {
                    bbpsFlag = false;
                    BeneLabel = "No Beneficaries Present";
                    ViewAllEnable = false;

                    // This is the only place in this method that calls HideLoading, and it runs
                    // only when the response is null.
                    UserDialogs.Instance.HideLoading();
                    if (beneficiariesList.Count() != 0)
                    {
                        beneficiariesList.Clear();
                    }
                }
            } 

            catch (RestClientException ex)
            {
                bbpsFlag = false;
                BeneLabel = "No Beneficaries Present";
                ViewAllEnable = false;
                ex.ToString();
                if (beneficiariesList.Count() != 0)
                {
                    beneficiariesList.Clear();
                }
            }
            catch (Exception)
            {
                // The generic catch sets the empty-list state but leaves beneficiariesList as it
                // is. PayeeList was already cleared at the start.
                bbpsFlag = false;
                BeneLabel = "No Beneficaries Present";
                ViewAllEnable = false;

            }
        }
        /// <summary>
        /// Asks the server how exact a payment amount must be for billerID. Returns the
        /// deserialized DTO, or null on any failure after showing an error. There is no try/catch,
        /// so exceptions from Invoke reach the caller.
        /// </summary>
        public async Task<PaymentExactnessByBillerIdDto> AmountByBillerID(string billerID)
        {
            FSwitchGetPaymentAmountExactnessByBillerIdRequest freq = new FSwitchGetPaymentAmountExactnessByBillerIdRequest
            {
                BillerId = billerID
            };

            RestClient fclient = new RestClient();
            // Reset first so that every non-success path returns null and not the previous
            // biller's result.
            paymentexactnessbybilleriddtoresponse = null;
            fresponse = await fclient.Invoke<FSwitchGetPaymentAmountExactnessByBillerIdRequest, FResponse>(freq, Globals.HeaderGlobal.Headers, "N");

            if (fresponse != null)
            {
                if (fresponse.Error != null)
                {
                    if (fresponse.Error.Code == 0)
                    {
                        paymentexactnessbybilleriddtoresponse = JsonConvert.DeserializeObject<PaymentExactnessByBillerIdDto>(fresponse.Body);

                    }
                    else
                    {
                        // A non-empty server message goes through AlertService, and an empty one
                        // falls back to the generic error popup.
                        if (string.IsNullOrEmpty(fresponse.Error.Message))
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong));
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
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong));
                }
            }
            else
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong));
            }
            return paymentexactnessbybilleriddtoresponse;
        }
        /// <summary>
        /// Returns a random "#RRGGBB" string whose channels are each in 0..126, and rejects colours
        /// where all three channels are below 50.
        /// </summary>
        private static string GenerateColor()
        {
            // Create a new random color
            Random random = new Random();
            string color;

            // do/while guarantees at least one draw. It repeats only while the colour is too dark,
            // which happens for about 1 in 17 draws of the 64 even values per channel, because 25
            // of those values are below 50.
            do
            {
                // Next(0x808080) gives 0..0x80807F, and the mask keeps only even values up to 0x7E
                // in each byte. For example, 0x123456 stays "#123456" (18, 52, 86) and is
                // accepted, while 0x102030 gives (16, 32, 48) and is drawn again. X6 pads to six
                // digits, so "#00001E" keeps its leading zeros.
                color = string.Format("#{0:X6}", random.Next(0x808080) & 0x7e7e7e);
            } while (IsAlmostBlack(color));

            return color;
        }

        /// <summary>
        /// Expects the exact "#RRGGBB" layout produced by GenerateColor. Substring offsets 1, 3 and
        /// 5 skip the leading '#'.
        /// </summary>
        private static bool IsAlmostBlack(string color)
        {
            // Convert the color string to RGB values
            int r = int.Parse(color.Substring(1, 2), NumberStyles.HexNumber);
            // Green is parsed from hex characters 3 and 4. For "#123456" that is "34", which gives
            // 52.
            int g = int.Parse(color.Substring(3, 2), NumberStyles.HexNumber);
            // Blue is parsed from hex characters 5 and 6. For "#123456" that is "56", which gives
            // 86, so this colour is not almost black.
            int b = int.Parse(color.Substring(5, 2), NumberStyles.HexNumber);

            // Check if the color is almost black
            return r < 50 && g < 50 && b < 50;
        }
        /// <summary>
        /// Payment-history rows for binding. It is an auto-property, so it stays null until
        /// something assigns a collection.
        /// </summary>
        public ObservableCollection<PaymentHisData> PaymentHistorylist_Data { get; set; }
        public ObservableCollection<TransactionData> Transactiondetaillist_Data { get; set; }
        /// <summary>
        /// Date input controls for the search range, held as properties so the view model can read
        /// the chosen dates.
        /// </summary>
        public FinDateTextField fromdate { get; set; }
        public FinDateTextField tilldate { get; set; }
        /// <summary>
        /// Each string and bool property below wraps a private backing field through the base
        /// class's SetProperty, so the view is told of changes.
        /// </summary>
        public string SelectComplainReason
        {
            get => _selectcomplainreason;
            set => SetProperty(ref _selectcomplainreason, value);

        }
        public string ServiceBased
        {
            get => _servicebased;
            set => SetProperty(ref _servicebased, value);

        }
        public string AgentComplainReason
        {
            get => _agentcomplainreason;
            set => SetProperty(ref _agentcomplainreason, value);

        }
        public string BillerComplainReason
        {
            get => _billercomplainreason;
            set => SetProperty(ref _billercomplainreason, value);

        }
        public string TranssearchErrorText
        {
            get => _transsearcherrortext;
            set => SetProperty(ref _transsearcherrortext, value);

        }
        public string SelectTransTransrefID
        {
            get => _selecttranstransrefId;
            set => SetProperty(ref _selecttranstransrefId, value);

        }
        public string TranssearchSelected
        {
            get => _transsearchselected;
            set => SetProperty(ref _transsearchselected, value);
        }
        /// <summary>
        /// Validation fields come in pairs: a bool that marks the input as invalid and a matching
        /// ...ErrorText string for the message.
        /// </summary>
        public bool ServiceTypeComplaintError
        {
            get => _servicetypecomplainterror;
            set => SetProperty(ref _servicetypecomplainterror, value);

        }
        public bool TypeComplainReasonError
        {
            get => _typecomplainreasonerror;
            set => SetProperty(ref _typecomplainreasonerror, value);
        }
        public bool TranssearchError
        {
            get => _transsearcherror;
            set => SetProperty(ref _transsearcherror, value);
        }
        /// <summary>
        /// Fromdate and Tilldate are kept apart from FromdateHistory and TilldateHistory, so the
        /// transaction search and the history search hold separate date ranges.
        /// </summary>
        public string Fromdate
        {
            get => _fromdate;
            set => SetProperty(ref _fromdate, value);
        }
        public string Beneficiaryname
        {
            get => _beneficiaryname;
            set => SetProperty(ref _beneficiaryname, value);
        }

        public bool BillerHistoryError
        {
            get => _billerhistoryerror;
            set => SetProperty(ref _billerhistoryerror, value);
        }
        public bool FromDateError
        {
            get => _FromdateError;
            set => SetProperty(ref _FromdateError, value);

        }
        public bool TransIdError
        {
            get => _transiderror;
            set => SetProperty(ref _transiderror, value);
        }
        public string TransIdErrorText
        {
            get => _transiderrortext;
            set => SetProperty(ref _transiderrortext, value);

        }
        public bool TransactonRefIDError
        {
            get => _transactonrefIderror;
            set => SetProperty(ref _transactonrefIderror, value);
        }
        public string TransactonRefIDErrorText
        {
            get => _transactonrefIderrortext;
            set => SetProperty(ref _transactonrefIderrortext, value);

        }
        public bool TransTransrefIDError
        {
            get => _transtransrefIdError;
            set => SetProperty(ref _transtransrefIdError, value);
        }
        public bool TillDateError
        {
            get => _tilldateerror;
            set => SetProperty(ref _tilldateerror, value);

        }
        public string AgentComplainReasonErrorText
        {
            get => agentcomplainreasonerrortext;
            set => SetProperty(ref agentcomplainreasonerrortext, value);
        }
        public string ComplainAboutErrorText
        {
            get => complaincbouterrortext;
            set => SetProperty(ref complaincbouterrortext, value);

        }
        public string BillerComplainReasonErrorText
        {
            get => billercomplainreasonerrortext;
            set => SetProperty(ref billercomplainreasonerrortext, value);
        }
        public bool ComplainAboutError
        {
            get => _complainabouterror;
            set => SetProperty(ref _complainabouterror, value);
        }
        public bool BillerComplainReasonError
        {
            get => _billercomplainreasonerror;
            set => SetProperty(ref _billercomplainreasonerror, value);

        }
        public bool AgentComplainReasonError
        {
            get => _agentcomplainreasonerror;
            set => SetProperty(ref _agentcomplainreasonerror, value);

        }
        public bool BillerNameError
        {
            get => _billernameerror;
            set => SetProperty(ref _billernameerror, value);
        }
        public bool BillerCategoryError
        {
            get => _billercategoryerror;
            set => SetProperty(ref _billercategoryerror, value);

        }
        public string FromDateHisErrorText
        {
            get => _fromdatehiserrortext;
            set => SetProperty(ref _fromdatehiserrortext, value);
        }
        public string TillDateHisErrorText
        {
            get => _tilldatehiserrortext;
            set => SetProperty(ref _tilldatehiserrortext, value);
        }
        /// <summary>
        /// Flag and message (RefIdHistoryErrorText) for the reference-ID field on the history
        /// search.
        /// </summary>
        public bool RefIdHistoryError
        {
            get => _refddhistoryerror;
            set => SetProperty(ref _refddhistoryerror, value);

        }
        public string BillerHistoryErrorText
        {
            get => _billerhistoryerrortext;
            set => SetProperty(ref _billerhistoryerrortext, value);

        }
        public string TransTransrefIDErrorText
        {
            get => _transtransrefIdErrortext;
            set => SetProperty(ref _transtransrefIdErrortext, value);

        }
        public string ServiceTypeComplainReason
        {
            get => _servicetypecomplainreason;
            set => SetProperty(ref _servicetypecomplainreason, value);
        }
        public string ServiceTypeComplainReasonErrorText
        {
            get => _servicetypecomplainreasonerrortext;
            set => SetProperty(ref _servicetypecomplainreasonerrortext, value);
        }
        public string TypeComplainReasonErrorText
        {
            get => _typecomplainreasonerrortext;
            set => SetProperty(ref _typecomplainreasonerrortext, value);
        }
        public string RefIdHistoryErrorText
        {
            get => _refidhistoryerrortext;
            set => SetProperty(ref _refidhistoryerrortext, value);
        }
        public string TilldateHistory
        {
            get => _tilldatehistory;
            set => SetProperty(ref _tilldatehistory, value);

        }
        public string FromdateHistory
        {
            get => _fromdatehistory;
            set => SetProperty(ref _fromdatehistory, value);

        }
        public string Tilldate
        {
            get => _tilldate;
            set => SetProperty(ref _tilldate, value);
        }
        public string TransMobileNo
        {
            get => _transmobileno;
            set => SetProperty(ref _transmobileno, value);
        }
        /// <summary>
        /// Transaction ID typed by the user. TransIdError and TransIdErrorText validate it.
        /// </summary>
        public string TransID
        {
            get => _transid;
            set => SetProperty(ref _transid, value);
        }
        public string SelectComplainAbout
        {
            get => _selectcomplainabout;
            set => SetProperty(ref _selectcomplainabout, value);

        }
        public string TypeComplainReason
        {
            get => _typecomplainreason;
            set => SetProperty(ref _typecomplainreason, value);
        }
        public string RefIdHistory
        {
            get => _refidhistory;
            set => SetProperty(ref _refidhistory, value);

        }
        public string BillerHistory
        {
            get => _billerhistory;
            set => SetProperty(ref _billerhistory, value);
        }
        /// <summary>
        /// Transaction reference ID input. TransactonRefIDError and TransactonRefIDErrorText are
        /// its validation pair.
        /// </summary>
        public string TransactonRefID
        {
            get => _transactonrefid;
            set => SetProperty(ref _transactonrefid, value);

        }
        public string TransactionSearch
        {
            get => _transactionsearch;
            set => SetProperty(ref _transactionsearch, value);

        }
        /// <summary>
        /// The commands are get-only, so they can be assigned only in a constructor of this class.
        /// </summary>
        public Xamarin.Forms.Command PaymenthistransCommand { get; }
        public Xamarin.Forms.Command PaymenthisdateCommand { get;  }
        public Xamarin.Forms.Command TranssubmitCommand { get; }
        public Xamarin.Forms.Command BackHomeCommand { get; }
        public Xamarin.Forms.Command TransmobileCommand { get; }
        public Xamarin.Forms.Command ServicesubmitCommand { get; }
        public Xamarin.Forms.Command TransIdCommand { get; }
        public Xamarin.Forms.Command SaveBeneCommand { get; }
        public Xamarin.Forms.Command PaymenthisViewAllCommand { get; }
        /// <summary>
        /// Each read builds a new ObservableCollection copied from transactionList_Data. Changes
        /// made to the returned collection never reach the source list, and a binding sees a fresh
        /// instance every time it reads the property.
        /// </summary>
        public ObservableCollection<string> TransactionList_Data => new ObservableCollection<string>(transactionList_Data);
    }
}
