/*
 * Presents the NEFT/RTGS menu actions: starting a NEFT or RTGS transfer, opening the beneficiary
 * transfer flow, and showing NEFT/RTGS transaction status. Everything is keyed off the accounts in
 * the shared login response. With exactly one account, the handlers use the account flagged "P"
 * directly. Otherwise they defer to an account-picker popup. The beneficiary path first fetches
 * the live balance and stores it, formatted, in TransferPageViewModel.totalbalance before choosing
 * an error popup or navigation. GetPayeeList and BindPayeeList rebuild the payee collections from
 * the NEFTRTGS payee service, and getA2APayee looks up an entry by name.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using PrineRo;
using System.Threading.Tasks;
using Xamarin.Forms;
using ElveTro.Models;
using PrineRo.Popup;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using Acr.UserDialogs;
using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using System.Globalization;
using PrineRo.Views.Transfer;
using PrineRo.Views.OtherServices;
using FHttpClient = PrineRo.FHttpClient;

namespace OblaVo.ViewModels
{
    /// <summary>
    /// View model bound by the NEFT/RTGS screens; several members are static, so values such as
    /// BenePayeeList and totalbalance outlive any single instance and are shared by every instance.
    /// </summary>
    class NeftrtgsViewModel : BaseViewModel
    {
        #region properties
        private string _accountno;

        public ObservableCollection<BeneficiaryList> PayeeList { get; set; }

        /// <summary>
        /// Static, and set in BindPayeeList to the same collection object as PayeeList, not a copy,
        /// so later changes to PayeeList also show through this property.
        /// </summary>
        public static ObservableCollection<BeneficiaryList> BenePayeeList { get; set; }

        public ObservableCollection<BeneficiaryList> A2APayeeList { get; set; }

        public ObservableCollection<BeneficiaryList> P2APayeeList { get; set; }

        List<string> a2a_payeeList = new List<string>();
        public Dictionary<string, string> a2a_payeeList1 = new Dictionary<string, string>();
        List<string> p2a_payeeList = new List<string>();
        List<string> accountList_Data = new List<string>();

        /// <summary>
        /// Each read wraps a new ObservableCollection around the current list contents, so a view
        /// bound to it sees changes only when it reads the property again.
        /// </summary>
        public ObservableCollection<string> A2AList
        {
            get { return new ObservableCollection<string>(a2a_payeeList); }
        }

        public ObservableCollection<string> P2AList
        {
            get { return new ObservableCollection<string>(p2a_payeeList); }
        }
        public ObservableCollection<string> AccountsourceList_Data
        {
            get { return new ObservableCollection<string>(accountList_Data); }
        }

        public string PrimaryAccountNumber
        {
            get { return _accountno; }
            set { SetProperty(ref _accountno, value); }
        }

        private string _totalbalance;
        public AccountBalanceDto balanceresponse;
        FResponse fresponse;
        AccountBalanceDto AccountBalanceDtoresponse;
        public List<NeftRtgsList> payeeRecordresponse;
        public FSwitchLoginValidationsResponse loginresponse;
        public FResponse fResponse;

        public string TotalBalanceLabel
        {
            get
            {
                return _totalbalance;
            }
            set
            {
                SetProperty(ref _totalbalance, value);
            }
        }

        public string accountnumber { get; set; }

        public string longaccountnumber { get; set; }

        public string branchcode { get; set; }

        public string balance;

        /// <summary>
        /// Passed unchanged to the NEFT and RTGS transfer screens; this is a different value from
        /// TransferPageViewModel.totalbalance, which ManageBeneCommandClicked fills.
        /// </summary>
        public static string totalbalance { get; set; }

        string profilecustomername;

        private string _accountnumberpicker;
        #endregion

        public static bool flagg = false;
        public static bool bindlistclose = false;
        #region Command
        public Command NeftrtgsCommand { get; set; }

        /// <summary>
        /// Get-only commands declared with a null initializer; the constructor replaces them, which
        /// C# allows for get-only auto-properties inside a constructor.
        /// </summary>
        public Command OpenNeftCommand { get; } = null;

        public Command ViewRtgsCommand { get; } = null;

        public Command ManageBeneCommand { get; } = null;
        // Opens the NEFT/RTGS status popup (its account picker, then NeftrtgsCommand).
        public Command NeftrtgsStatusCommand => new Command(async () => await AlertService.ShowPopup(new PrineRo.Popup.NeftrtgsPopup()));
        #endregion
        /// <summary>
        /// Account chosen in the status popup; OnClickNeftrtgsCommand sends it as the statement
        /// request's account number, so it must be set before that command runs.
        /// </summary>
        public string SelectedAccountNumber
        {
            get
            {
                return _accountnumberpicker;
            }
            set
            {
                SetProperty(ref _accountnumberpicker, value);
            }
        }

        #region constructor
        /// <summary>
        /// loginresponse must be assigned before BindAccountNumber, because that method reads its
        /// account list; if the order were swapped, the list read would throw and only the generic
        /// error alert would show.
        /// </summary>
        public NeftrtgsViewModel()
        {
            loginresponse = FHttpClient.AppState.AppState.Current.LoginResponse;
            BindAccountNumber();
            PayeeList = new ObservableCollection<BeneficiaryList>();
            A2APayeeList = new ObservableCollection<BeneficiaryList>();  
            P2APayeeList = new ObservableCollection<BeneficiaryList>();

            OpenNeftCommand = new Command(OpenNeftCommandClicked);
            ViewRtgsCommand = new Command(ViewRtgsCommandClicked);
            ManageBeneCommand = new Command(ManageBeneCommandClicked);
            
            NeftrtgsCommand = new Command(OnClickNeftrtgsCommand);
        }
        #endregion

        #region method
        /// <summary>
        /// Turns a raw balance string into currency text: it parses with the invariant culture, so
        /// "." is the decimal separator, then formats with the hi-IN culture's currency pattern. If
        /// parsing throws, it returns the input prefixed with "₹" instead, so "abc" becomes "₹abc".
        /// </summary>
        private string method(string fare)
        {


            string fares;


            try
            {
                decimal a = decimal.Parse(fare, CultureInfo.InvariantCulture);
                fares = string.Format(new CultureInfo("hi-IN"), "{0:c}", (a));
            }
            catch (Exception e)
            {
                fares = "₹" + fare.ToString();
                e.ToString();
            }


            return fares;
        }
        #endregion

        /// <summary>
        /// first click open neft
        /// </summary>
        private async void OpenNeftCommandClicked(object obj)
        {

            // The session check receives the timestamp of the previous user action, and only after
            // that is the stamp moved to now for the next call; swapping these two lines would
            // always pass the current time.
            TSession.sessionTimeOut(FHttpClient.AppState.AppState.setOlderDate);
            FHttpClient.AppState.AppState.setOlderDate = DateTime.Now;
            // Exactly one account means no choice is needed; only an account whose PrimaryFlag is
            // "P" leads to navigation, so a single non-primary account does nothing here.
            if (FHttpClient.AppState.AppState.Current.LoginResponse.AccountDetailslst.Count == 1)
            {
                foreach (FSwitchValidationAccountDetails item in FHttpClient.AppState.AppState.Current.LoginResponse.AccountDetailslst)
                {
                    if (item.PrimaryFlag == "P")
                    {
                        UserDialogs.Instance.ShowLoading("");
                        accountnumber = item.PrdAcctId15Digit;
                        try
                        {
                            UserDialogs.Instance.HideLoading();
                            // Exceptions thrown while pushing the NEFT screen are swallowed, so a
                            // failed navigation leaves the user on the current page with no
                            // message.
                            await NavigationService.PushAsync(new NeftFundTransferScreen(accountnumber, totalbalance, FHttpClient.AppState.AppState.Current.LoginResponse.AccountType));
                        }
                        catch (Exception e)
                        {

                        }
                    }
                }
            }
            else
            {
                // With zero or several accounts, the popup is given "NEFT" so that it can continue
                // into the NEFT flow after an account is picked.
                await AlertService.ShowPopup(new AccountListPopup("NEFT"));
            }
        }

        private async void ViewRtgsCommandClicked(object obj)
        {
            TSession.sessionTimeOut(FHttpClient.AppState.AppState.setOlderDate);
            FHttpClient.AppState.AppState.setOlderDate = DateTime.Now;
            // Same single-account rule as the NEFT handler, but it opens the RTGS screen, and a
            // navigation failure here is not caught.
            if (FHttpClient.AppState.AppState.Current.LoginResponse.AccountDetailslst.Count == 1)
            {
                foreach (FSwitchValidationAccountDetails item in FHttpClient.AppState.AppState.Current.LoginResponse.AccountDetailslst)
                {
                    if (item.PrimaryFlag == "P")
                    {
                        UserDialogs.Instance.ShowLoading("");
                        accountnumber = item.PrdAcctId15Digit;
                        UserDialogs.Instance.HideLoading();
                        await NavigationService.PushAsync(new RTGSFundTransferScreen(accountnumber, totalbalance, FHttpClient.AppState.AppState.Current.LoginResponse.AccountType));
                    }
                }
            }
            else
            {
                // With zero or several accounts, "RTGS" is passed to the account picker instead.
                await AlertService.ShowPopup(new AccountListPopup("RTGS"));
            }
        }

        private async void ManageBeneCommandClicked(object obj)
        {

            TSession.sessionTimeOut(FHttpClient.AppState.AppState.setOlderDate);
            FHttpClient.AppState.AppState.setOlderDate = DateTime.Now;
            // Only the single-account case fetches a balance here; the loop picks the primary
            // account number, and if that account is not flagged "P", accountnumber keeps whatever
            // value it held before.
            if (FHttpClient.AppState.AppState.Current.LoginResponse.AccountDetailslst.Count == 1)
            {
                foreach (FSwitchValidationAccountDetails item in FHttpClient.AppState.AppState.Current.LoginResponse.AccountDetailslst)
                {
                    if (item.PrimaryFlag == "P")
                    {
                        UserDialogs.Instance.ShowLoading("");
                        accountnumber = item.PrdAcctId15Digit;
                    }

                }
                // The inner try always leaves TransferPageViewModel.totalbalance either formatted
                // by method() or set to the sentinel "NOT FOUND"; the checks after it depend on
                // that sentinel to skip navigation.
                try
                {
                    try
                    {
                        //To Fetch Balance  
                        FSwitchBalanceEnqRequest request = new FSwitchBalanceEnqRequest();
                        request.AccountNumber = accountnumber;
                        request.CustNo = FHttpClient.AppState.AppState.Current.LoginResponse.CustomerNumber;


                        FHttpClient.RestClient client = new FHttpClient.RestClient();
                        fresponse = null;
                        UserDialogs.Instance.ShowLoading("");
                        // The "N" argument and the global headers are passed through to the shared
                        // RestClient exactly as the other service calls in this class pass them.
                        fresponse = await client.Invoke<FSwitchBalanceEnqRequest, FResponse>(request, OblaVo.Globals.HeaderGlobal.Headers, "N");

                        if (fresponse != null)
                        {
                            if (fresponse.Error != null)
                            {
                                // A blank server message is replaced by the generic
                                // Something_Went_Wrong text before any alert can show it.
                                fresponse.Error.Message = fresponse.Error.Message == "" || String.IsNullOrEmpty(fresponse.Error.Message) ? FHttpClient.AppState.AppState.Something_Went_Wrong : fresponse.Error.Message;
                                // Error code 0 marks success; the Body is JSON for an
                                // AccountBalanceDto, and its TotalBalance goes through method(),
                                // so 1500 would come out as hi-IN currency text.
                                if (fresponse.Error.Code == 0)
                                {
                                    balanceresponse = JsonConvert.DeserializeObject<AccountBalanceDto>(fresponse.Body.ToString());
                                    UserDialogs.Instance.HideLoading();
                                    TransferPageViewModel.totalbalance = method(balanceresponse.TotalBalance.ToString());
                                }
                                else
                                {
                                    TransferPageViewModel.totalbalance = "NOT FOUND";
                                    UserDialogs.Instance.HideLoading();
                                    await AlertService.ShowErrorAlert(fresponse.Error.Message);
                                }
                            }
                            else
                            {
                                TransferPageViewModel.totalbalance = "NOT FOUND";
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(FHttpClient.AppState.AppState.Something_Went_Wrong, 0), true);
                            }
                        }
                        else
                        {
                            TransferPageViewModel.totalbalance = "NOT FOUND";
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(FHttpClient.AppState.AppState.Something_Went_Wrong, 0), true);
                        }
                    }
                    catch (FHttpClient.RestClientException ce)
                    {
                        UserDialogs.Instance.HideLoading();
                        TransferPageViewModel.totalbalance = "NOT FOUND";
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(FHttpClient.AppState.AppState.Something_Went_Wrong, 0), true);
                    }
                    catch (Exception ex)
                    {
                        UserDialogs.Instance.HideLoading();
                        TransferPageViewModel.totalbalance = "NOT FOUND";
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(FHttpClient.AppState.AppState.Something_Went_Wrong, 0), true);
                    }
                    // Loading is hidden again at this point because every branch above may already
                    // have shown an alert, and the navigation below must not happen with the
                    // spinner still up.
                    UserDialogs.Instance.HideLoading();
                    if (TransferPageViewModel.totalbalance != "NOT FOUND")
                    {
                        // Only a successfully read balance reaches these checks; a string
                        // containing "-" is treated as a negative balance and blocks the transfer.
                        if (TransferPageViewModel.totalbalance == "0")
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup("No Balance Available", 0), true);
                        }
                        else if (TransferPageViewModel.totalbalance.Contains("-"))
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup("Cannot Proceed with Transfer,                                  Due to Negative Balance", 0), true);
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            // DashboardViewModel.Flags is set to "neft" before opening
                            // ImpsAccountTransfer, which receives the formatted balance string
                            // rather than a number.
                            DashboardViewModel.Flags = "neft";
                            await NavigationService.PushAsync(new ImpsAccountTransfer(accountnumber, TransferPageViewModel.totalbalance, FHttpClient.AppState.AppState.Current.LoginResponse.AccountType));
                        }
                    }
                }
                catch (Exception ex)
                {
                    UserDialogs.Instance.HideLoading();
                    // This outer catch is reached only by failures outside the inner try, such as
                    // an error thrown while showing the popups or navigating.
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(" AppState.Something_Went_Wrong", 0), true);
                    ex.ToString();
                    return;
                }
            }
            else
            {
                // With zero or several accounts, a different Flags value is set and the picker is
                // opened with "OBT" instead of fetching a balance here.
                DashboardViewModel.Flags = "fgjukjb";
                await AlertService.ShowPopup(new AccountListPopup("OBT"));
            }
        }

        /// <summary>
        /// Rebuilds the account-number list from the login response, one 15-digit product account
        /// id per account, in the response's order.
        /// </summary>
        public async void BindAccountNumber()
        {

            try
            {
                // A new list replaces the old one rather than clearing it, so any
                // ObservableCollection already handed out by AccountsourceList_Data keeps the
                // previous values.
                accountList_Data = new List<string>();
                foreach (var item in loginresponse.AccountDetailslst)
                {
                    accountList_Data.Add(item.PrdAcctId15Digit);
                }
            }

            catch (FHttpClient.RestClientException ce)
            {
                if (ce.StatusCode == 400)
                {
                    await AlertService.ShowErrorAlert(ce.ServerMessage);
                }
                else if (ce.StatusCode == 401)
                {
                    await AlertService.ShowErrorAlert(ce.ServerMessage);
                }
                else if (ce.StatusCode == 500)
                {
                    await AlertService.ShowErrorAlert(FHttpClient.AppState.AppState.Something_Went_Wrong);
                }
                else
                {
                    await AlertService.ShowErrorAlert(ce.ServerMessage);
                }
            }
            catch (Exception ex)
            {
                await AlertService.ShowErrorAlert(ex.Message);
            }

        }

        /// <summary>
        /// Used to click neft rtgs button clicks
        /// </summary>
        private async void OnClickNeftrtgsCommand(object obj)
        {
            // Requests the NEFT/RTGS statement for the picked account; the response is
            // deserialized directly as a list of NeftRtgsStatement.
            FSwitchGetNeftRtgsStatementRequest request = new FSwitchGetNeftRtgsStatementRequest();
            request.AccountNumber = SelectedAccountNumber;
            try
            {
                FHttpClient.RestClient client = new FHttpClient.RestClient();
                UserDialogs.Instance.ShowLoading("");
                var response = await client.Invoke<FSwitchGetNeftRtgsStatementRequest, List<NeftRtgsStatement>>(request, OblaVo.Globals.HeaderGlobal.Headers, "N");
                UserDialogs.Instance.HideLoading();

                // A null response simply leaves the user where they are, since the loading spinner
                // has already been hidden.
                if (response != null)
                {
                    await NavigationService.PushAsync(new NeftRtgsStatusScreen(response));
                }
            }

            catch (FHttpClient.RestClientException ce)
            {
                UserDialogs.Instance.HideLoading();
                if (ce.StatusCode == 400)
                {
                    await AlertService.ShowErrorAlert(ce.ServerMessage);
                }
                else if (ce.StatusCode == 401)
                {
                    await AlertService.ShowErrorAlert(ce.ServerMessage);

                }
                else if (ce.StatusCode == 408)
                {
                    await AlertService.ShowErrorAlert(ce.ServerMessage);
                }
                else
                {
                    await AlertService.ShowErrorAlert(ce.ServerMessage);
                }
            }
            catch (Exception ex)
            {
                await AlertService.ShowErrorAlert(ex.Message);
                UserDialogs.Instance.HideLoading();
            }
        }


        /// <summary>
        /// Fetches the customer's NEFT/RTGS payees, fills the payee collections through
        /// BindPayeeList, and returns a fresh copy of the display strings. After a failure it
        /// returns whatever a2a_payeeList held before, which can be empty.
        /// </summary>
        public async Task<ObservableCollection<String>> GetPayeeList()
        {
            try
            {
                FHttpClient.RestClient client = new FHttpClient.RestClient();
                FSwitchAddNeftRtgsPayeeRequest request = new FSwitchAddNeftRtgsPayeeRequest();
                // Type "2" and TxnType "NEFTRTGS" are the request values this method sends; only
                // the customer number varies between calls.
                request.Type = "2";
                request.TxnType = "NEFTRTGS";
                request.CustNo = FHttpClient.AppState.AppState.Current.LoginResponse.CustomerNumber;
                fResponse = null;
                fResponse = await client.Invoke<FSwitchAddNeftRtgsPayeeRequest, FResponse>(request, OblaVo.Globals.HeaderGlobal.Headers, "N");

                if (fResponse != null)
                {
                    if (fResponse.Error != null)
                    {
                        if (fResponse.Error.Code == 0)
                        {

                            // On code 0 the Body is JSON for a list of NeftRtgsList; a null result
                            // shows the server message in an info popup instead of binding.
                            payeeRecordresponse = JsonConvert.DeserializeObject<List<NeftRtgsList>>(fResponse.Body.ToString());

                            if (payeeRecordresponse != null)
                            {
                                // BindPayeeList is async void but has no await in its try block,
                                // so on success it fills the lists synchronously before A2AList is
                                // built for the return value.
                                BindPayeeList();
                                UserDialogs.Instance.HideLoading();
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new Popup.InfoPopup(fResponse.Error.Message, 0), true);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new Popup.InfoPopup(fResponse.Error.Message, 0), true);
                        }
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new Popup.InfoPopup(fResponse.Error.Message, 1), true);
                }

            }
            catch (FHttpClient.RestClientException ce)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(FHttpClient.AppState.AppState.Something_Went_Wrong);
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(FHttpClient.AppState.AppState.Something_Went_Wrong);
            }
            return A2AList;
        }

        /// <summary>
        /// Clears every payee collection and refills them from payeeRecordresponse, which must be
        /// set first; a null value throws inside the try and ends in the "No Beneficaries Present"
        /// alert.
        /// </summary>
        public async void BindPayeeList()
        {
            try
            {

                // Clearing first keeps repeated calls from adding duplicates; the P2A lists are
                // cleared here but not filled by this method.
                PayeeList.Clear();
                A2APayeeList.Clear();
                a2a_payeeList.Clear();
                P2APayeeList.Clear();
                p2a_payeeList.Clear();
                foreach (var item in payeeRecordresponse)
                {
                    // Only records typed "NEFTRTGS" go into the A2A collections, while every
                    // record goes into PayeeList.
                    if (item.Type == "NEFTRTGS")
                    {
                        A2APayeeList.Add(new BeneficiaryList
                        {
                            payeeName = item.LongName,
                            payeeType = item.Type,
                            PayeeAddress = item.Address,
                            accountNumber = item.BenefAccNo,
                            ifscCode = item.IfscCode,
                            BGColor = GenerateColor()

                        });
                        // The picker text is the name, three spaces, then the account number in
                        // parentheses; for example, "Asha" with account 123 gives "Asha   (123)".
                        var payeeDet = item.LongName + "   (" + item.BenefAccNo + ")";
                        a2a_payeeList.Add(payeeDet);
                    }
                    // Each entry gets a separately generated random colour, so the same payee can
                    // appear in a different colour in each list and on each rebind.
                    PayeeList.Add(new BeneficiaryList
                    {
                        payeeName = item.LongName,
                        payeeType = item.Type,
                        PayeeAddress = item.Address,
                        accountNumber = item.BenefAccNo,
                        ifscCode = item.IfscCode,
                        BGColor = GenerateColor()
                    });

                    // The assignment runs on each loop pass, but it is the same reference every
                    // time; with an empty response, BenePayeeList is left untouched.
                    BenePayeeList = PayeeList;
                }
            }
            catch (FHttpClient.RestClientException ce)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(FHttpClient.AppState.AppState.Something_Went_Wrong);
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert("No Beneficaries Present");
            }


        }

        /// <summary>
        /// Matches the bare payee name exactly and returns the first match or null; a display
        /// string from A2AList will not match, because it has the account suffix.
        /// </summary>
        public BeneficiaryList getA2APayee(string Name)
        {
            return A2APayeeList.FirstOrDefault(x => x.payeeName == Name);
        }

        /// <summary>
        /// Picks random mid-to-dark colours for payee badges and repeats the draw until the colour
        /// is not too close to black.
        /// </summary>
        private static string GenerateColor()
        {
            var random = new Random();
            string color;
            do
            {
                // Next(0x808080) gives 0 to 0x80807F, and the 0x7e7e7e mask keeps each channel
                // even and at most 0x7E (126); X6 pads to six hex digits, so the colour string is
                // always seven characters long.
                color = $"#{random.Next(0x808080) & 0x7e7e7e:X6}";
            } while (IsAlmostBlack(color));

            return color;
        }

        /// <summary>
        /// Reads the red, green and blue hex pairs at offsets 1, 3 and 5, which relies on the
        /// seven-character "#RRGGBB" form that GenerateColor produces.
        /// </summary>
        private static bool IsAlmostBlack(string color)
        {
            var r = int.Parse(color.Substring(1, 2), NumberStyles.HexNumber);
            var g = int.Parse(color.Substring(3, 2), NumberStyles.HexNumber);
            var b = int.Parse(color.Substring(5, 2), NumberStyles.HexNumber);

            // Near-black means all three channels are below 50; for example, #1A2C30 gives 26, 44
            // and 48 and is rejected, while #4A2C30 is kept because red is 74.
            return r < 50 && g < 50 && b < 50;
        }
    }
}
