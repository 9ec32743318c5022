/*
 * Drives the bill-payment screens' transaction search, complaint registration, saved-payee
 * creation and payment-history lookup. Each command handler first checks the session against
 * AppState.setOlderDate and then stamps the current time. It then validates the bound input fields
 * in a fixed order and shows an error for the first one that fails. Requests go through a new
 * RestClient with HeaderGlobal.Headers, and the shared fresponse is checked for null, then for a
 * null Error, then for Error.Code 0; only code 0 leads to deserializing fresponse.Body. A loading
 * dialog is shown before each call and hidden on every outcome path, and results or failures are
 * reported through popups or AlertService.
 */
using Acr.UserDialogs;
using ElveTro.Models;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using PrineRo.Models;
using OblaVo.DependencyServices;
using OblaVo.Globals;
using OblaVo.Views;
using OblaVo.Views.BBPS;
using Newtonsoft.Json;
using Plugin.SimpleAudioPlayer;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.Http;
using Xamarin.Forms;

using FResponse = ElveTro.Models.FResponse;
using ResponseStatus = ElveTro.Models.ResponseStatus;

namespace OblaVo.ViewModels
{
    public partial class BBPSViewModel : BaseViewModel
    {
        public PaymentExactnessByBillerIdDto paymentexactness = new PaymentExactnessByBillerIdDto();
        public BBPSBillDetails billvalues = new BBPSBillDetails();

        public List<Category> billerlist = new List<Category>();
        public List<Biller> billername = new List<Biller>();
       
        public string amountEnableDisable = "";
        List<string> accountList_Data = new List<string>();
        public Dictionary<string, string> BBPsAccDetails = new Dictionary<string, string>();
        public String RRNtopost = "";
        public String detailsforreversal = "";
        
        Category getid = new Category();
        Biller getbillerid = new Biller();
        Biller getBillerMode = new Biller();

        public List<BeneficiaryDetails> BeneficaryList = new List<BeneficiaryDetails>();
       
        private String _selectcomplainreason = "";
        /// <summary>
        /// Captured once, when the view model is built, in the current culture's default date-time
        /// format. It does not advance if the view model lives past midnight.
        /// </summary>
        private string currentDate = DateTime.Today.ToString();
        /// <summary>
        /// Within this part, this instance is used only by the back-home handler to pop to the root
        /// page; the search handler pushes pages through NavigationService.
        /// </summary>
        NavigationService navigation = new NavigationService();

        private String _servicebased = "";
        private String _agentcomplainreason = "";
        private String _billercomplainreason = "";

        public bool flag = true;
        public bool bbpsFlag = true;

        public String _selecttranstransrefId = "";
        public String _transsearchselected = "";

        public String _transiderrortext = "";
        public String _transactonrefIderrortext = "";
        public String agentcomplainreasonerrortext = "";
        public String complaincbouterrortext = "";
        public String billercomplainreasonerrortext = "";

        public String _billerhistoryerrortext = "";
        public String _transtransrefIdErrortext = "";
        
        public String _servicetypecomplainreasonerrortext = "";
        public String _typecomplainreasonerrortext = "";

        public String _refidhistoryerrortext = "";

        private List<String> transactionList_Data = new List<String>();



        /// <summary>
        /// Binds each command to its handler. TransmobileCommand and TransIdCommand share
        /// onViewMobileTransClicked, which chooses the search mode from TransactionSearch. Both
        /// observable collections are created here before Init runs, and later code clears and
        /// refills them rather than replacing them, so bindings keep the same instances.
        /// </summary>
        public BBPSViewModel()
        {
          
            BackHomeCommand = new Command(onViewBackHomeClicked);
            TransmobileCommand = new Command(onViewMobileTransClicked);
            TransIdCommand = new Command(onViewMobileTransClicked);
            TranssubmitCommand = new Command(onTranssubmitClicked);
            PaymenthistransCommand = new Command(OnViewPaymentHisTransClicked);
            PaymenthisdateCommand = new Command(OnViewPaymentHisDateClicked);
            Transactiondetaillist_Data = new ObservableCollection<TransactionData>();
            PaymentHistorylist_Data = new ObservableCollection<PaymentHisData>();
            ServicesubmitCommand = new Command(OnViewServicesubmitClicked);
            SaveBeneCommand = new Command(OnClickSaveBeneCommand);
            PaymenthisViewAllCommand = new Command(OnClickPaymentHisViewAllCommand);
            Init();
        }

        /// <summary>
        /// Refreshes the session timestamp and then returns to the root page of the navigation
        /// stack.
        /// </summary>
        private async void onViewBackHomeClicked(object obj)
        {
            // The timeout check is handed the previous activity time, so it has to run before
            // setOlderDate is overwritten with the current time. Otherwise it would see the fresh
            // timestamp instead of the last activity.
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;

            await navigation.PoptoRootAsync();
        }

        /// <summary>
        /// Validates the search choice and opens SearchTransactionDetailsScreen in one of two
        /// modes. With "Transaction Id" only TransID is passed and the other three arguments are
        /// empty strings. With "Mobile" the ID is empty and the mobile number and both dates are
        /// passed. A selection containing neither text does nothing, and the mobile branch forwards
        /// its values without checking them.
        /// </summary>
        private async void onViewMobileTransClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;

            if (string.IsNullOrEmpty(TransactionSearch))
            {
                // Setting false before true makes the value really change even when the error was
                // already showing, so a setter that raises property-changed only on change still
                // notifies the view. The same pattern is used for every error flag below.
                TranssearchError = false;
                TranssearchError = true;
                TranssearchErrorText = "Please select the category";

            }
          
            else if (TransactionSearch.Contains("Transaction Id") && string.IsNullOrEmpty(TransID))
            {
                TransIdError = false;
                TransIdError = true;
                TransIdErrorText = "Please select the transaction ID";
            }
            else
            {
                // Contains is a substring test, so any picker text that includes "Transaction Id"
                // takes this branch. Because it is tested before "Mobile", a value containing both
                // is treated as an ID search.
                if (TransactionSearch.Contains("Transaction Id"))
                {
                    TransId = TransID;
                    await NavigationService.PushAsync(new SearchTransactionDetailsScreen(TransID, "", "", ""));
                }

                else if (TransactionSearch.Contains("Mobile"))
                {
                    // Mirrors the entered mobile number and dates into MobileNo, FromDate and
                    // ToDate before navigating; the page also receives the same values as
                    // constructor arguments.
                    MobileNo = TransMobileNo;
                    FromDate = Fromdate;
                    ToDate = Tilldate;
                    await NavigationService.PushAsync(new SearchTransactionDetailsScreen("", TransMobileNo, Fromdate, Tilldate));
                }
            }
        }

        /// <summary>
        /// Registers a transaction complaint. Checks run in the order reference ID, chosen reason,
        /// typed description, and only the first empty one gets its error. When all three are
        /// present, the chosen reason goes in Disposition and the typed text in Description.
        /// </summary>
        private async void onTranssubmitClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (string.IsNullOrEmpty(TransactonRefID))
            {
                TransactonRefIDError = false;
                TransactonRefIDError = true;
                TransactonRefIDErrorText = "Please select the Transaction RefID";
            }
            else if (string.IsNullOrEmpty(SelectComplainReason))
            {
                TransTransrefIDError = false;
                TransTransrefIDError = true;
                TransTransrefIDErrorText = "Please select the Compain Reason";

            }
            else if (string.IsNullOrEmpty(TypeComplainReason))
            {
                TypeComplainReasonError = false;
                TypeComplainReasonError = true;
                TypeComplainReasonErrorText = "Please Type the Complain Reason";
            }
            else
            {

                FSwitchRegisterTxnComplaintRequest req = new FSwitchRegisterTxnComplaintRequest
                {
                    TransactionRefId = TransactonRefID,
                    Description = TypeComplainReason,
                    Disposition = SelectComplainReason
                };
                // The response ladder is the same in every service call here. A null response or a
                // null Error both show the generic popup, and a non-zero Error.Code shows the
                // server's message. Only code 0 deserializes Body, and a Body that deserializes to
                // null just hides the loader with no message.
                try
                {
                    // Reset first so that, if Invoke throws, fresponse holds null rather than the
                    // result of an earlier call.
                    fresponse = null;
                    RestClient client = new RestClient();
                    UserDialogs.Instance.ShowLoading("");
                    fresponse = await client.Invoke<FSwitchRegisterTxnComplaintRequest, FResponse>(req, HeaderGlobal.Headers);
                    if (fresponse != null)
                    {
                        if (fresponse.Error != null)
                        {
                            if (fresponse.Error.Code == 0)
                            {
                                Complaintresponse = JsonConvert.DeserializeObject<Complaint>(fresponse.Body);
                                if (Complaintresponse != null)
                                {
                                    // On success this handler pushes the popup before hiding the
                                    // loader, while the service-complaint handler hides the loader
                                    // first.
                                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.SuccessPopup("Compalint ID :" + Complaintresponse.ComplaintId + "\nCompalint Status :" + Complaintresponse.ComplaintStatus, 0), true);
                                    UserDialogs.Instance.HideLoading();
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                }

                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                // Server-reported failures show Error.Message through
                                // AlertService; transport and unexpected failures use the generic
                                // ErrorPopup.
                                await AlertService.ShowErrorAlert(fresponse.Error.Message);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 1));
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 1));
                    }
                }
                catch (RestClientException httpEx)
                {
                    // Only a RestClientException clears the three inputs. Any other exception
                    // leaves them filled so the user can submit again.
                    TransactonRefID = "";
                    TypeComplainReason = "";
                    SelectComplainReason = "";

                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 1));
                }
                catch (Exception ex)
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 1));
                }
            }
        }
       
        /// <summary>
        /// Saves the current biller as a payee. The biller name and ID are read from static fields
        /// on BbpsDetailsScreen, and the mobile number and customer parameters from mobnotosms and
        /// customerparameters_, so the payee holds whatever was last stored in those.
        /// </summary>
        private async void OnClickSaveBeneCommand(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            SendBillFetchDetailsOther SenBillDetails = new SendBillFetchDetailsOther
            {
               Type = addPayeeType,
               BillerName = BbpsDetailsScreen.billername,
               BillerId = BbpsDetailsScreen.billerid,
               PaymentChannel = AppState.PaymentChannel,
               CustomerMobileNumber = mobnotosms,
               CustomerParameters = customerparameters_
            };

            // The payee details are sent as one JSON string inside the request's Json field rather
            // than as separate request properties.
            String SendBillFetchResponse_ = JsonConvert.SerializeObject(SenBillDetails);
 
            // Every double quote becomes a single quote, so {"Type":"x"} is sent as {'Type':'x'}.
            // Double quotes inside values are swapped as well.
            SendBillFetchResponse_ = SendBillFetchResponse_.Replace("\"", "'");

            String billername = BbpsDetailsScreen.billername;

            FSwitchSaveBeneficiaryDetailsRequest req = new FSwitchSaveBeneficiaryDetailsRequest
            {
                BeneficiaryName = BbpsDetailsScreen.billername,
                Json = SendBillFetchResponse_
            };
        
            try
            {
              
                fresponse = null;
                RestClient client = new RestClient();
                UserDialogs.Instance.ShowLoading("");
                fresponse = await client.Invoke<FSwitchSaveBeneficiaryDetailsRequest, FResponse>(req, HeaderGlobal.Headers);
                if (fresponse != null)
                {
                    if (fresponse.Error != null)
                    {
                        if (fresponse.Error.Code == 0)
                        {
                            ResponseStatusresponse = null;
                            ResponseStatusresponse = JsonConvert.DeserializeObject<ResponseStatus>(fresponse.Body);
                            if (ResponseStatusresponse != null)
                            {
                                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.SuccessPopup(ResponseStatusresponse.Message, 0), true);
                                UserDialogs.Instance.HideLoading();
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                            }

                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            // Unlike the complaint handlers, every failure here, including the
                            // server's own error message, is shown in ErrorPopup rather than
                            // AlertService.
                            await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(fresponse.Error.Message, 0), true);
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                }

            }
            catch (RestClientException httpEx)
            {
                // Neither failure path resets any state, so the same payee can be submitted again
                // directly.
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);
            }

            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);
            }

        }

        /// <summary>
        /// Loads payment history for the range FromdateHistory to TilldateHistory. A non-empty list
        /// is handed to BindViewAllHistory, which also hides the loader. A null or empty list, or
        /// any exception, clears the four history filters; a non-zero Error.Code leaves them as
        /// entered.
        /// </summary>
        private async void OnClickPaymentHisViewAllCommand(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
          
            // AgentId and CustomerMobileNumber are sent empty; only the two dates come from the
            // screen.
            FSwitchGetTransactionHistoryRequest req = new FSwitchGetTransactionHistoryRequest
            {
                 AgentId = "",
                 CustomerMobileNumber = "",
                 FromDate = FromdateHistory,
                 ToDate = TilldateHistory
                
            };
            try
            {
                RestClient client = new RestClient();
                UserDialogs.Instance.ShowLoading("");
                // Unlike the other handlers, fresponse is not reset before this call, so if Invoke
                // throws it keeps the previous call's value.
                fresponse = await client.Invoke<FSwitchGetTransactionHistoryRequest, FResponse>(req, HeaderGlobal.Headers);
                if (fresponse != null)
                {
                    if (fresponse.Error != null)
                    {
                        if (fresponse.Error.Code == 0)
                        {
                            payHisresponse = JsonConvert.DeserializeObject<List<PaymentHistory>>(fresponse.Body);
                            // Count is read only after the null check, so a Body of "null" and a
                            // Body of "[]" both reach the no-transactions branch.
                            if (payHisresponse != null && payHisresponse.Count!=0)
                            {
                                // The loader stays visible until BindViewAllHistory has filled the
                                // list.
                                BindViewAllHistory();
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await AlertService.ShowErrorAlert("No Transaction Found");
                                // After an empty result, the reference, biller and both date
                                // filters are reset so the form starts empty.
                                RefIdHistory = "";
                                BillerHistory = "";
                                FromdateHistory = "";
                                TilldateHistory = "";
                            }

                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await AlertService.ShowErrorAlert(fresponse.Error.Message);
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                }

            }
            catch (RestClientException httpEx)
            {
                RefIdHistory = "";
                BillerHistory = "";
                FromdateHistory = "";
                TilldateHistory = "";
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 1), true);
            }

            catch (Exception ex)
            {
                RefIdHistory = "";
                BillerHistory = "";
                FromdateHistory = "";
                TilldateHistory = "";
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 1), true);
            }

        }

        /// <summary>
        /// Rebuilds PaymentHistorylist_Data from payHisresponse. It clears the list first, so a
        /// repeated search replaces the rows instead of appending to them. It expects
        /// payHisresponse to be non-null: a null list throws at the loop and lands in the general
        /// catch, which hides the loader and shows the error popup. The popup pushes are not
        /// awaited because the method is synchronous.
        /// </summary>
        public void BindViewAllHistory()
        {
            try
            {
                PaymentHistorylist_Data.Clear();
                foreach (var paydata in payHisresponse)
                {
                PaymentHistorylist_Data.Add(new PaymentHisData
                {
                    PaymentDate = paydata.PaymentDate,
                    BillerName = paydata.BillerName,
                    Amount = paydata.Amount,
                    PaymentMode = paydata.PaymentMode,
                    Status = paydata.ResponseCode,

                });
                }
                // Hides the loader that OnClickPaymentHisViewAllCommand left open on its success
                // path.
                UserDialogs.Instance.HideLoading();
            }
            catch (RestClientException httpEx)
            {
                UserDialogs.Instance.HideLoading();
                PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 1), true);
            }

            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 1), true);
            }
        }

        /// <summary>
        /// Registers a service complaint against the agent or the biller. Two validation chains run
        /// one after the other. The first sends an AGENT request when ServiceBased is "Agent"; the
        /// second runs on every call and sends a request with an empty ParticipationType when
        /// ServiceBased is "Biller". Each chain stops at its first empty field. Both requests put
        /// the chosen reason in Description and the typed text in ServiceReson, with AgentId and
        /// BillerId empty.
        /// </summary>
        private async void OnViewServicesubmitClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (string.IsNullOrEmpty(ServiceBased))
            {
                ComplainAboutError = false;
                ComplainAboutError = true;
                ComplainAboutErrorText = "Please select the Complain";
            }
            else if (string.IsNullOrEmpty(AgentComplainReason))
            {
                AgentComplainReasonError = false;
                AgentComplainReasonError = true;
                AgentComplainReasonErrorText = "Please select the Complain Reason";
            }

            else if (string.IsNullOrEmpty(ServiceTypeComplainReason))
            {
                ServiceTypeComplaintError = false;
                ServiceTypeComplaintError = true;
                ServiceTypeComplainReasonErrorText = "Please Type Your Complaints";
            }
            else if (ServiceBased == "Agent")
            {
                // Reached only when ServiceBased equals "Agent" exactly, compared
                // case-sensitively; any other non-empty value skips this request and goes on to
                // the second chain.
                FSwitchRegisterServiceComplaintRequest req = new FSwitchRegisterServiceComplaintRequest
                {
                    AgentId = "",
                    BillerId = "",
                    Description = AgentComplainReason,
                    ParticipationType = "AGENT",
                    ServiceReson = ServiceTypeComplainReason
                };
                try
                {
                    fresponse = null;
                    RestClient client = new RestClient();
                    UserDialogs.Instance.ShowLoading("");
                    fresponse = await client.Invoke<FSwitchRegisterServiceComplaintRequest, FResponse>(req, HeaderGlobal.Headers);
                    if (fresponse != null)
                    {
                        if (fresponse.Error != null)
                        {
                            if (fresponse.Error.Code == 0)
                            {
                                Complaintresponse = JsonConvert.DeserializeObject<Complaint>(fresponse.Body);
                                if (Complaintresponse != null)
                                {
                                    // Here the loader is hidden before the success popup opens.
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.SuccessPopup("Compalint ID :" + Complaintresponse.ComplaintId + "\nCompalint Status :" + Complaintresponse.ComplaintStatus, 0), true);
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                }


                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await AlertService.ShowErrorAlert(fresponse.Error.Message);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 1));
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 1));
                    }
                }
                catch (RestClientException httpEx)
                {
                    // This catch resets TransactonRefID, TypeComplainReason and
                    // SelectComplainReason, the same three fields as the transaction-complaint
                    // handler. The agent reason and typed complaint are left as entered.
                    TransactonRefID = "";
                    TypeComplainReason = "";
                    SelectComplainReason = "";
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 1));
                }
                catch (Exception ex)
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 1));
                }
            }

            // This chain is not an else of the one above, so it runs after the agent request has
            // completed or failed, and it checks ServiceBased again.
            if (string.IsNullOrEmpty(ServiceBased))
            {
                ComplainAboutError = false;
                ComplainAboutError = true;
                ComplainAboutErrorText = "Please select the Complain";
            }
            else if (string.IsNullOrEmpty(BillerComplainReason))
            {
                BillerComplainReasonError = false;
                BillerComplainReasonError = true;
                BillerComplainReasonErrorText = "Please select the Complain Reason";
            }
            else if (string.IsNullOrEmpty(ServiceTypeComplainReason))
            {
                ServiceTypeComplaintError = false;
                ServiceTypeComplaintError = true;
                ServiceTypeComplainReasonErrorText = "Please Type Your Complaints";
            }
            else if (ServiceBased == "Biller")
            {
                // ParticipationType is left empty for a biller complaint, whereas the agent branch
                // sends "AGENT".
                FSwitchRegisterServiceComplaintRequest req = new FSwitchRegisterServiceComplaintRequest
                {
                    AgentId = "",
                    BillerId = "",
                    Description = BillerComplainReason,
                    ParticipationType = "",
                    ServiceReson = ServiceTypeComplainReason
                };
                try
                {
                    RestClient client = new RestClient();
                    UserDialogs.Instance.ShowLoading("");
                    fresponse = await client.Invoke<FSwitchRegisterServiceComplaintRequest, FResponse>(req, HeaderGlobal.Headers);
                    if (fresponse != null)
                    {
                        if (fresponse.Error != null)
                        {
                            if (fresponse.Error.Code == 0)
                            {
                                Complaintresponse = JsonConvert.DeserializeObject<Complaint>(fresponse.Body);
                                if (Complaintresponse != null)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.SuccessPopup("Compalint ID :" + Complaintresponse.ComplaintId + "\nCompalint Status :" + Complaintresponse.ComplaintStatus, 0), true);
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await AlertService.ShowErrorAlert(fresponse.Error.Message);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 1));
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 1));
                    }
                }
                catch (RestClientException httpEx)
                {
                    // Same three-field reset as the agent branch's RestClientException handler.
                    TransactonRefID = "";
                    TypeComplainReason = "";
                    SelectComplainReason = "";
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 1));
                }
                catch (Exception ex)
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 1));
                }
            }

        }
    }
}
