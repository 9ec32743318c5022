/*
 * Drives the money-transfer screen. The constructor loads recent transaction history for the
 * primary account and fills the account picker from the logged-in user's account details. Commands
 * send taps to transfer screens, payee screens or account-choice popups. Payee data comes from a
 * VIEW request in GetPayeeList, lands in payeeRecordresponse, and BindPayeeList splits it into
 * A2A, P2A and combined collections. Saving a beneficiary sends an ADD request built from static
 * fields on MoneyTransferReceipt and, on success, sets static flags that other pages and
 * GetPayeeList read. Most handlers first pass the previous activity time to
 * TSession.sessionTimeOut and then reset AppState.setOlderDate to now.
 */
using ElveTro.Models;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using PrineRo.Popup;
using PrineRo.Views;
using PrineRo.Views.Transfer;
using OblaVo.DependencyServices;
using OblaVo.Globals;
using OblaVo.Popup;
using OblaVo.Views.ManagePayee;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using OblaVo.Views.Transfer;
using Acr.UserDialogs;

namespace OblaVo.ViewModels
{
    /// <summary>
    /// Bound properties raise change notifications through BaseViewModel's SetProperty. The static
    /// members (totalbalance, BenePayeeList, flagg, bindlistclose) are shared by every instance, so
    /// each instance sees what another one last wrote.
    /// </summary>
    class TransferPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Every command below is created in the constructor before any data loading starts, so
        /// bindings never see a null command from that constructor.
        /// </summary>
        public Command SaveBeneficaryCommand { get; }
        public Command WithinBankTransferCommand { get; }
        public Command BackHomeCommand { get; }
        public Command OtherBankTransferCommand { get; }
        public Command ToMobileTransferCommand { get; }
        /// <summary>
        /// The two Selcet commands open the intra or inter payee list screen only when the matching
        /// static payee list is non-empty; otherwise they show a "No Payee Found" popup instead.
        /// </summary>
        public Command IntraPayeeSelcetCommad { get; }
        public Command InterPayeeSelcetCommad { get; }
        /// <summary>
        /// The two Add commands both push AddBeneficiary and differ only in the "INTRA" or "INTER"
        /// argument they pass.
        /// </summary>
        public Command IntraPayeeAddCommad { get; }
        public Command InterPayeeAddCommad { get; }
        public Command ViewBeneficiary { get; }
        public Command AddPayee { get; }
        /// <summary>
        /// Receives the picked account as its command parameter and reloads the transaction history
        /// for that account.
        /// </summary>
        public Command OnAccountChange { get; }

        /// <summary>
        /// Backed by _accountnumberpicker, which starts as an empty string rather than null.
        /// </summary>
        public string SelectedAccountNumber
        {
            get => _accountnumberpicker;
            set { SetProperty(ref _accountnumberpicker, value); }
        }

        public int Index
        {
            get => _index;
            set { SetProperty(ref _index, value); }
        }

        /// <summary>
        /// Set by GetPayeeList and BindPayeeList to either "My Beneficiaries" or "No beneficaries
        /// present", depending on whether payees were bound.
        /// </summary>
        public string BeneLabel
        {
            get => _benelabel;
            set { SetProperty(ref _benelabel, value); }
        }

        /// <summary>
        /// Becomes true once BindPayeeList adds at least one payee. Becomes false when the payee
        /// request fails or its body deserializes to null.
        /// </summary>
        public bool ViewAllEnable
        {
            get => _viewallenable;
            set { SetProperty(ref _viewallenable, value); }
        }

        /// <summary>
        /// Holds the heading over the recent-transfers list. Set by BindTransactionList on success
        /// and by GetTransactionList when the request fails.
        /// </summary>
        public string RecentTransferTitle
        {
            get => _recenttransfertitle;
            set { SetProperty(ref _recenttransfertitle, value); }
        }

        public Command CheckBalanceCommand { get; }
        LoaderViewModel lovm = new LoaderViewModel();
        string _accountnumberpicker = "";



        /// <summary>
        /// Holds the display rows for recent transfers. BindTransactionList rebuilds it;
        /// GetTransactionList clears it on a non-zero error code or a RestClientException.
        /// </summary>
        public ObservableCollection<RecentStatementData> recent_list { get; set; }
        public string accountnumber { get; set; }
        /// <summary>
        /// Static, so it is shared across instances. It is passed unchanged into the
        /// WithinBankTransfer and ImpsAccountTransfer screens.
        /// </summary>
        public static string totalbalance { get; set; }
        public ObservableCollection<BeneficiaryList> PayeeList { get; set; }
        /// <summary>
        /// Static, and assigned the very same collection instance as PayeeList in BindPayeeList. It
        /// therefore reflects whichever view model bound payees last and follows that instance's
        /// later Clear and Add calls.
        /// </summary>
        public static ObservableCollection<BeneficiaryList> BenePayeeList { get; set; }
        public ObservableCollection<BeneficiaryList> A2APayeeList { get; set; }
        public ObservableCollection<BeneficiaryList> P2APayeeList { get; set; }


        /// <summary>
        /// These plain string lists back the picker properties A2AList, P2AList and
        /// AccountsourceList_Data. BindAccountNumber and BindPayeeList refill them.
        /// </summary>
        List<string> accountList_Data = new List<string>();
        List<string> a2a_payeeList = new List<string>();
        List<string> p2a_payeeList = new List<string>();
        NavigationService navigation = new NavigationService();

        /// <summary>
        /// Static. Set to true after the first successful transaction bind in any instance.
        /// </summary>
        public static bool flagg = false;
        /// <summary>
        /// Static. Set to true after a beneficiary is saved successfully; GetPayeeList checks it
        /// before hiding the loading indicator.
        /// </summary>
        public static bool bindlistclose = false;

        public bool Payee = false;
        ResponseStatus response;
        /// <summary>
        /// Shared by every request in this class, so it holds the result of whichever call finished
        /// most recently.
        /// </summary>
        public FResponse fResponse;
        public List<FSwitchPayeeRecord> payeeRecordresponse;
        public AccountBalanceDto balanceresponse;
        public List<TransactionList> transactionListsresponse;
        /// <summary>
        /// Kept as a field, so its value carries over from one transaction row to the next and from
        /// one BindTransactionList call to the next.
        /// </summary>
        string arrowimage;
        int _index;
        string _benelabel;
        bool _viewallenable;
        string _recenttransfertitle;
        List<TransactionList> transactionresponse;
        List<FSwitchPayeeRecord> payeeresponse;

        /// <summary>
        /// Each read builds a new ObservableCollection copied from a2a_payeeList. Items added to
        /// the list afterwards do not appear in a collection already handed out; a caller must read
        /// the property again to see them.
        /// </summary>
        public ObservableCollection<string> A2AList
        {
            get => new ObservableCollection<string>(a2a_payeeList);

        }
        public ObservableCollection<string> P2AList
        {
            get => new ObservableCollection<string>(p2a_payeeList);

        }
        public ObservableCollection<string> AccountsourceList_Data
        {
            get => new ObservableCollection<string>(accountList_Data);

        }

        /// <summary>
        /// The collections are created before GetTransactionList and BindAccountNumber run, because
        /// both write into them. GetTransactionList is async void, so the constructor returns while
        /// the history request is still pending. BindAccountNumber, by contrast, finishes its list
        /// before returning, since it awaits only inside its catch block.
        /// </summary>
        public TransferPageViewModel(bool flag)
        {
            WithinBankTransferCommand = new Command(OnClickWithinBankTransfer);
            OtherBankTransferCommand = new Command(OnClickOtherBankTransfer);
            ToMobileTransferCommand = new Command(OnClickToMobileTransfer);
            OnAccountChange = new Command(OnSelectChangeAccount);
            ViewBeneficiary = new Command(OnClickViewBeneficiary);
            AddPayee = new Command(OnClickAddPayee);

            PayeeList = new ObservableCollection<BeneficiaryList>();
            A2APayeeList = new ObservableCollection<BeneficiaryList>();
            P2APayeeList = new ObservableCollection<BeneficiaryList>();
            this.recent_list = new ObservableCollection<RecentStatementData>();

            BackHomeCommand = new Command(OnClickBackToHome);
            SaveBeneficaryCommand = new Command(OnSaveBeneficaryCommandClicked);
            IntraPayeeSelcetCommad = new Command(IntraPayeeSelcetCommadClicked);
            InterPayeeSelcetCommad = new Command(InterPayeeSelcetCommadClicked);

            IntraPayeeAddCommad = new Command(IntraPayeeAddCommadClicked);
            InterPayeeAddCommad = new Command(InterPayeeAddCommadClicked);


            // An empty account number tells GetTransactionList to use the account whose
            // PrimaryFlag is "P".
            GetTransactionList("");
            BindAccountNumber();

        }

        private async void InterPayeeAddCommadClicked(object obj)
        {
            // The previous activity time is passed in before it is overwritten with the current
            // time. The same two-step order appears at the top of most handlers in this class.
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            await NavigationService.PushAsync(new PrineRo.Views.ManagePayee.AddBeneficiary("INTER"));
        }

        private async void IntraPayeeAddCommadClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            await NavigationService.PushAsync(new PrineRo.Views.ManagePayee.AddBeneficiary("INTRA"));
        }

        private async void InterPayeeSelcetCommadClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            // managebenepage decides which screen's static payee lists the check reads:
            // ManageBeneficiary's lists when it is true, otherwise TransferPage's.
            if (ManageBeneficiary.managebenepage == true)
            {
                if (ManageBeneficiary.P2ADetailPayeeList.Count != 0)
                {
                    await NavigationService.PushAsync(new InterPayeeScreen());
                }
                else
                {
                    await PopupNavigation.Instance.PushAsync(new InfoPopup("No Payee Found", 0), true);
                }

            }
            else
            {
                if (TransferPage.P2ADetailPayeeList.Count != 0)
                {
                    await NavigationService.PushAsync(new InterPayeeScreen());
                }
                else
                {
                    await PopupNavigation.Instance.PushAsync(new InfoPopup("No Payee Found", 0), true);
                }
            }
        }

        private async void IntraPayeeSelcetCommadClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (ManageBeneficiary.managebenepage == true)
            {
                if (ManageBeneficiary.A2ADetailPayeeList.Count != 0)
                {
                    await NavigationService.PushAsync(new IntraPayeeScreen());
                }
                else
                {
                    await PopupNavigation.Instance.PushAsync(new InfoPopup("No Payee Found", 0), true);
                }

            }
            else
            {
                if (TransferPage.A2ADetailPayeeList.Count != 0)
                {
                    await NavigationService.PushAsync(new IntraPayeeScreen());
                }
                else
                {
                    await PopupNavigation.Instance.PushAsync(new InfoPopup("No Payee Found", 0), true);
                }
            }
        }

        /// <summary>
        /// Posts an ADD payee request using the receipt fields that MoneyTransferReceipt keeps
        /// statically. INTRA sends MBINTRA/A2A with ifscCode "NA"; INTER sends MBINTER/P2A with the
        /// receipt's IFSC. If transferMode is any other value, neither block runs and nothing
        /// happens. The INTRA branch reports failures through InfoPopup, the INTER branch through
        /// ErrorPopup.
        /// </summary>
        private async void OnSaveBeneficaryCommandClicked(object obj)
        {

            // The fields marked "NA" and the fixed accountType "11" are sent literally as they
            // stand.
            if (MoneyTransferReceipt.transferMode == "INTRA")
            {
                try
                {
                    var ra = new RestClient();
                    var request = new FSwitchManagePayeeRequest()
                    {
                        requestType = "ADD",
                        mobileNumber = HeaderGlobal.Headers.MobileNo,
                        customerNumber = AppState.Current.LoginResponse.CustomerNumber,
                        payeeType = "MBINTRA",
                        payeeSubType = "A2A",
                        payeeName = MoneyTransferReceipt.beneficaryName,
                        payeeMobileNumber = "NA",
                        payeeMmid = "NA",
                        accountNumber = MoneyTransferReceipt.beneficaryAccNo,
                        ifscCode = "NA",
                        accountType = "11",
                        TPin = ""
                    };
                    // Cleared before the await, so that while the request is pending the field
                    // holds no result from an earlier call.
                    fResponse = null;
                    UserDialogs.Instance.ShowLoading("");
                    var re = await ra.Invoke<FSwitchManagePayeeRequest, FResponse>(request, HeaderGlobal.Headers);
                    fResponse = re;
                    if (fResponse != null)
                    {
                        if (fResponse.Error != null)
                        {
                            // Success requires a non-null response, a non-null Error whose Code is
                            // 0, and then a body that parses as ResponseStatus with resultCode 0.
                            // Every other combination hides the loader and shows a generic
                            // message; the one exception is a non-zero code, which shows the
                            // server's Error.Message.
                            if (fResponse.Error.Code == 0)
                            {
                                response = Newtonsoft.Json.JsonConvert.DeserializeObject<ResponseStatus>(fResponse.Body);
                                if (response.resultCode == 0)
                                {

                                    UserDialogs.Instance.HideLoading();
                                    // Clears TransferPage's static Back and firstappearance flags
                                    // and raises bindlistclose before showing the success popup.
                                    // Those flags are what later page and payee-list code reads.
                                    TransferPage.Back = false;
                                    TransferPage.firstappearance = false;
                                    bindlistclose = true;
                                    await PopupNavigation.Instance.PushAsync(new SuccessPopup("Beneficiary Added Successfully", 100), true);

                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new InfoPopup(AppState.Something_Went_Wrong, 0), true);
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new InfoPopup(fResponse.Error.Message, 0), true);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new InfoPopup(AppState.Something_Went_Wrong, 0), true);
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new InfoPopup(AppState.Something_Went_Wrong, 0), true);
                    }


                }
                catch (RestClientException e)
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                }
                catch (Exception e)
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                }
            }
            // This is a separate if rather than an else, but transferMode can match at most one of
            // the two literals, so at most one block sends a request.
            if (MoneyTransferReceipt.transferMode == "INTER")
            {
                try
                {
                    var ra = new RestClient();
                    var request = new FSwitchManagePayeeRequest()
                    {
                        requestType = "ADD",
                        mobileNumber = HeaderGlobal.Headers.MobileNo,
                        customerNumber = AppState.Current.LoginResponse.CustomerNumber,
                        payeeType = "MBINTER",
                        payeeSubType = "P2A",
                        payeeName = MoneyTransferReceipt.beneficaryName,
                        payeeMobileNumber = "NA",
                        payeeMmid = "NA",
                        accountNumber = MoneyTransferReceipt.beneficaryAccNo,
                        ifscCode = MoneyTransferReceipt.beneIfsc,
                        accountType = "11",
                        TPin = ""
                    };

                    fResponse = null;
                    UserDialogs.Instance.ShowLoading("");
                    var re = await ra.Invoke<FSwitchManagePayeeRequest, FResponse>(request, HeaderGlobal.Headers);
                    fResponse = re;
                    if (fResponse != null)
                    {
                        if (fResponse.Error != null)
                        {
                            if (fResponse.Error.Code == 0)
                            {
                                response = Newtonsoft.Json.JsonConvert.DeserializeObject<ResponseStatus>(fResponse.Body);
                                if (response.resultCode == 0)
                                {

                                    UserDialogs.Instance.HideLoading();

                                    TransferPage.Back = false;
                                    TransferPage.firstappearance = false;
                                    bindlistclose = true;
                                    await PopupNavigation.Instance.PushAsync(new SuccessPopup("Beneficiary Added Successfully", 100), true);
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                    }
                }
                catch (RestClientException e)
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                }
                catch (Exception e)
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                }
            }

        }

        /// <summary>
        /// A null command parameter is ignored. Otherwise the parameter's string form is treated as
        /// an account number and its history is reloaded, with the loader shown first.
        /// </summary>
        private void OnSelectChangeAccount(object obj)
        {
            var a = obj?.ToString();
            if (a != null)
            {
                UserDialogs.Instance.ShowLoading("");
                GetTransactionList(a);
            }
        }

        /// <summary>
        /// Replaces accountList_Data with a fresh list holding each account's PrdAcctId15Digit, in
        /// login-response order. For example, two accounts give a two-item list that
        /// AccountsourceList_Data then copies. Any exception, such as a missing login response,
        /// ends in an error alert.
        /// </summary>
        public async void BindAccountNumber()
        {
            try
            {
                accountList_Data = new List<string>();
                foreach (FSwitchValidationAccountDetails s in PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse.AccountDetailslst)
                {
                    accountList_Data.Add(s.PrdAcctId15Digit);
                }
            }
            catch (Exception e)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
        }

        /// <summary>
        /// Sends a VIEW request for MBINTRA payees with all other filter fields blank. It parses
        /// the body into payeeRecordresponse and binds it. It always returns a fresh A2AList copy,
        /// whatever the outcome. BindPayeeList is async void, but it has no await outside its catch
        /// blocks, so its loop has finished by the time this method returns and the returned copy
        /// reflects the new binding.
        /// </summary>
        public async System.Threading.Tasks.Task<ObservableCollection<string>> GetPayeeList()
        {
            try
            {
                var ra = new RestClient();

                var request = new FSwitchManagePayeeRequest()
                {
                    requestType = "VIEW",
                    mobileNumber = HeaderGlobal.Headers.MobileNo,
                    customerNumber = AppState.Current.LoginResponse.CustomerNumber,
                    payeeType = "MBINTRA",
                    payeeSubType = "",
                    payeeName = "",
                    payeeMobileNumber = "",
                    payeeMmid = "",
                    accountNumber = "",
                    ifscCode = "",
                    accountType = "",
                    TPin = ""
                };

                fResponse = null;
                var re = await ra.Invoke<FSwitchManagePayeeRequest, FResponse>(request, HeaderGlobal.Headers);
                fResponse = re;
                if (fResponse != null)
                {
                    if (fResponse.Error != null)
                    {
                        if (fResponse.Error.Code == 0)
                        {
                            // The body is expected to be a JSON array of payee records. A body of
                            // "null" deserializes to null and leads to the no-beneficiaries branch
                            // below.
                            payeeRecordresponse = Newtonsoft.Json.JsonConvert.DeserializeObject<List<FSwitchPayeeRecord>>(fResponse.Body);
                            if (payeeRecordresponse != null)
                            {
                                BeneLabel = "My Beneficiaries";
                                BindPayeeList();
                                // The loader is hidden here only if a successful save has set
                                // bindlistclose; otherwise this branch leaves the loading
                                // indicator as it is.
                                if (bindlistclose)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                BeneLabel = "No beneficaries present";
                                ViewAllEnable = false;
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            BeneLabel = "No beneficaries present";
                            ViewAllEnable = false;
                        }
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    if (fResponse.Error.Message == "")
                    {
                        await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                    }
                    else
                    {
                        await AlertService.ShowErrorAlert(fResponse.Error.Message);
                    }
                }

            }
            catch (RestClientException e)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
            catch (Exception e)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }

            return A2AList;
        }


        /// <summary>
        /// Clears all five payee collections and then sorts each record by payeeSubType. Every
        /// record also goes into PayeeList, each copy with its own random background colour. For
        /// example, records A2A "X"/"123" and P2A "Y"/"456" give A2APayeeList one entry,
        /// P2APayeeList one entry, PayeeList two entries, and a2a_payeeList the string "X   (123)".
        /// If the list is empty, the loop never runs, so BeneLabel and ViewAllEnable keep their
        /// earlier values. If payeeRecordresponse is null, the catch sets "No beneficaries
        /// present".
        /// </summary>
        public async void BindPayeeList()
        {
            try
            {
                PayeeList.Clear();
                A2APayeeList.Clear();
                a2a_payeeList.Clear();
                P2APayeeList.Clear();
                p2a_payeeList.Clear();

                foreach (FSwitchPayeeRecord pay in payeeRecordresponse)
                {
                    // Subtypes other than "A2A" and "P2A" skip both branches and appear only in
                    // PayeeList.
                    if (pay.payeeSubType == "A2A")
                    {
                        A2APayeeList.Add(new BeneficiaryList { payeeName = pay.payeeName, payeeMobileNumber = pay.payeeMobileNumber, payeeType = pay.payeeType, payeeSubType = pay.payeeSubType, payeeMmid = pay.payeeMmid, accountNumber = pay.accountNumber, ifscCode = pay.ifscCode, BGColor = GenerateColor() });
                        a2a_payeeList.Add(pay.payeeName + "   (" + pay.accountNumber + ")");
                        
                    }
                    if (pay.payeeSubType == "P2A")
                    {
                        P2APayeeList.Add(new BeneficiaryList { payeeName = pay.payeeName, payeeMobileNumber = pay.payeeMobileNumber, payeeType = pay.payeeType, payeeSubType = pay.payeeSubType, payeeMmid = pay.payeeMmid, accountNumber = pay.accountNumber, ifscCode = pay.ifscCode, BGColor = GenerateColor() });
                        p2a_payeeList.Add(pay.payeeName + "   (" + pay.accountNumber + ")");
                    }

                    PayeeList.Add(new BeneficiaryList { payeeName = pay.payeeName, payeeMobileNumber = pay.payeeMobileNumber, payeeType = pay.payeeType, payeeSubType = pay.payeeSubType, payeeMmid = pay.payeeMmid, accountNumber = pay.accountNumber, ifscCode = pay.ifscCode, BGColor = GenerateColor() });
                    // This is a reference assignment, not a copy. A later Clear on PayeeList
                    // empties BenePayeeList as well.
                    BenePayeeList = PayeeList;
                    BeneLabel = "My Beneficiaries";

                    ViewAllEnable = true;

                }
            }
            catch (RestClientException e)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
            catch (Exception e)
            {
                BeneLabel = "No beneficaries present";
                ViewAllEnable = false;
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
        }

        /// <summary>
        /// Looks up a payee by exact, case-sensitive name in the A2A collection only. Returns the
        /// first match when names repeat, and null when there is none.
        /// </summary>
        public BeneficiaryList getA2APayee(string Name)
        {
            return A2APayeeList.FirstOrDefault(x => x.payeeName == Name);
        }

        /// <summary>
        /// rd.Next(0x808080) yields 0 to 0x807FFF. The mask 0x7E7E7E keeps only bits 1 to 6 of each
        /// byte, so every channel is even and at most 0x7E (126), giving a mid-to-dark colour.
        /// "{0:X6}" pads the result to six hex digits. For example, 0x102030 gives "#102030";
        /// channels 16, 32 and 48 are all under 50, so the loop draws again.
        /// </summary>
        private static string GenerateColor()
        {
            Random rd = new Random();
            string color;
            do
            {
                color = string.Format("#{0:X6}", rd.Next(0x808080) & 0x7E7E7E);
            } while (IsAlmostBlack(color));
            return color;
        }

        /// <summary>
        /// Expects the "#RRGGBB" form that GenerateColor produces and parses the hex pairs at
        /// offsets 1, 3 and 5. The colour counts as almost black only when all three channels are
        /// below 50, so "#123456" (18, 52, 86) passes because green is 52.
        /// </summary>
        private static bool IsAlmostBlack(string color)
        {
            var r = int.Parse(color.Substring(1, 2), System.Globalization.NumberStyles.HexNumber);
            var g = int.Parse(color.Substring(3, 2), System.Globalization.NumberStyles.HexNumber);
            var b = int.Parse(color.Substring(5, 2), System.Globalization.NumberStyles.HexNumber);
            return r < 50 && g < 50 && b < 50;
        }


        private async void OnClickAddPayee(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            await NavigationService.PushAsync(new SelectBeneficaryScreen());
        }

        /// <summary>
        /// Parses the amount with the invariant culture, so "." is the decimal separator, and
        /// renders it as currency using the hi-IN culture. If parsing fails, it falls back to the
        /// rupee sign followed by the raw text. For example, "1234.5" is formatted by hi-IN
        /// currency rules, while "abc" becomes "₹abc".
        /// </summary>
        private string method(string fare)
        {
            string fin;

            try
            {
                decimal N99 = decimal.Parse(fare, CultureInfo.InvariantCulture);
                fin = string.Format(new CultureInfo("hi-IN"), "{0:c}", N99);
            }
            catch (Exception e)
            {
                fin = ("₹" + fare.ToString());
                e.ToString();
            }
            return fin;
        }

        /// <summary>
        /// With exactly one account, uses that account's number if it is flagged "P" and opens
        /// WithinBankTransfer with the static totalbalance and the login account type. If the
        /// single account is not flagged "P", accountnumber keeps whatever it held before. With
        /// zero or several accounts, it shows AccountListPopup with "WBT" so the user can choose an
        /// account.
        /// </summary>
        private async void OnClickWithinBankTransfer(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (AppState.Current.LoginResponse.AccountDetailslst.Count == 1)
            {
                foreach (FSwitchValidationAccountDetails ss in PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse.AccountDetailslst)
                {
                    if (ss.PrimaryFlag == "P")
                    {
                        // The loader is shown only when a primary account matches, and it is
                        // hidden again right before the push.
                        UserDialogs.Instance.ShowLoading("");
                        accountnumber = ss.PrdAcctId15Digit;

                    }

                }
                try
                {
                    UserDialogs.Instance.HideLoading();
                    await NavigationService.PushAsync(new OblaVo.Views.Transfer.WithinBankTransfer(accountnumber, totalbalance,AppState.Current.LoginResponse.AccountType));

                }
                catch (Exception e)
                {
                    UserDialogs.Instance.HideLoading();
                    await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                    e.ToString();
                    return;
                }
            }
            else
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowPopup(new AccountListPopup("WBT"));
            }

        }

        /// <summary>
        /// Pops the open popups and then replaces MainPage with a new AppShell. This discards the
        /// current navigation stack instead of popping back through it.
        /// </summary>
        private async void OnClickBackToHome(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (PopupNavigation.Instance.PopupStack.Count != 0)
            {
                for (int i = 0; i <= PopupNavigation.Instance.PopupStack.Count; i++)
                {
                    await PopupNavigation.Instance.PopAsync(true);
                }
            }
            
            Xamarin.Forms.Application.Current.MainPage = new AppShell();
        }

        private async void OnClickViewBeneficiary(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            await NavigationService.PushAsync(new ViewPayeeOptionScreen());
        }

        /// <summary>
        /// Follows the same one-account rule as the within-bank handler, but opens
        /// ImpsAccountTransfer. It sets DashboardViewModel.Flags to "neft" on the single-account
        /// path and to a different literal before showing AccountListPopup with "OBT". The screen
        /// or popup that opens reads that static flag.
        /// </summary>
        private async void OnClickOtherBankTransfer(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (AppState.Current.LoginResponse.AccountDetailslst.Count == 1)
            {
                foreach (FSwitchValidationAccountDetails ss in PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse.AccountDetailslst)
                {
                    if (ss.PrimaryFlag == "P")
                    {
                        UserDialogs.Instance.ShowLoading("");
                        accountnumber = ss.PrdAcctId15Digit;
                    }
                }
                try
                {
                    DashboardViewModel.Flags = "neft";
                    await NavigationService.PushAsync(new ImpsAccountTransfer(accountnumber, totalbalance,AppState.Current.LoginResponse.AccountType));
                }
                catch (Exception e)
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                    e.ToString();
                    return;
                }
            }
            else
            {
                DashboardViewModel.Flags = "fgjukjb";
                await AlertService.ShowPopup(new AccountListPopup("OBT"));
            }

        }

        /// <summary>
        /// Exactly one account shows the "No linked accounts found" message. Zero or several
        /// accounts open the account picker popup with "OwnAccountTransfer".
        /// </summary>
        private async void OnClickToMobileTransfer(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (AppState.Current.LoginResponse.AccountDetailslst.Count == 1)
            {
                await AlertService.ShowLogout(AppState.BankName, "No linked accounts found", "OK", "Cancel");
            }
            else
            {
                await AlertService.ShowPopup(new AccountListPopup("OwnAccountTransfer"));
            }


        }

        /// <summary>
        /// The parameter shadows the accountnumber property, so choosing the primary account here
        /// never changes the property. An empty argument becomes the first account flagged "P"; it
        /// stays empty if no account is flagged. The outer catch handles failures other than
        /// RestClientException, such as a null login response, with an error popup.
        /// </summary>
        public async void GetTransactionList(string accountnumber)
        {
            try
            {
                if (accountnumber == "" && PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse.AccountDetailslst.Count > 0)
                {
                    foreach (FSwitchValidationAccountDetails ss in PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse.AccountDetailslst)
                    {
                        if (ss.PrimaryFlag == "P")
                        {
                            accountnumber = ss.PrdAcctId15Digit;

                            break;
                        }
                    }
                }

                try
                {
                    var ra = new RestClient();

                    var request = new FSwitchImpsTxnHistoryRequest()
                    {
                        AccountNumber = accountnumber,
                        BranchCode = ""
                    };
                    UserDialogs.Instance.ShowLoading("");
                    var re = await ra.Invoke<FSwitchImpsTxnHistoryRequest, FResponse>(request, HeaderGlobal.Headers);
                    fResponse = re;
                    if (fResponse != null)
                    {
                        if (fResponse.Error != null)
                        {
                            if (fResponse.Error.Code == 0)
                            {
                                // A null deserialization result skips binding entirely, which
                                // leaves both recent_list and RecentTransferTitle unchanged.
                                transactionListsresponse = Newtonsoft.Json.JsonConvert.DeserializeObject<List<TransactionList>>(fResponse.Body);
                                if (transactionListsresponse != null)
                                {
                                    // Both reachable branches bind and hide the loader. The only
                                    // difference is that the first successful bind in any instance
                                    // sets the static flagg to true.
                                    if (!flagg)
                                    {
                                        BindTransactionList();
                                        flagg = true;
                                        UserDialogs.Instance.HideLoading();
                                    
                                    }
                                    else if(flagg)
                                    {
                                        BindTransactionList();
                                        UserDialogs.Instance.HideLoading();
                                    }
                                    else
                                    {
                                        RecentTransferTitle = " No recent transactions";
                                        UserDialogs.Instance.HideLoading();
                                        recent_list.Clear();
                                    }
                                }
                            }
                            else
                            {
                                recent_list.Clear();
                                UserDialogs.Instance.HideLoading();
                                RecentTransferTitle = " No recent transactions";
                            }

                        }
                    }
                }
                catch (RestClientException e)
                {
                    RecentTransferTitle = " No recent transactions";
                    UserDialogs.Instance.HideLoading();
                    recent_list.Clear();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                }
            }
            catch (Exception e)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
            }
        }

        /// <summary>
        /// Sets the title before the loop, so it stays "Mobile Banking Recent Transfers" even if
        /// the mapping later throws. Each record becomes one row: trimmed date, description,
        /// formatted amount and arrow image. A null transactionListsresponse throws inside the try
        /// and ends in an error alert.
        /// </summary>
        public async void BindTransactionList()
        {
            RecentTransferTitle = " Mobile Banking Recent Transfers";
            try
            {
                recent_list.Clear();
                foreach (TransactionList s in this.transactionListsresponse)
                {
                    // The comparisons include a trailing space, so a Type of exactly "D " or "C "
                    // picks an arrow. For example, "D " gives downgreenarrow.png. Any other value
                    // reuses whatever arrow the previous row or call left in arrowimage.
                    if (s.Type == "D ")
                    {
                        arrowimage = "downgreenarrow.png";
                    }
                    else if (s.Type == "C ")
                    {
                        arrowimage = "upredarrow.png";
                    }

                    // The amount goes through method(), so a value that does not parse still shows
                    // up, prefixed with the rupee sign.
                    recent_list.Add(new RecentStatementData { Date = s.TrnDate.Trim(), TransactionSentence = s.Descb, PayRepay = "", Amount = this.method(s.Amount.ToString()), InOut = arrowimage });

                }


            }
            catch(RestClientException e)
            {
                RecentTransferTitle = " You do not have any recent transactions";
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
            catch (Exception e)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
        }
    }
}
