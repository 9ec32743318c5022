/*
 * Loads a customer's positive-pay cheque history for a chosen account and exposes it as bindable
 * rows, alongside small view models for statements, success messages and an empty card-screen
 * type. PosPayHisViewModel reads account numbers from the logged-in session in AppState, and a
 * picker selection runs OnAccountChange. That command calls GetPositivePayHistory, which sends a
 * statement request through RestClient, deserializes the JSON body into PositivePayStatementRecord
 * items and hands them to BindPositivePayList to fill poshislist. StatementViewModel fills its
 * three collections from fixed literal entries in its constructor and makes no calls.
 */
using Acr.UserDialogs;
using ElveTro.Models;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using OblaVo.Globals;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Rg.Plugins.Popup.Services;
using FinCommon;
using System.Collections.ObjectModel;

namespace PrineRo.ViewModels
{
    /// <summary>
    /// View model for the positive-pay history screen: it owns the account list, the selected
    /// account, the loaded history rows and a string flag that turns "true" once rows have been
    /// bound.
    /// </summary>
    public class PosPayHisViewModel : OblaVo.ViewModels.BaseViewModel
    {
        /// <summary>
        /// Holds the last deserialized response body; GetPositivePayHistory sets it and
        /// BindPositivePayList reads it, so it must be non-null before binding runs.
        /// </summary>
        public List<PositivePayStatementRecord> positypayhisresponse;
        /// <summary>
        /// Last raw response from the statement call; it is reset to null before each request.
        /// </summary>
        public FResponse fresponse;
        public string arrowimage;

        /// <summary>
        /// The 15-digit account ids taken from the login response, in the order the session lists
        /// them.
        /// </summary>
        private List<string> accountList_Data = new List<string>();
        /// <summary>
        /// Set by GetAccountnumber and GetPositivePayHistory; the request itself is built from the
        /// method argument, not from this field.
        /// </summary>
        string AccountNumber;

        /// <summary>
        /// The same collection instance is cleared and refilled on each load, so a view bound to it
        /// sees the new rows without rebinding.
        /// </summary>
        public ObservableCollection<PosPayHisData> poshislist { get; set; }

        /// <summary>
        /// Each read builds a fresh collection from accountList_Data, so a binding sees changes to
        /// that list only when it reads this property again.
        /// </summary>
        public ObservableCollection<string> AccountsourceList_Data
        {
            get { return new ObservableCollection<string>(accountList_Data); }
        }

        #region Account Picker Property

        private string _accountnumberpicker = "";
        /// <summary>
        /// Raises change notification through SetProperty but starts no load; history is fetched
        /// only when OnAccountChange runs.
        /// </summary>
        public string SelectedAccountNumber
        {
            get { return _accountnumberpicker; }
            set
            {
                SetProperty(ref _accountnumberpicker, value);

            }
        }

        #endregion

        #region Member variable or Properties

        private string _positivepaydiv = "";

        /// <summary>
        /// String flag rather than bool: "false" from construction, "true" after a successful load.
        /// </summary>
        public string RecentPosotivePayHis
        {
            get { return _positivepaydiv; }
            set { SetProperty(ref _positivepaydiv, value); }
        }

        #endregion

        /// <summary>
        /// The command is created first, and BindAccountNumber fills the account list before the
        /// constructor returns, because its try block contains no await.
        /// </summary>
        public PosPayHisViewModel()
        {
            OnAccountChange = new Command(OnSelectChangeAccount);

            poshislist = new ObservableCollection<PosPayHisData>();

            BindAccountNumber();

            RecentPosotivePayHis = "false";

        }


        #region Binding Property with Pages

        /// <summary>
        /// Replaces accountList_Data with the account ids from the session. If the session data
        /// throws while being read, the loading dialog is hidden and a generic error alert is
        /// shown; ids added before the failure stay in the list.
        /// </summary>
        public async void BindAccountNumber()

        {

            try

            {

                accountList_Data = new List<string>();

                foreach (FSwitchValidationAccountDetails d in PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse.AccountDetailslst)
                {

                    accountList_Data.Add(d.PrdAcctId15Digit);
                }

            }

            catch (Exception ex)

            {

                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong);

            }

        }


        // Get Account number
        public void GetAccountnumber()
        {

            // Picks the account whose PrimaryFlag is "P"; the loop does not break, so with several
            // such accounts the last one wins, and with none the field keeps its old value.
            if (PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse.AccountDetailslst.Count > 0)

            {

                //For Primary Account 

                foreach (FSwitchValidationAccountDetails d in PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse.AccountDetailslst)

                {

                    if (d.PrimaryFlag == "P")

                    {

                        AccountNumber = d.PrdAcctId15Digit;

                    }

                }

            }

        }


        /// <summary>
        /// Command wired to the account picker; its parameter is expected to be the selected
        /// account id as a string.
        /// </summary>
        public Command OnAccountChange { get; }

        /// <summary>
        /// The parameter is cast straight to string, so a non-string value throws
        /// InvalidCastException; a null selection is ignored and no request is sent.
        /// </summary>
        void OnSelectChangeAccount(object obj)
        {
            string selectedAccount = (string)obj;
            if (selectedAccount != null)
            {
                GetPositivePayHistory(selectedAccount);
            }

        }


        /// <summary>
        /// Fetches and binds positive-pay history for the given account id. It shows a loading
        /// dialog, calls the service, and on error code 0 deserializes the body and binds it;
        /// otherwise it shows the server's message or a generic one. Being async void, callers
        /// cannot await it, and exceptions inside it are handled by its own catch blocks.
        /// </summary>
        public async void GetPositivePayHistory(string accountnumber)
        {
            // Copies the argument into AccountNumber only if the session has at least one account
            // flagged "P"; the loop stops at the first such account.
            if (PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse.AccountDetailslst.Count > 0)

            {

                //For Primary Account 

                foreach (FSwitchValidationAccountDetails d in PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse.AccountDetailslst)

                {
                    if (d.PrimaryFlag == "P")

                    {
                        AccountNumber = accountnumber;
                        break;
                    }

                }

            }
            try
            {
                RestClient rc = new RestClient();

                // The request pairs the passed account id with the customer number from the login
                // response.
                FSwitchPositivePayStatementRequest request = new FSwitchPositivePayStatementRequest

                {
                    AccountNumber = accountnumber,

                    CustomerNo = PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse.CustomerNumber

                };

                fresponse = null;
                // The dialog is hidden either by BindPositivePayList after rows are added or by
                // the error branches before their alerts.
                UserDialogs.Instance.ShowLoading("");

                // Sends the request with the shared global headers; the "N" argument is passed to
                // RestClient unchanged.
                fresponse = await rc.Invoke<FSwitchPositivePayStatementRequest, FResponse>(request, HeaderGlobal.Headers, "N");

                if (fresponse != null)
                {
                    if (fresponse.Error != null)
                    {
                        // Code 0 is the only value treated as success; any other code goes to the
                        // alert branch.
                        if (fresponse.Error.Code == 0)
                        {
                            // The body must be a JSON array of PositivePayStatementRecord; a body
                            // of "null" gives a null list and only hides the dialog, with no
                            // alert.
                            positypayhisresponse = JsonConvert.DeserializeObject<List<PositivePayStatementRecord>>(fresponse.Body);
                            if (positypayhisresponse != null)
                            {                               

                                // BindPositivePayList is async void and not awaited, but its try
                                // block has no await, so the rows are added before the next line
                                // runs.
                                BindPositivePayList();

                                RecentPosotivePayHis = "true";
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                            }

                        }

                        else

                        {

                            UserDialogs.Instance.HideLoading();

                            // An empty server message falls back to the generic error text so the
                            // alert is never blank.
                            if (fresponse.Error.Message == "")

                            {
                                await AlertService.ShowErrorAlert(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong);
                            }

                            else

                            {
                                await AlertService.ShowErrorAlert(fresponse.Error.Message);
                            }

                        }


                    }

                }

                else

                {

                    UserDialogs.Instance.HideLoading();

                    if (fresponse.Error.Message == "")

                    {

                        await AlertService.ShowErrorAlert(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong);
                       
                    }

                    else

                    {
                        await AlertService.ShowErrorAlert(fresponse.Error.Message);
          
                    }

                }

            }

            catch (RestClientException ex)

            {
                // Any RestClientException thrown by Invoke ends here with the generic message,
                // regardless of its status code.
                UserDialogs.Instance.HideLoading();

                await AlertService.ShowErrorAlert(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong);

            }

            catch (Exception ex)

            {
                UserDialogs.Instance.HideLoading();

                await AlertService.ShowErrorAlert(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong);

            }

        }

        /// <summary>
        /// Copies positypayhisresponse into poshislist and hides the loading dialog once every row
        /// is added. Errors thrown while copying show an alert chosen by exception type.
        /// </summary>
        public async void BindPositivePayList()
        {
            try
            {
                RecentPosotivePayHis = "true";
                // Clearing first keeps rows from a previously selected account from mixing with
                // the new ones.
                poshislist.Clear();
                foreach (var result in positypayhisresponse)
                {
                  
                        // Every row gets the same "upredarrow.png" image; the cheque amount is
                        // turned into text with ToString, so its format follows that type's
                        // default.
                        poshislist.Add(new PosPayHisData
                        {
                            Date = result.ChequeDate,
                            Name = result.BeneficiaryName,
                            image = "upredarrow.png",
                            Cheqno = result.ChequeNumber,
                            amt = result.ChequeAmount.ToString()

                        });

                }
                UserDialogs.Instance.HideLoading();

            }
            catch (RestClientException ex)
            {
                // Status 500 shows the generic text, while 400, 401 and any other code show the
                // server's own message.
                if (ex.StatusCode == 400)
                {
                    await AlertService.ShowErrorAlert(ex.ServerMessage);
                }
                else if (ex.StatusCode == 401)
                {
                    await AlertService.ShowErrorAlert(ex.ServerMessage);
                }
                else if (ex.StatusCode == 500)
                {
                    await AlertService.ShowErrorAlert(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong);
                }
                else
                {
                    await AlertService.ShowErrorAlert(ex.ServerMessage);
                }
            }
            catch (Exception ex)
            {
                // Other failures show the exception's own message rather than the generic text.
                await AlertService.ShowErrorAlert(ex.Message);
            }
        }
        #endregion
        /// <summary>
        /// One display row of the history list, with every field held as a string for binding.
        /// </summary>
        public class PosPayHisData
        {
            public string Date { get; set; }

            public string Name { get; set; }

            public string image { get; set; }

            public string Cheqno { get; set; }

            public string amt { get; set; }
        }
    }



    /// <summary>
    /// Supplies three bindable lists of statement, recent-transaction and recent-bill rows, each
    /// filled from fixed literal entries in the constructor; nothing here calls a service.
    /// </summary>
    public class StatementViewModel
    {
        internal System.Collections.IEnumerable statement_list;

        public ObservableCollection<StatementData> StatementList_Data { get; set; }

        public ObservableCollection<RecentStatementData> RecentList_Data { get; set; }

        public ObservableCollection<RecentBillData> RecentBill_Data { get; set; }

        public StatementViewModel()
        {

            // Ten identical statement rows, all marked with the green up arrow.
            StatementList_Data = new ObservableCollection<StatementData>()

            {

                new StatementData {Date ="01 Oct 2021, 10.34 PM", UPIDetails = "UPI/IRCTC WeB UPI/18493059340934", ChequeNo="Chq/Ref No.: UPI 2323903848450", InOut="upgreenarrow.png", Amount = "₹ 21,00,00.00"},

                new StatementData {Date ="01 Oct 2021, 10.34 PM", UPIDetails = "UPI/IRCTC WeB UPI/18493059340934", ChequeNo="Chq/Ref No.: UPI 2323903848450", InOut="upgreenarrow.png", Amount = "₹ 21,00,00.00"},

                new StatementData {Date ="01 Oct 2021, 10.34 PM", UPIDetails = "UPI/IRCTC WeB UPI/18493059340934", ChequeNo="Chq/Ref No.: UPI 2323903848450", InOut="upgreenarrow.png", Amount = "₹ 21,00,00.00"},

                new StatementData {Date ="01 Oct 2021, 10.34 PM", UPIDetails = "UPI/IRCTC WeB UPI/18493059340934", ChequeNo="Chq/Ref No.: UPI 2323903848450", InOut="upgreenarrow.png", Amount = "₹ 21,00,00.00"},

                new StatementData {Date ="01 Oct 2021, 10.34 PM", UPIDetails = "UPI/IRCTC WeB UPI/18493059340934", ChequeNo="Chq/Ref No.: UPI 2323903848450", InOut="upgreenarrow.png", Amount = "₹ 21,00,00.00"},

                new StatementData {Date ="01 Oct 2021, 10.34 PM", UPIDetails = "UPI/IRCTC WeB UPI/18493059340934", ChequeNo="Chq/Ref No.: UPI 2323903848450", InOut="upgreenarrow.png", Amount = "₹ 21,00,00.00"},

                new StatementData {Date ="01 Oct 2021, 10.34 PM", UPIDetails = "UPI/IRCTC WeB UPI/18493059340934", ChequeNo="Chq/Ref No.: UPI 2323903848450", InOut="upgreenarrow.png", Amount = "₹ 21,00,00.00"},

                new StatementData {Date ="01 Oct 2021, 10.34 PM", UPIDetails = "UPI/IRCTC WeB UPI/18493059340934", ChequeNo="Chq/Ref No.: UPI 2323903848450", InOut="upgreenarrow.png", Amount = "₹ 21,00,00.00"},

                new StatementData {Date ="01 Oct 2021, 10.34 PM", UPIDetails = "UPI/IRCTC WeB UPI/18493059340934", ChequeNo="Chq/Ref No.: UPI 2323903848450", InOut="upgreenarrow.png", Amount = "₹ 21,00,00.00"},

                new StatementData {Date ="01 Oct 2021, 10.34 PM", UPIDetails = "UPI/IRCTC WeB UPI/18493059340934", ChequeNo="Chq/Ref No.: UPI 2323903848450", InOut="upgreenarrow.png", Amount = "₹ 21,00,00.00"}



            };

            // Nine rows: the first is a "Pay" row with the green up arrow, and the other eight are
            // identical "Repeat" rows with the red down arrow.
            RecentList_Data = new ObservableCollection<RecentStatementData>()

            {

                new RecentStatementData {Date ="01 Oct 2021, 10.34 PM", TransactionSentence = "Received from Jordan Miles", PayRepay="Pay", Amount = "₹ 21,00,00.00", InOut="upgreenarrow.png"}, //Pay

                new RecentStatementData {Date ="01 Oct 2021, 10.34 PM", TransactionSentence = "Sent to Jordan Miles", PayRepay="Repeat", Amount = "₹ 21,00,00.00", InOut="downredarrow.png"},//Repeat

                new RecentStatementData {Date ="01 Oct 2021, 10.34 PM", TransactionSentence = "Sent to Jordan Miles", PayRepay="Repeat", Amount = "₹ 21,00,00.00", InOut="downredarrow.png"},

                new RecentStatementData {Date ="01 Oct 2021, 10.34 PM", TransactionSentence = "Sent to Jordan Miles", PayRepay="Repeat", Amount = "₹ 21,00,00.00", InOut="downredarrow.png"},

                new RecentStatementData {Date ="01 Oct 2021, 10.34 PM", TransactionSentence = "Sent to Jordan Miles", PayRepay="Repeat", Amount = "₹ 21,00,00.00", InOut="downredarrow.png"},

                new RecentStatementData {Date ="01 Oct 2021, 10.34 PM", TransactionSentence = "Sent to Jordan Miles", PayRepay="Repeat", Amount = "₹ 21,00,00.00", InOut="downredarrow.png"},

                new RecentStatementData {Date ="01 Oct 2021, 10.34 PM", TransactionSentence = "Sent to Jordan Miles", PayRepay="Repeat", Amount = "₹ 21,00,00.00", InOut="downredarrow.png"},

                new RecentStatementData {Date ="01 Oct 2021, 10.34 PM", TransactionSentence = "Sent to Jordan Miles", PayRepay="Repeat", Amount = "₹ 21,00,00.00", InOut="downredarrow.png"},

                new RecentStatementData {Date ="01 Oct 2021, 10.34 PM", TransactionSentence = "Sent to Jordan Miles", PayRepay="Repeat", Amount = "₹ 21,00,00.00", InOut="downredarrow.png"},
            };


            // Eight identical bill rows with the red down arrow; none of them sets PayRepay.
            RecentBill_Data = new ObservableCollection<RecentBillData>()

            {

                new RecentBillData {Date ="01 Oct 2021, 10.34 PM", BillerName = "Biller name", ChequeNo="Chq/Ref No.: UPI 2323903848450", Amount = "₹ 21,00,00.00", InOut="downredarrow.png"},

                new RecentBillData {Date ="01 Oct 2021, 10.34 PM", BillerName = "Biller name", ChequeNo="Chq/Ref No.: UPI 2323903848450", Amount = "₹ 21,00,00.00", InOut="downredarrow.png"},

                new RecentBillData {Date ="01 Oct 2021, 10.34 PM", BillerName = "Biller name", ChequeNo="Chq/Ref No.: UPI 2323903848450", Amount = "₹ 21,00,00.00", InOut="downredarrow.png"},

                new RecentBillData {Date ="01 Oct 2021, 10.34 PM", BillerName = "Biller name", ChequeNo="Chq/Ref No.: UPI 2323903848450", Amount = "₹ 21,00,00.00", InOut="downredarrow.png"},

                new RecentBillData {Date ="01 Oct 2021, 10.34 PM", BillerName = "Biller name", ChequeNo="Chq/Ref No.: UPI 2323903848450", Amount = "₹ 21,00,00.00", InOut="downredarrow.png"},

                new RecentBillData {Date ="01 Oct 2021, 10.34 PM", BillerName = "Biller name", ChequeNo="Chq/Ref No.: UPI 2323903848450", Amount = "₹ 21,00,00.00", InOut="downredarrow.png"},

                new RecentBillData {Date ="01 Oct 2021, 10.34 PM", BillerName = "Biller name", ChequeNo="Chq/Ref No.: UPI 2323903848450", Amount = "₹ 21,00,00.00", InOut="downredarrow.png"},

                new RecentBillData {Date ="01 Oct 2021, 10.34 PM", BillerName = "Biller name", ChequeNo="Chq/Ref No.: UPI 2323903848450", Amount = "₹ 21,00,00.00", InOut="downredarrow.png"}



            };








        }

    }

    /// <summary>
    /// One statement row, with date, reference details, cheque text, arrow image name and formatted
    /// amount all as strings.
    /// </summary>
    public class StatementData
    {

        public string Date { get; set; }

        public string UPIDetails { get; set; }

        public string ChequeNo { get; set; }

        public string InOut { get; set; }

        public string Amount { get; set; }

    }

    /// <summary>
    /// One recent-transaction row; PayRepay holds the action text ("Pay" or "Repeat") and InOut the
    /// arrow image file name.
    /// </summary>
    public class RecentStatementData
    {

        public string Date { get; set; }

        public string TransactionSentence { get; set; }

        public string Amount { get; set; }

        public string PayRepay { get; set; }

        public string InOut { get; set; }

    }

    /// <summary>
    /// One recent-bill row with the same string-only layout as the other row types.
    /// </summary>
    public class RecentBillData
    {

        public string Date { get; set; }

        public string BillerName { get; set; }

        public string ChequeNo { get; set; }


        public string Amount { get; set; }

        /// <summary>
        /// Left unset by the entries in StatementViewModel, so it stays null there.
        /// </summary>
        public string PayRepay { get; set; }

        public string InOut { get; set; }

    }

    /// <summary>
    /// Holds one success message for display, raising change notification when it is set.
    /// </summary>
    class SuccessViewModel : OblaVo.ViewModels.BaseViewModel
    {

        #region Member variable or Properties

        private string _successmessage = "";

        public string SucessMessage

        {

            get { return _successmessage; }

            set { SetProperty(ref _successmessage, value); }

        }

        #endregion

        /// <summary>
        /// Assigns through the property rather than the field, so SetProperty runs and raises the
        /// change event.
        /// </summary>
        public SuccessViewModel(string SuccessMessage)

        {

            SucessMessage = SuccessMessage;


        }

    }

    /// <summary>
    /// Declares no members.
    /// </summary>
    class ViewsCardScreen
    {
    }
}
