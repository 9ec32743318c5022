/*
 * Runs the home dashboard of a banking app. It builds one slide card per account and the profile
 * fields from the logged-in customer's data in AppState.Current.LoginResponse, and binds every
 * dashboard tile to a Command whose handler opens a page or popup, sometimes after a backend call.
 * Most handlers first call TSession.sessionTimeOut with AppState.setOlderDate, and many then reset
 * that shared timestamp to now, so it marks the last user activity. Many handlers act only while
 * the static DashboardScreen.DashCheck equals "1" and clear it before navigating; two others use
 * the static check field as a re-entry guard. Backend calls follow one shape: check connectivity,
 * show a loading dialog, Invoke a request returning FResponse, treat Error.Code 0 as success with
 * JSON in Body, hide the dialog, and otherwise push an ErrorPopup.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Acr.UserDialogs;
using ElveTro.Models;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using PrineRo.Inactivity;
using PrineRo.Popup;
using PrineRo.ViewModels;
using PrineRo.Views;
using OblaVo.Globals;
using OblaVo.Helpers;
using MobileWebRedirection.Globals;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Color = Xamarin.Forms.Color;

namespace OblaVo.ViewModels
{
    /// <summary>
    /// Keeps dashboard state in properties that notify through BaseViewModel.SetProperty, plus one
    /// Command per dashboard action. The constructor reads the login response from AppState, so it
    /// must only run after login has stored that response.
    /// </summary>
    internal class DashboardViewModel : BaseViewModel
    {
        /// <summary>
        /// The command properties are get-only, so the constructor is the only place they can be
        /// bound to handlers. Those handlers are private async void methods, so an exception they
        /// do not catch is raised on the UI synchronization context and is not passed back to the
        /// command that invoked them.
        /// </summary>
        public Command EPassbookCommand { get; }
        public Command MiniStatementCommand { get; }
        public Command OpenFDCommand { get; }
        public Command RateofInterestCommand { get; }
        public Command CardlessCashCommand { get; }
        public Command NeftRtgCommand { get; }
        public Command FAQCommand { get; }
        public Command DebitCardRequestCommand { get; }
        public Command ChequeBookRequestCommand { get; }
        public Command StopChequeCommand { get; }
        public Command CardControllerCommand { get; }
        public Command VKYcCommand { get; }
        public Command TpinCommand { get; }
        public Command PositivePayCommand { get; }
        public Command PositivePayCommand1 { get; }
        public Command OnClickLogout { get; }
        public Command FateofChequeCommand { get; }
        public Command CardlessHistoryCommand { get; }
        public Command PositivePayHistoryCommand { get; }
        public Command<object> CheckBalanceClick { get; }
        public Command ATMBranchLocateCommand { get; }
        public Command notificationcommand { get; }
        public Command ApplyforLoanCommand { get; }
        public Command LoanAccView { get; }
        public Command EmailStatementCommand { get; }
        public Command MpinChangeCommand { get; }
        public Command TpinChangeCommand { get; }
        public Command BillPaymentCommand { get; }
        public Command TransferMoneyCommnad { get; }
        public Command StopChqCommand { get; }
        public Command ManageBeneCommand { get; }
        public Command EKYcCommand { get; }
        public Command AddressCommand { get; }
        public Command AccountRefresh { get; }
        public Command AccountAggregatercommand { get; }
        public Command CalculaterCommand { get; }
        public Command socialsecurityCommand { get; }
        public Command StandingInstructionCommand { get; }
        public Command DigitalCalenderCommand { get; }
        public Command TDSCeritificateCommand { get; }
        public Command SetGreenPinCommand { get; }
        public Command SetTransferLimitCommand { get; }
        /// <summary>
        /// Scratch values written by the statement handlers from the chosen account just before
        /// they navigate. They persist between taps, so a handler that does not overwrite them
        /// passes on whatever an earlier tap left.
        /// </summary>
        public string accountnumber { get; set; }
        public string acctype { get; set; }
        public string longaccountnumber { get; set; }
        /// <summary>
        /// Written by OnCardControllerCommand from the primary account: the branch code arrives as
        /// an int, is stored as a string, and is parsed back with Convert.ToInt32 when the card
        /// request is built.
        /// </summary>
        public string branchcode { get; set; }
        public string acc { get; set; }
        public AccountBalanceDto balanceresponse;
        /// <summary>
        /// Last FResponse from either the balance enquiry or the card-details request; both
        /// OnChangeCheckBalance and OnCardControllerCommand assign it.
        /// </summary>
        FResponse fresponse;
        /// <summary>
        /// Deserialized body of the most recent successful balance enquiry, read back while
        /// updating the matching slide card.
        /// </summary>
        AccountBalanceDto AccountBalanceDtoresponse;
        /// <summary>
        /// Last FResponse seen by the account-aggregator and address handlers; each sets it to null
        /// before its request, so a failed Invoke leaves it null rather than holding an earlier
        /// reply.
        /// </summary>
        public FResponse fResponse;
        /// <summary>
        /// Customer enquiry result from AddressCommandClick, used to build the formatted address.
        /// </summary>
        public CbsCustomerEnquiryResponse response;
        public FSwitchLoginValidationsResponse response1;
        /// <summary>
        /// Return value of OnChangeCheckBalance: reset to "" at the start of each enquiry and set
        /// to the total balance text only on a successful response.
        /// </summary>
        public string balance;
        /// <summary>
        /// Filled by OnClickEmailStatement from a balance enquiry. The e-passbook handler passes it
        /// to StatementScreen without setting it, so it carries whatever value it already holds.
        /// </summary>
        public string totalbalance;
        private string profilecustomername;
        private bool _cardswipeenable;
        /// <summary>
        /// Backing field for the balance-loading animation: set true when a balance check starts
        /// and false on its completion paths.
        /// </summary>
        private bool _animationVisible;
        private string profileaccountnumber;
        /// <summary>
        /// Backing field for BalTansX. OnChangeCheckBalance sets it to "-550" when a balance text
        /// is longer than 8 characters, and no code in this class sets it back.
        /// </summary>
        private string _baltansx;
        private string profileaddress;
        private string profileemail;
        private string profilemobileno;
        /// <summary>
        /// Static, so every instance of this view model shares it. OnClickCardlessCashHistory and
        /// OnClicknotification use it as a re-entry guard, and OnChangeEPassbookCommand also sets
        /// it, which can block those two handlers.
        /// </summary>
        public static bool check = false;
        public static string Flags;
        NeftrtgsViewModel nrvm = new NeftrtgsViewModel();
        /// <summary>
        /// Starts true through the field initializer, so the check-balance button is visible before
        /// anything sets the property.
        /// </summary>
        private bool _checkbalbuttonvisibility=true;
        /// <summary>
        /// One card per account, added in list order by GetBalanceFrame. OnChangeCheckBalance
        /// writes the credit, debit and total labels onto the card whose account number matches.
        /// </summary>
        private ObservableCollection<SlideCardModel> listslideCard;
        private ObservableCollection<SlideCardModel> listslideCard1;

        /// <summary>
        /// Aggregator entities from the last successful list fetch; the fetch replaces the whole
        /// list and does not append, then passes it to the Addaccount page.
        /// </summary>
        public List<Entityinfo> AAList = new List<Entityinfo>();
       

        /// <summary>
        /// Reference to the login response taken when the view model was built. A later account
        /// refresh assigns a new object to AppState.Current.LoginResponse, and this field still
        /// points to the earlier one.
        /// </summary>
        public FSwitchLoginValidationsResponse sendloginResponse;
        /// <summary>
        /// Overwritten for every account in GetBalanceFrame, so afterwards it holds the label for
        /// the last account in the list, not for the primary one.
        /// </summary>
        public  string primaryaccount;
        /// <summary>
        /// Singleton obtained in the constructor; AccountAggregaterClicked stores the new login
        /// session id on it.
        /// </summary>
        AppSession appSession;
        /// <summary>
        /// The properties below store their value through SetProperty from BaseViewModel, which
        /// also raises the change notification the bindings react to.
        /// </summary>
        public bool CardSwipeEnable
        {
            get => _cardswipeenable;
            set => SetProperty(ref _cardswipeenable, value);
        }


        public bool AnimationVisible
        {
            get => _animationVisible;
            set => SetProperty(ref _animationVisible, value);
        }

        /// <summary>
        /// Bound to the visibility of the check-balance button; it is true until something changes
        /// it.
        /// </summary>
        public bool CheckBalButtonVisibility
        {
            get => _checkbalbuttonvisibility;
            set => SetProperty(ref _checkbalbuttonvisibility, value);
        }

        public string ProfileCustomerName
        {
            get => profilecustomername;
            set => SetProperty(ref profilecustomername, value);
        }

        public string ProfileAccountNumber
        {
            get => profileaccountnumber;
            set => SetProperty(ref profileaccountnumber, value);
        }

        /// <summary>
        /// String offset that OnChangeCheckBalance sets to "-550" for long balance texts; no code
        /// in this class ever resets it.
        /// </summary>
        public string BalTansX
        {
            get => _baltansx;
            set => SetProperty(ref _baltansx, value);
        }

        /// <summary>
        /// Loaded from the login response, then replaced by the refreshed address or restored from
        /// the stored address by AddressCommandClick.
        /// </summary>
        public string ProfileAddress
        {
            get => profileaddress;
            set => SetProperty(ref profileaddress, value);
        }

        public string ProfileEmail
        {
            get => profileemail;
            set => SetProperty(ref profileemail, value);
        }

        public string ProfileMobileno
        {
            get => profilemobileno;
            set => SetProperty(ref profilemobileno, value);
        }

        /// <summary>
        /// Cards shown in the account slider; the collection instance is created once in the
        /// constructor and afterwards only changed in place.
        /// </summary>
        public ObservableCollection<SlideCardModel> ListslideCard
        {
            get => listslideCard;
            set => SetProperty(ref listslideCard, value);
        }

        public ObservableCollection<SlideCardModel> ListslideCard1
        {
            get => listslideCard1;
            set => SetProperty(ref listslideCard1, value);
        }

        /// <summary>
        /// Order matters: the login response is captured, the card collections are created, and
        /// only then are cards and profile fields filled from it. Commands are bound next, and the
        /// session singleton last. An exception at any step propagates, so the view model is not
        /// created.
        /// </summary>
        public DashboardViewModel()
        {
            try
            {
               sendloginResponse = AppState.Current.LoginResponse;
               
                // Both collections must exist before GetBalanceFrame runs, because it adds cards
                // to ListslideCard; built in the other order, the first Add would throw a
                // NullReferenceException.
                ListslideCard = new ObservableCollection<SlideCardModel>();
                ListslideCard1 = new ObservableCollection<SlideCardModel>();
                // Both helpers read AppState.Current.LoginResponse.AccountDetailslst and do
                // nothing when the list is empty, which leaves the slider empty and the profile
                // fields null.
                GetBalanceFrame();
                GetProfileDetails();
                EPassbookCommand = new Command(OnChangeEPassbookCommand);
                MiniStatementCommand = new Command(OnChangeMiniStatementCommand);
                OpenFDCommand = new Command(OnChangeOpenFDCommand);
                RateofInterestCommand = new Command(OnChangeROICommand);
                CardlessCashCommand = new Command(OnChangeCardlessCashCommand);

                NeftRtgCommand = new Command(OnChangeNeftRtgCommand);
                FAQCommand = new Command(OnChangeFAQCommand);
                ChequeBookRequestCommand = new Command(OnChangeChequeBookRequestCommand);
                CardControllerCommand = new Command(OnCardControllerCommand);
                VKYcCommand = new Command(OnVKYcCommand);
                PositivePayCommand = new Command(OnChangePositivePayCommand);
                PositivePayCommand1 = new Command(OnChangePositivePayCommand1);
                OnClickLogout = new Command(LogoutOnclick);
                FateofChequeCommand = new Command(OnChangeFateofChequeCommand);
                CardlessHistoryCommand = new Command(OnClickCardlessCashHistory);
                PositivePayHistoryCommand = new Command(OnClickPositivePayHistory);
                ATMBranchLocateCommand = new Command(OnClickATMBranchLocate);
                notificationcommand = new Command(OnClicknotification);
                ApplyforLoanCommand = new Command(OnClickLoanApply);
                EmailStatementCommand = new Command(OnClickEmailStatement);
                MpinChangeCommand = new Command(MpinChangeStatement);
                TpinChangeCommand = new Command(TpinChangeStatement);
                BillPaymentCommand = new Command(OnClickedBillPaymentCommand);
                TransferMoneyCommnad = new Command(OnClickTransferMoney);
                DebitCardRequestCommand = new Command(DebitCardRequest);
                EKYcCommand = new Command(OnEKYcCommand);
                LoanAccView = new Command(OnClickedLoanAccViewCommand);
                StopChqCommand = new Command(StopChqCommandClicked);
                ManageBeneCommand = new Command(ManageBeneCommandClicked);
                AddressCommand = new Command(AddressCommandClick);
                AccountAggregatercommand = new Command(AccountAggregaterClicked);
                AccountRefresh = new Command(onAccountRefreshClicked);
                CalculaterCommand = new Command(onCalculaterClicked);
                socialsecurityCommand = new Command(onSocialsecurityClicked);
                StandingInstructionCommand = new Command(StandingInstructionCommandClicked);
                DigitalCalenderCommand = new Command(DigitalCalenderCommandClicked);
                TDSCeritificateCommand=new Command(TDSCeritificateCommandClicked);
                SetGreenPinCommand = new Command(SetGreenPinCommandClicked);
                SetTransferLimitCommand=new Command(TransferLimitCommandClicked);
                // Assigned after the commands, but the handlers only run on later user taps, so
                // appSession is set by the time AccountAggregaterClicked writes to it.
                appSession = AppSession.GetInstance();

            }
            catch (Exception)
            {

                // A bare throw rethrows the caught exception with its stack trace intact, so the
                // creator of the view model sees the original failure.
                throw;
            }
        }

        /// <summary>
        /// Validates the customer's mobile registration before green-PIN setup. It sends a "MOBVAL"
        /// request for the stored customer number with Iskyc and isForgotPassword set, then
        /// branches on Error.Code. Code 5052 opens SetGeenPinScreen for the first debit card found
        /// in the reply. Code 5001 shows "Invalid customer". Codes 0, 5050, 5051 and 5053 only hide
        /// the loading dialog. Any other code shows the server's message. Unlike most handlers, it
        /// does not reset setOlderDate after the timeout check.
        /// </summary>
        private async void SetGreenPinCommandClicked(object obj)
        {
            
            string CifId;
            string MobileNumber;

            // Runs the session timeout check against the last recorded activity time before doing
            // any work.
            TSession.sessionTimeOut(AppState.setOlderDate);
           
                if (CrossConnectivity.Current.IsConnected == true)
                {
                    List<CCAccountDetails> lst = new List<CCAccountDetails>();
                    try
                    {

                        MobileNumber = await SecureStorage.GetAsync("MobileNumber");
                        // The customer number used in the request comes from secure storage under
                        // "CustomerNumber", not from the in-memory login response.
                        CifId = await SecureStorage.GetAsync("CustomerNumber");

                        // Awaited before the request is built so that HeaderGlobal.Headers, which
                        // is passed to Invoke below, has been loaded first.
                        await HeaderGlobal.LoadHeader();

                        string IMEI = await SecureStorage.GetAsync("IMEI");


                        FSwitchMobileValidationRequest request = new FSwitchMobileValidationRequest();
                        request.Key = "MOBVAL";
                        request.CustNo = CifId;
                        request.Iskyc = true;
                        request.isForgotPassword = true;
                        RestClient c = new RestClient();
                        FResponse res = null;
                        // The loading dialog opens just before the network call; the code-specific
                        // branches below close it before they show a popup or navigate.
                        UserDialogs.Instance.ShowLoading("");
                        res = await c.Invoke<FSwitchMobileValidationRequest, FResponse>(request, HeaderGlobal.Headers);

                        if (res != null)
                        {
                            // IsLogin is cleared as soon as any response arrives, whatever its
                            // error code.
                            Settings.IsLogin = false;
                            if (res.Error != null)
                            {

                                if (res.Error.Code == 0)
                                {
                                    // On code 0 the body is only deserialized to decide whether to
                                    // close the dialog; this path does not navigate.
                                    var response = JsonConvert.DeserializeObject<ResponseStatus>(res.Body);

                                    if (response != null)
                                    {
                                        UserDialogs.Instance.HideLoading();
                                    }
                                }
                                else if (res.Error.Code == 5001)
                                {
                                    string message = "Invalid customer";
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(message, 0), true);

                                }
                                else if (res.Error.Code == 5051)
                                {
                                    UserDialogs.Instance.HideLoading();
                                }
                                else if(res.Error.Code == 5052)
                                {
                                    UserDialogs.Instance.HideLoading();
                                     // The card list travels inside the error message: splitting
                                     // on "~" and taking index 2 selects the third segment, so a
                                     // message of the form "x~y~[...]" yields "[...]". If that
                                     // segment is not valid JSON for the list, the exception goes
                                     // to the general catch below.
                                     lst = JsonConvert.DeserializeObject<List<CCAccountDetails>>(res.Error.Message.Split("~")[2]);
                                  // Only the first card's DebitCardNo is used. An empty list makes
                                  // lst[0] throw, and the general catch turns that into the
                                  // generic error popup.
                                  await   NavigationService.PushAsync(new Views.OtherServices.CardController.SetGeenPinScreen(lst[0].DebitCardNo));
                                }
                                else if (res.Error.Code == 5050)
                                {
                                    // Codes 5050 and 5053 end the handler without any message to
                                    // the user.
                                    UserDialogs.Instance.HideLoading();
                                    
                                    return;
                                }
                                else if (res.Error.Code == 5053)
                                {
                                    UserDialogs.Instance.HideLoading();

                                    return;
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(res.Error.Message, 0), true);
                                    return;
                                }


                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            // Branch taken when Invoke returned no response object at all.
                            await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(res.Error.Message, 0), true);

                            return;
                        }
                    }
                    catch (RestClientException erc)
                    {
                        // A RestClientException and any other exception are handled the same way:
                        // close the dialog and show the generic error text.
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);

                    }
                    catch (Exception ex)
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);

                    }

                }
                else
                {

                    // When the device is offline, no request is sent and an information popup
                    // reports the missing connection.
                    await PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup("There is no Internet Connectivity", 0), true);

                    return;

                }


        }
        /// <summary>
        /// Reloads the customer's account details and, on success, replaces the whole logged-in
        /// state with them. The request combines the customer number held in memory with the mobile
        /// number from secure storage. A code 0 reply is deserialized as a full login response,
        /// written to AppState.Current.LoginResponse, and the root page is replaced with a new
        /// AppShell, which discards the current navigation stack. Every other outcome shows the
        /// server message, or the generic text when that message is null or empty.
        /// </summary>
        private async void onAccountRefreshClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            if (CrossConnectivity.Current.IsConnected == true)
            {
                try
                {
                    // The inner try catches every exception from the request; the outer catch is
                    // reached only if showing the inner catch's popup throws as well.
                    try
                    {
                        RestClient client = new RestClient();
                        var request = new FSwitchRefreshAccountDetailsRequest();

                        request.CustomerNo = AppState.Current.LoginResponse.CustomerNumber;
                        request.MobileNo = await SecureStorage.GetAsync("MobileNumber");

                        var request1 = request;

                        UserDialogs.Instance.ShowLoading("");

                        FResponse res = await client.Invoke<FSwitchRefreshAccountDetailsRequest, FResponse>(request1, HeaderGlobal.Headers);
                        if (res != null)
                        {
                            if (res.Error != null)
                            {
                                if (res.Error.Code == 0)
                                {
                                    FSwitchLoginValidationsResponse loginResponse = JsonConvert.DeserializeObject<FSwitchLoginValidationsResponse>(res.Body);
                                    UserDialogs.Instance.HideLoading();
                                    // The activity time is stamped before and after the shell
                                    // swap, so the session timer starts again from the moment the
                                    // new shell is in place.
                                    AppState.setOlderDate = DateTime.Now;
                                    // The freshly deserialized response replaces the stored login
                                    // state; code that reads AppState.Current.LoginResponse from
                                    // now on sees the new account list.
                                    AppState.Current.LoginResponse = loginResponse;
                                    Application.Current.MainPage = new AppShell();

                                    AppState.setOlderDate = DateTime.Now;
                                }

                                else if (res.Error.Code == 7999)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    if (res.Error.Message is null || res.Error.Message == "")
                                    {
                                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                    }
                                    else
                                    {
                                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(res.Error.Message, 0), true);
                                    }

                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    if (res.Error.Message is null || res.Error.Message == "")
                                    {
                                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                    }
                                    else
                                    {
                                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(res.Error.Message, 0), true);
                                    }

                                }
                            }
                            else
                            {
                                // Reached when a response arrived without an Error object.
                                UserDialogs.Instance.HideLoading();
                                if (res.Error.Message is null || res.Error.Message == "")
                                {
                                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                }
                                else
                                {
                                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(res.Error.Message, 0), true);
                                }


                            }

                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            if (res.Error.Message is null || res.Error.Message == "")
                            {
                                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                            }
                            else
                            {
                                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(res.Error.Message, 0), true);
                            }


                        }
                    }
                    catch (Exception Ex)
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                }
                catch (Exception)
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);

                }
            }
            else
            {
                await PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup("There is no Internet Connectivity", 0), true);
            }

        }
        /// <summary>
        /// Checks connectivity, then opens the TDS certificate request page. No backend call is
        /// made here.
        /// </summary>
        private async void TDSCeritificateCommandClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);

            if (CrossConnectivity.Current.IsConnected == true)
            {
             
                    await NavigationService.PushAsync(new Views.OtherServices.TDSCertificateReq());
                
            }

            else
            {
                await PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup("There is no Internet Connectivity", 0), true);
            }
        }

        /// <summary>
        /// Opens a fixed web page in the external browser through Launcher. There is no
        /// connectivity check and no reset of the activity time.
        /// </summary>
        private async void DigitalCalenderCommandClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            await Launcher.OpenAsync("https://bank.example/digital-calendar");
        }
        /// <summary>
        /// Opens the standing-instruction options page when the device is online, and otherwise
        /// shows the no-connectivity popup.
        /// </summary>
        private async void StandingInstructionCommandClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            if (CrossConnectivity.Current.IsConnected == true)
            {

                await NavigationService.PushAsync(new Views.OtherServices.StandingInstruction.StandingInstOptionScreen());

            }

            else
            {
                await PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup("There is no Internet Connectivity", 0), true);
            }
        }
        /// <summary>
        /// Opens the social-security menu directly, with no connectivity check and no DashCheck
        /// gate.
        /// </summary>
        private async void onSocialsecurityClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);

            await NavigationService.PushAsync(new Views.OtherServicesNew.SocialSecurity.SocialSecurityMenu());
        }
        /// <summary>
        /// Opens the calculator options without any network check; the calculators need no backend
        /// call from this handler.
        /// </summary>
        private async void onCalculaterClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);

            await NavigationService.PushAsync(new OblaVo.Views.Calculator.CalculatorOptionScreen());
        }
        /// <summary>
        /// Opens account aggregation in two chained calls on one RestClient. First a login-session
        /// request for the stored mobile number returns a session id and FetchDataTime, which are
        /// stored in AppState and on the appSession singleton. Then that session id is used to
        /// request the aggregator entity list, which is stored in AAList and passed to the
        /// Addaccount page. A failure in the second call is caught by its own try, so it produces
        /// its own error popup.
        /// </summary>
        private async void AccountAggregaterClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            if (CrossConnectivity.Current.IsConnected == true)
            {
                try
                {

                    UserDialogs.Instance.ShowLoading("");
                    RestClient client = new RestClient();

                    var MobileNumber = await SecureStorage.GetAsync("MobileNumber");

                    LoginSessionRequest request1 = new LoginSessionRequest()
                    {
                        MobileNo = MobileNumber
                    };


                    // Cleared before each call so that, if Invoke throws, the field does not keep
                    // the previous reply.
                    fResponse = null;
                    FResponse res = await client.Invoke<LoginSessionRequest, FResponse>(request1, HeaderGlobal.Headers);
                    fResponse = res;
                    if (fResponse != null)
                    {

                        if (fResponse.Error != null)
                        {
                            if (fResponse.Error.Code == 0)
                            {
                                UserDialogs.Instance.HideLoading();
                                LoginSession LoginSession1 = JsonConvert.DeserializeObject<LoginSession>(fResponse.Body);
                                string loginsessionid = LoginSession1.loginSessionId;
                                // FetchDataTime is stored globally so that other screens can read
                                // it after this handler returns.
                                AppState.FetchDataTime = LoginSession1.FetchDataTime;
                                // Storing the id on the singleton makes it visible to other code
                                // that holds the same AppSession instance.
                                appSession.SessionId = LoginSession1.loginSessionId;



                                // The second call has its own try, so its exceptions end here with
                                // the generic message and do not reach the outer catch.
                                try
                                {

                                    // The loading dialog is opened again because the first call's
                                    // success path has just closed it.
                                    UserDialogs.Instance.ShowLoading("");

                                    FSwitchGetAAListRequest request2 = new FSwitchGetAAListRequest()
                                    {
                                        LoginId = loginsessionid
                                    };


                                    fResponse = null;
                                    FResponse res1 = await client.Invoke<FSwitchGetAAListRequest, FResponse>(request2, HeaderGlobal.Headers);
                                    fResponse = res1;
                                    if (fResponse != null)
                                    {

                                        if (fResponse.Error != null)
                                        {
                                            if (fResponse.Error.Code == 0)
                                            {
                                                UserDialogs.Instance.HideLoading();
                                                // The fetched list replaces AAList entirely;
                                                // entities from an earlier fetch are not kept.
                                                AAList = JsonConvert.DeserializeObject<List<Entityinfo>>(fResponse.Body);
                                                await NavigationService.PushAsync(new Views.AccountAggregater.Addaccount(AAList));
                                            }

                                            else
                                            {
                                                UserDialogs.Instance.HideLoading();
                                                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(fResponse.Error.Message, 0), true);
                                            }
                                        }

                                        else
                                        {
                                            UserDialogs.Instance.HideLoading();
                                            // `is not null` is the C# 9 pattern; a null message
                                            // falls back to the generic error text.
                                            if (fResponse.Error.Message is not null)
                                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                                            else
                                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                        }

                                    }

                                    else
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        if (fResponse.Error.Message is not null)
                                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                                        else
                                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                }





                            }
                            else
                            {
                                // A non-zero code from the first call shows the server message
                                // directly; the list request is not attempted.
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(fResponse.Error.Message, 0), true);
                            }


                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            if (fResponse.Error.Message is not null)
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                            else
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                        }





                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        if (fResponse.Error.Message is not null)
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                        else
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }

                }
                catch (Exception ex)
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                }
            }
            else
            {
                await PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup("There is no Internet Connectivity", 0), true);
            }


        }
        /// <summary>
        /// Fetches detailed data for one account through the customer-details API and, when a body
        /// arrives, opens DetailedAccViewScreen with that data and the account number. Every path
        /// returns "", so callers can use the task only to know that it finished. Non-zero codes, a
        /// missing Error, a null response or a null body close the dialog without any message.
        /// Exceptions show the generic popup.
        /// </summary>
        public async Task<string> RefreshAccountDetails(string accountnumber)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            CbsCustApiDetailsResponse cbsresponce;

            if (CrossConnectivity.Current.IsConnected == true)
            {

                foreach (var AccountDtlsitem in AppState.Current.LoginResponse.AccountDetailslst)
                {
                    if (AccountDtlsitem.PrdAcctId15Digit == accountnumber)
                    {
                        string branchcode_Global = AccountDtlsitem.BranchCode.ToString();
                    }
                }
                try
                {

                    List<CustomerProfile> customerlst = new List<CustomerProfile>();

                    // Unlike AddressCommandClick, this request also carries the account number,
                    // which selects account-level details rather than the customer profile alone.
                    var request = new FSwitchCustApiDetailsRequest()
                    {


                        customerNumber = AppState.Current.LoginResponse.CustomerNumber,
                        AccountNo = accountnumber
                    };

                    RestClient client = new RestClient();
                    UserDialogs.Instance.ShowLoading("");

                    FResponse res = await client.Invoke<FSwitchCustApiDetailsRequest, FResponse>(request, HeaderGlobal.Headers);

                    if (res != null)
                    {
                        if (res.Error != null)
                        {
                            if (res.Error.Code == 0)
                            {


                                cbsresponce = JsonConvert.DeserializeObject<CbsCustApiDetailsResponse>(res.Body);



                                // A body that deserializes to null only closes the dialog; no page
                                // opens.
                                if (cbsresponce != null)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await NavigationService.PushAsync(new Views.OtherServices.DetailedAccViewScreen(cbsresponce, accountnumber));

                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                }
                            }
                            else
                            {
                                // Non-zero codes are ignored silently on this path.
                                UserDialogs.Instance.HideLoading();
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                    }

                    return "";
                }
                catch (Exception ex)
                {
                    ex.ToString();
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    return "";
                }
            }
            else
            {
                await PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup("There is no Internet Connectivity", 0), true);

                return "";

            }
        }
        /// <summary>
        /// Refreshes the profile address from the customer-details API. On code 0 it builds a
        /// multi-line address and writes it to both ProfileAddress and
        /// AppState.Current.LoginResponse.CustomerAddress, so the stored login state also holds the
        /// new text. Every failure path sets ProfileAddress back to the stored CustomerAddress
        /// before showing an error, so the field never ends up blank because of a failed refresh.
        /// </summary>
        private async void AddressCommandClick(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            if (CrossConnectivity.Current.IsConnected == true)
            {
                try
                {
                    try
                    {
                        RestClient client = new RestClient();

                        FSwitchCustApiDetailsRequest request = new FSwitchCustApiDetailsRequest()
                        {
                            customerNumber = AppState.Current.LoginResponse.CustomerNumber
                        };

                        fResponse = null;
                        // This handler shows "Refreshing..." on its loading dialog, unlike the
                        // empty text the other handlers use.
                        UserDialogs.Instance.ShowLoading("Refreshing...");

                        FResponse res = await client.Invoke<FSwitchCustApiDetailsRequest, FResponse>(request, HeaderGlobal.Headers);
                        fResponse = res;

                        if (fResponse != null)
                        {
                            if (fResponse.Error != null)
                            {
                                if (fResponse.Error.Code == 0)
                                {
                                    response = JsonConvert.DeserializeObject<ElveTro.Models.CbsCustomerEnquiryResponse>(fResponse.Body);

                                    UserDialogs.Instance.HideLoading();
                                    // The success popup is awaited before the address is updated,
                                    // so the bound text changes only after the popup has been
                                    // pushed.
                                    await PopupNavigation.Instance.PushAsync(new SuccessPopup("Profile address updated.", 0), true);
                                    // The parts are joined with State before City. For example,
                                    // Add1 "12 Main Rd", Add2 "Area", Add3 "Town", State "ST",
                                    // City "Metro", PinCode "400001" and Country "India" give "12
                                    // Main Rd\nArea,\nTown,\nST,\nMetro- 400001\nIndia".
                                    ProfileAddress = response.Add1 + "\n" + response.Add2 + ",\n" + response.Add3 + ",\n" + response.State + ",\n" + response.City + "- " + response.PinCode + "\n" + response.Country;
                                    AppState.Current.LoginResponse.CustomerAddress = ProfileAddress;
                                }
                                else
                                {
                                    // The stored address is restored before the error is shown, so
                                    // the UI goes back to the last known value.
                                    ProfileAddress = AppState.Current.LoginResponse.CustomerAddress;
                                    UserDialogs.Instance.HideLoading();
                                    if (fResponse.Error.Message is null || fResponse.Error.Message == "")
                                    {
                                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                    }
                                    else
                                    {
                                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(fResponse.Error.Message, 0), true);
                                    }

                                }
                            }
                            else
                            {
                                ProfileAddress = AppState.Current.LoginResponse.CustomerAddress;
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);


                            }

                        }
                        else
                        {
                            ProfileAddress = AppState.Current.LoginResponse.CustomerAddress;
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);

                        }
                    }
                    catch (Exception Ex)
                    {
                        ProfileAddress = AppState.Current.LoginResponse.CustomerAddress;
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);

                    }
                }
                catch (Exception)
                {
                    ProfileAddress = AppState.Current.LoginResponse.CustomerAddress;
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);

                }
            }
            else
            {
                await PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup("There is no Internet Connectivity", 0), true);
            }

        }

        /// <summary>
        /// Opens the same positive-pay screen as OnChangePositivePayCommand, but gates on
        /// connectivity instead of DashCheck, so it works even when DashCheck has been cleared.
        /// </summary>
        private async void OnChangePositivePayCommand1(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            // The timeout check compares against the previous activity time, and only then is this
            // tap recorded as new activity; the reverse order would always pass the check.
            AppState.setOlderDate = DateTime.Now;
            if (CrossConnectivity.Current.IsConnected == true)
            {

                await NavigationService.PushAsync(new PosityvePayScreen());
            }
            else
            {
                await PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup("There is no Internet Connectivity", 0), true);
            }
        }





        private async void OnEKYcCommand(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;

            await AlertService.ShowDisplayAlert(AppState.BankName, "This Service is Under Developement", "OK", " ");
        }


        private async void OnVKYcCommand(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;

            await AlertService.ShowDisplayAlert(AppState.BankName, "This Service is Under Developement", "OK", " ");
        }

        /// <summary>
        /// Opens the debit-card application page when online. It does not use the DashCheck gate.
        /// </summary>
        private async void DebitCardRequest(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (CrossConnectivity.Current.IsConnected == true)
            {

                await NavigationService.PushAsync(new Views.OtherInfo.ApplyForDebitCardScreen());
            }
            else
            {
                await PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup("There is no Internet Connectivity", 0), true);
            }
        }

        /// <summary>
        /// Opens payee management, but only while DashCheck is "1". It sets
        /// LoanviewViewModel.DontCallAPIFlag to "1" and managebenepage to true before the push, so
        /// both static flags already hold these values when the pushed page is constructed.
        /// OnClickTransferMoney sets managebenepage to false instead.
        /// </summary>
        private async void ManageBeneCommandClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            // DashCheck works as a one-shot gate: if it is not "1" the tap does nothing, and
            // clearing it to null makes every gated handler ignore further taps until it is "1"
            // again.
            if (PrineRo.Views.DashboardScreen.DashCheck == "1")
            {
                PrineRo.Views.DashboardScreen.DashCheck = null;
                LoanviewViewModel.DontCallAPIFlag = "1";
                OblaVo.Views.ManagePayee.ManageBeneficiary.managebenepage = true;
                await NavigationService.PushAsync(new OblaVo.Views.ManagePayee.PayeeTypeSelectionOptionScreen());
            }
        }

        /// <summary>
        /// Opens the cheque popup modally in StopRequest mode, titled "Stop Cheque" with a
        /// "Confirm" button, after setting the same static skip flag that the payee handler sets.
        /// </summary>
        private async void StopChqCommandClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (PrineRo.Views.DashboardScreen.DashCheck == "1")
            {
                PrineRo.Views.DashboardScreen.DashCheck = null;
                LoanviewViewModel.DontCallAPIFlag = "1";

                await NavigationService.PushModalAsync(new PrineRo.Popup.ChequePopup(PrineRo.Popup.ChequeTypeMode.StopRequest, "Stop Cheque", "Confirm"));
            }
        }

        /// <summary>
        /// Awaits GetAllAccountDetails on a new AccountSummeryviewModel before opening
        /// AccountTappedPage, so loading finishes first. That view model instance is local and is
        /// discarded, so anything the page relies on from the load must be held outside that
        /// instance.
        /// </summary>
        private async void OnClickedLoanAccViewCommand(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (PrineRo.Views.DashboardScreen.DashCheck == "1")
            {
                PrineRo.Views.DashboardScreen.DashCheck = null;
                LoanviewViewModel.DontCallAPIFlag = "1";
                AccountSummeryviewModel accsmryvm = new AccountSummeryviewModel();
                await accsmryvm.GetAllAccountDetails();
                await NavigationService.PushAsync(new OblaVo.Views.AccountSummery.AccountTappedPage());
            }
        }


        /// <summary>
        /// DashCheck-gated entry to bill payment; the gate is cleared before the push.
        /// </summary>
        private async void OnClickedBillPaymentCommand(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (PrineRo.Views.DashboardScreen.DashCheck == "1")
            {
                PrineRo.Views.DashboardScreen.DashCheck = null;
                await NavigationService.PushAsync(new PrineRo.Views.OtherServices.BillPaymentScreen());
            }
        }
        /// <summary>
        /// Sets the static ChangePinScreen.flag to a fixed marker value, opens the change-PIN
        /// screen in TPin mode, then closes the Shell flyout once the push has completed.
        /// </summary>
        private async void TpinChangeStatement(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            PrineRo.Views.ChangePinScreen.flag = "bjhdjh";
            await NavigationService.PushAsync(new PrineRo.Views.ChangePinScreen(PrineRo.Views.ChangePinMode.TPin));
            Shell.Current.FlyoutIsPresented = false;
        }

        /// <summary>
        /// Same flow as the TPIN handler, in MPin mode. It also clears the static
        /// ForgetPinViewModel.Loginforgetpin flag before opening the screen.
        /// </summary>
        private async void MpinChangeStatement(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            ForgetPinViewModel.Loginforgetpin = false;
            PrineRo.Views.ChangePinScreen.flag = "bjhdjh";
            await NavigationService.PushAsync(new PrineRo.Views.ChangePinScreen(PrineRo.Views.ChangePinMode.MPin));
            Shell.Current.FlyoutIsPresented = false;
        }

        /// <summary>
        /// Records "FAQ" in WelcomeScreen.commingFrom before opening the FAQ page, so that static
        /// value is set when the page appears.
        /// </summary>
        private async void OnChangeFAQCommand(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            PrineRo.Views.WelcomeScreen.commingFrom = "FAQ";
            await NavigationService.PushAsync(new PrineRo.Views.OtherInfo.Faq());
        }

        /// <summary>
        /// Fetches the balance of one account, writes the formatted figures onto the matching slide
        /// card, and returns the total balance text. It returns "" on every failure. A null account
        /// number returns "" before any request is made. A request whose Validate() reports errors
        /// is not sent, and the generic popup is shown instead.
        /// </summary>
        public async Task<string> OnChangeCheckBalance(string accno)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AnimationVisible = true;
            if (accno is null)
            {
                return "";
            }
            balance = "";
            if (CrossConnectivity.Current.IsConnected == true)
            {
                FSwitchBalanceEnqRequest request = new FSwitchBalanceEnqRequest()
                {
                    AccountNumber = accno,
                    CustNo = AppState.Current.LoginResponse.CustomerNumber

                };
                // The request is sent only when Validate() returns an empty list of problems.
                if (request.Validate().Count == 0)
                {
                    try
                    {

                        fresponse = await new RestClient().Invoke<FSwitchBalanceEnqRequest, FResponse>(request, HeaderGlobal.Headers);
                        if (fresponse != null)
                        {
                            if (fresponse.Error != null)
                            {
                                // Replaces an empty or null server message with the generic text,
                                // so the alert shown further down for a non-zero code always has
                                // something to say.
                                fresponse.Error.Message = fresponse.Error.Message is "" || string.IsNullOrEmpty(fresponse.Error.Message) ? AppState.Something_Went_Wrong : fresponse.Error.Message;

                                if (fresponse.Error.Code == 0)
                                {
                                    AccountBalanceDtoresponse = JsonConvert.DeserializeObject<AccountBalanceDto>(fresponse.Body);
                                    if (AccountBalanceDtoresponse != null)
                                    {
                                        // Every card whose account number equals accno is updated;
                                        // when no card matches, the labels stay unchanged and
                                        // balance stays "".
                                        foreach (var item in ListslideCard)
                                        {
                                            if (accno == item.accountNumberLabel)
                                            {

                                                // Labels are built as "₹ " followed by the value's
                                                // text, so a TotalCredit whose text is 1500.50 shows
                                                // as "₹ 1500.50".
                                                item.CreditBalanceLabel = "₹ " + AccountBalanceDtoresponse.TotalCredit.ToString();
                                                item.DebitBalanceLabel = "₹ " + AccountBalanceDtoresponse.TotalDebit.ToString();

                                                // If TotalBalance turns into an empty string, the
                                                // card shows "NIL" and the method's return value
                                                // stays "".
                                                if (string.IsNullOrEmpty(AccountBalanceDtoresponse.TotalBalance.ToString()))
                                                {
                                                    item.TotalBalanceLabel = "NIL";
                                                }
                                                else
                                                {
                                                    item.TotalBalanceLabel = "₹ " + AccountBalanceDtoresponse.TotalBalance.ToString();
                                                    balance = AccountBalanceDtoresponse.TotalBalance.ToString();
                                                }
                                                // Long balance texts move BalTansX: "123456.78" has
                                                // 9 characters and sets "-550", while "12345.67" has
                                                // 8 and leaves it unchanged.
                                                if (AccountBalanceDtoresponse.TotalBalance.ToString().Length > 8)
                                                {
                                                    BalTansX = "-550";
                                                }


                                            }
                                        }

                                        AnimationVisible = false;
                                    }
                                }
                                else
                                {
                                    AnimationVisible = false;

                                    balance = "";
                                    // Non-zero codes use AlertService with the server message,
                                    // whereas the paths below use the generic ErrorPopup in mode
                                    // 1.
                                    await AlertService.ShowErrorAlert(fresponse.Error.Message);
                                }
                            }

                            else
                            {

                                AnimationVisible = false;
                                balance = "";

                                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 1), true);

                            }

                        }

                        else
                        {

                            AnimationVisible = false;
                            balance = "";
                            await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 1), true);


                        }
                    }
                    catch (RestClientException erc)
                    {
                        AnimationVisible = false;

                        totalbalance = "";
                        balance = "";
                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                    }
                    catch (Exception ex)
                    {
                        AnimationVisible = false;

                        balance = "";

                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                    }
                }

                else
                {
                    AnimationVisible = false;
                    balance = "";
                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                }
            }

            else
            {

                // Offline, the popup is shown and the method falls through to return balance,
                // which was reset to "" above.
                await PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup("There is no Internet Connectivity", 0), true);

            }



            // This holds the total balance text only after a matching card was updated on a
            // successful response; otherwise it is "".
            return balance;

        }










        /// <summary>
        /// Fills the profile fields from the login response only when at least one account exists.
        /// Email and mobile are set to empty strings, not taken from the response. The loop does
        /// not break, so if several accounts carry PrimaryFlag "P", the last one becomes
        /// ProfileAccountNumber. With no such account, that field keeps its previous value.
        /// </summary>
        void GetProfileDetails()
        {
            if (AppState.Current.LoginResponse.AccountDetailslst.Count > 0)
            {
                ProfileCustomerName = AppState.Current.LoginResponse.CustomerName;
                ProfileAddress = AppState.Current.LoginResponse.CustomerAddress;
                ProfileEmail = "";
                ProfileMobileno = "";



                foreach (FSwitchValidationAccountDetails i in AppState.Current.LoginResponse.AccountDetailslst)
                {
                    if (i.PrimaryFlag == "P")
                    {
                        ProfileAccountNumber = i.PrdAcctId15Digit;
                    }
                }
            }
        }


        /// <summary>
        /// Adds one SlideCardModel per account, in list order, holding the 15-digit number, the
        /// masked number and the account type. The primary or secondary label is computed on each
        /// pass but never stored on the card.
        /// </summary>
        void GetBalanceFrame()
        {
            if (AppState.Current.LoginResponse.AccountDetailslst.Count > 0)
            {
                foreach (FSwitchValidationAccountDetails accDtls in AppState.Current.LoginResponse.AccountDetailslst)
                {
                    if (accDtls.PrimaryFlag == "P")
                    {
                        primaryaccount = "Primary Account";
                    }
                    else
                    {
                        primaryaccount = "Secondary Account";
                    }
                
                    ListslideCard.Add(new SlideCardModel { AccountNumberLabel = accDtls.PrdAcctId15Digit, MaskedAccountNumber = accDtls.Masked15DigAccNo,AccountType=accDtls.AcctType });
                }


            }
        }

        /// <summary>
        /// Parses the text with the invariant culture, so "." is the decimal separator, and formats
        /// it as currency with the hi-IN culture's symbol and digit grouping. Text that fails to
        /// parse, such as "abc", goes to the catch and comes back as "₹abc", with no space after
        /// the symbol, unlike the "₹ " labels on the cards.
        /// </summary>
        string method(string fare)
        {
            try
            {
                decimal fa = Decimal.Parse(fare, System.Globalization.CultureInfo.InvariantCulture);
                return string.Format(new System.Globalization.CultureInfo("hi-IN"), "{0:c}", fa);
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "₹" + fare.ToString();
            }
        }

        /// <summary>
        /// Opens the mini statement while DashCheck is "1". With exactly one account it uses that
        /// account if it is flagged "P"; if not, accountnumber and acctype keep whatever values
        /// they already held. With more than one account it opens AccountListPopup with mode "M" so
        /// the user picks an account.
        /// </summary>
        private async void OnChangeMiniStatementCommand(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (PrineRo.Views.DashboardScreen.DashCheck == "1")
            {
                PrineRo.Views.DashboardScreen.DashCheck = null;
                if (AppState.Current.LoginResponse.AccountDetailslst.Count == 1)
                {
                    foreach (FSwitchValidationAccountDetails i in AppState.Current.LoginResponse.AccountDetailslst)
                    {
                        if (i.PrimaryFlag == "P")
                        {
                            accountnumber = i.PrdAcctId15Digit;
                            acctype = i.AcctType;

                            break;
                        }
                    }

                    // Passes the account number and type chosen above to the statement screen.
                    await NavigationService.PushAsync(new MiniStatementScreen(accountnumber,acctype));


                }

                else
                {
                    await AlertService.ShowPopup(new AccountListPopup("M"));
                }
            }
        }

        /// <summary>
        /// Opens the e-passbook statement while DashCheck is "1". Unlike most gated handlers, it
        /// does not clear DashCheck. It sets the static check field to true and clears it only
        /// after the single-account primary path has pushed StatementScreen. While check stays
        /// true, for instance after the multi-account popup path, OnClickCardlessCashHistory and
        /// OnClicknotification ignore taps.
        /// </summary>
        private async void OnChangeEPassbookCommand(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (PrineRo.Views.DashboardScreen.DashCheck == "1")
            {
                check = true;
                if (AppState.Current.LoginResponse.AccountDetailslst.Count == 1)
                {
                    foreach (FSwitchValidationAccountDetails i in AppState.Current.LoginResponse.AccountDetailslst)
                    {
                        if (i.PrimaryFlag == "P")
                        {
                            UserDialogs.Instance.ShowLoading("");
                            accountnumber = i.PrdAcctId15Digit;
                            acctype = i.AcctType;
                            var ifsc = i.IFSC;
                            UserDialogs.Instance.HideLoading();
                            // Passes the statement screen the account number, the totalbalance
                            // field as it currently stands, the account type and the IFSC of the
                            // primary account.
                            await NavigationService.PushAsync(new StatementScreen(accountnumber, totalbalance,acctype,ifsc));
                            check = false;
                            break;
                        }
                    }
                }
                else
                {
                    // With more than one account, the account-picker popup opens in mode "E", and
                    // this handler does not reset check.
                    await AlertService.ShowPopup(new AccountListPopup("E"));
                }
            }

        }

        /// <summary>
        /// DashCheck-gated entry to the FD/RD options page.
        /// </summary>
        private async void OnChangeOpenFDCommand(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (PrineRo.Views.DashboardScreen.DashCheck == "1")
            {
                PrineRo.Views.DashboardScreen.DashCheck = null;
                await NavigationService.PushAsync(new OblaVo.Views.OtherServices.FD.FDRDOptionPage());
            }
        }
        /// <summary>
        /// Shows the interest-rate popup with no gate and no connectivity check.
        /// </summary>
        private async void OnChangeROICommand(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            await AlertService.ShowPopup(new ROIPopup());
        }
        /// <summary>
        /// Opens card-less cash withdrawal directly; there is no DashCheck gate and no connectivity
        /// check.
        /// </summary>
        private async void OnChangeCardlessCashCommand(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            await NavigationService.PushAsync(new CardLessCashWithdrawl());
        }
        /// <summary>
        /// Opens the NEFT/RTGS options. This handler does not reset setOlderDate after the timeout
        /// check.
        /// </summary>
        private async void OnChangeNeftRtgCommand(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            await NavigationService.PushAsync(new OblaVo.Views.Transfer.NEFTRTGSOptionScreen());
        }

        /// <summary>
        /// Opens the cheque-book request page directly, with no gate.
        /// </summary>
        private async void OnChangeChequeBookRequestCommand(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            await NavigationService.PushAsync(new Views.OtherInfo.ChequeRequestPage());
        }

        /// <summary>
        /// Opens the cheque popup modally in FateofCheque mode, titled "Cheque Status", behind the
        /// DashCheck gate.
        /// </summary>
        private async void OnChangeFateofChequeCommand(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (PrineRo.Views.DashboardScreen.DashCheck == "1")
            {
                PrineRo.Views.DashboardScreen.DashCheck = null;
                await NavigationService.PushModalAsync(new PrineRo.Popup.ChequePopup(PrineRo.Popup.ChequeTypeMode.FateofCheque, "Cheque Status", "Confirm"));
            }

            
        }

        /// <summary>
        /// Loads the cards linked to the primary account and opens a details page for each one. The
        /// loop picks the last account flagged "P" and stores its 15-digit number, branch code and
        /// 32-digit id in fields. The request sends the 15-digit number as both AccountNo15Dig and
        /// AccountNo. If no account is flagged "P", branchcode stays null and Convert.ToInt32 turns
        /// it into 0.
        /// </summary>
        private async void OnCardControllerCommand(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;

            if (PrineRo.Views.DashboardScreen.DashCheck == "1")
            {
                PrineRo.Views.DashboardScreen.DashCheck = null;
                foreach (FSwitchValidationAccountDetails i in AppState.Current.LoginResponse.AccountDetailslst)
                {
                    if (i.PrimaryFlag == "P")
                    {
                        ProfileAccountNumber = i.PrdAcctId15Digit;
                        int s = i.BranchCode;
                        branchcode = s.ToString();
                        acc = i.PrdAcctId32Digit;
                    }
                }

                try
                {
                    RestClient snd = new RestClient();
                    GetCardDetailsRequest send = new GetCardDetailsRequest()
                    {

                        BranchCode = Convert.ToInt32(branchcode),
                        AccountNo15Dig = ProfileAccountNumber,
                        AccountNo = ProfileAccountNumber,
                        CustNo = AppState.Current.LoginResponse.CustomerNumber
                    };

                    UserDialogs.Instance.ShowLoading("");
                    // The reply is stored in the shared fresponse field, which
                    // OnChangeCheckBalance also writes.
                    FResponse response = await snd.Invoke<GetCardDetailsRequest, FResponse>(send, HeaderGlobal.Headers);
                    fresponse = response;
                    if (fresponse != null)
                    {
                        if (fresponse.Error != null)
                        {
                            if (fresponse.Error.Code == 0)
                            {

                                List<CCCardDetails> lst;
                                lst = JsonConvert.DeserializeObject<List<CCCardDetails>>(fresponse.Body);
                                {
                                    if (lst != null)
                                    {
                                        try
                                        {
                                            // One CardDetailsScreen is pushed per card, in list
                                            // order, so with two cards two pages are stacked and
                                            // the last card's page is on top.
                                            foreach (var item in lst)
                                            {
                                                var chk = item.CardStatus.ToUpper() == "ACTIVE" ? true : false;

                                                CardDetailListModel cardlist = new CardDetailListModel()
                                                {
                                                    CardHolderName = item.CardHolderName,
                                                    CardNo = item.CardNo,
                                                    AccountNo = item.AccountNo,
                                                    CardStatus = item.CardStatus,
                                                    ATMStatus = item.ATMStatus,
                                                    POSStatus = item.POSStatus,
                                                    ECOMStatus = item.ECOMStatus,
                                                    LbrCode = item.LbrCode,
                                                    PrdAccountNumber = item.PrdAccountNumber,
                                                    BranchName = item.BranchName,
                                                    AccountType = item.AccountType,
                                                    ATMLimit = item.ATMLimit,
                                                    POSLimit = item.POSLimit,
                                                    ECOMLimit = item.ECOMLimit,
                                                    accountDetails = item.accountDetails,
                                                    ContactlessLimit = item.ContactlessLimit,
                                                    ContactlessStatus = item.ContactlessStatus,
                                                    EnrollmentId = item.EnrollmentId
                                                };
                                                await NavigationService.PushAsync(new PrineRo.Views.OtherServices.CardController.CardDetailsScreen(cardlist));

                                            }
                                            // The loading dialog is closed only after every card
                                            // page has been pushed.
                                            UserDialogs.Instance.HideLoading();
                                        }
                                        catch (RestClientException rne)
                                        {
                                            // These catches cover failures while mapping cards or
                                            // pushing pages; they close the dialog and show the
                                            // generic popup.
                                            UserDialogs.Instance.HideLoading();
                                            PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                                        }
                                        catch (Exception errorAccistmntbk)
                                        {
                                            UserDialogs.Instance.HideLoading();
                                            PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                                        }
                                    }
                                    else
                                    {
                                        UserDialogs.Instance.HideLoading();
                                    }
                                }
                            }

                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                // A non-zero code shows a fixed message and not the server's text.
                                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup("Your Request Could not be Served", 1), true);

                            }

                        }

                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup("Your Request Could not be Served", 1), true);
                        }
                    }

                }
                catch (RestClientException rnw)
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                }
                catch (Exception ex)
                {
                    UserDialogs.Instance.HideLoading();
                    // Unlike the other handlers, the final catch shows the exception's own message
                    // instead of the generic text.
                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(ex.Message, 1), true);
                }

            }
        }

       

       
        /// <summary>
        /// DashCheck-gated entry to the positive-pay screen; its twin OnChangePositivePayCommand1
        /// gates on connectivity instead.
        /// </summary>
        private async void OnChangePositivePayCommand(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (PrineRo.Views.DashboardScreen.DashCheck == "1")
            {
                PrineRo.Views.DashboardScreen.DashCheck = null;
                await NavigationService.PushAsync(new PosityvePayScreen());
            }

        }

        /// <summary>
        /// Uses the static check field as a re-entry guard: it stays true until ShowPopup's task
        /// completes, so a second tap during that time does nothing. Because the field is shared, a
        /// true value left by the e-passbook or notification handler also blocks this one.
        /// </summary>
        private async void OnClickCardlessCashHistory(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (check == false)
            {
                check = true;
                await AlertService.ShowPopup(new CardlessCashWithdrawalPopup());
                check = false;
            }
        }

        /// <summary>
        /// DashCheck-gated entry to the positive-pay history page.
        /// </summary>
        private async void OnClickPositivePayHistory(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (PrineRo.Views.DashboardScreen.DashCheck == "1")
            {
                PrineRo.Views.DashboardScreen.DashCheck = null;
                await NavigationService.PushAsync(new Views.OtherServices.PositivePayHistoryScreen());
            }
        }

        /// <summary>
        /// Opens a fixed branch and ATM locator page in the external browser; the activity time is
        /// stamped only after Launcher returns.
        /// </summary>
        private async void OnClickATMBranchLocate(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            await Launcher.OpenAsync("https://bank.example/branch-locator");
            AppState.setOlderDate = DateTime.Now;
        }

        /// <summary>
        /// Opens notifications behind the same static check guard that the card-less history
        /// handler uses.
        /// </summary>
        private async void OnClicknotification(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (check == false)
            {
                check = true;
                await NavigationService.PushAsync(new Views.OtherServices.NotificationScreen());
                check = false;
            }
        }

        /// <summary>
        /// DashCheck-gated entry to the loan application page.
        /// </summary>
        private async void OnClickLoanApply(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (PrineRo.Views.DashboardScreen.DashCheck == "1")
            {
                PrineRo.Views.DashboardScreen.DashCheck = null;
                await NavigationService.PushAsync(new Views.OtherInfo.ApplyForLoanScreen());
            }
        }

        /// <summary>
        /// Prepares the email statement. With exactly one account flagged "P", it fetches that
        /// account's balance into totalbalance, then opens EmailStatementScreen. This Invoke
        /// deserializes straight to AccountBalanceDto and not to the FResponse wrapper. Error
        /// handling reads RestClientException.StatusCode: 400, 401 and other codes show
        /// ServerMessage, while 500 shows the generic text. The page opens even after such an
        /// error, with totalbalance holding its earlier value. With more than one account, the
        /// picker popup opens in mode "EM".
        /// </summary>
        private async void OnClickEmailStatement(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (AppState.Current.LoginResponse.AccountDetailslst.Count == 1)
            {
                foreach (FSwitchValidationAccountDetails i in AppState.Current.LoginResponse.AccountDetailslst)
                {
                    if (i.PrimaryFlag == "P")
                    {

                        UserDialogs.Instance.ShowLoading("");
                        accountnumber = i.PrdAcctId15Digit;

                        try
                        {
                            FSwitchBalanceEnqRequest request = new FSwitchBalanceEnqRequest()
                            {
                                AccountNumber = accountnumber,
                                CustNo = AppState.Current.LoginResponse.CustomerNumber
                            };
                            AccountBalanceDto response = await new RestClient().Invoke<FSwitchBalanceEnqRequest, AccountBalanceDto>(request,
                                 HeaderGlobal.Headers);
                            if (response != null)
                            {
                                totalbalance = response.TotalBalance.ToString();
                            }


                        }
                        catch (RestClientException err)
                        {
                            UserDialogs.Instance.HideLoading();

                            if (err.StatusCode == 400)
                            {
                                await AlertService.ShowErrorAlert(err.ServerMessage);
                            }
                            else if (err.StatusCode == 401)
                            {
                                await AlertService.ShowErrorAlert(err.ServerMessage);
                            }
                            else if (err.StatusCode == 500)
                            {
                                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                            }
                            else
                            {
                                await AlertService.ShowErrorAlert(err.ServerMessage);
                            }

                        }
                        catch (Exception ex)
                        {
                            UserDialogs.Instance.HideLoading();
                            // An exception with an empty message falls back to the generic text,
                            // so the alert is never blank.
                            if (ex.Message == "" || String.IsNullOrEmpty(ex.Message))
                            {
                                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                            }
                            else
                            {
                                await AlertService.ShowErrorAlert(ex.Message);
                            }
                        }
                    }
                }
                // Closes the loading dialog on the success path, where nothing inside the loop
                // closed it.
                UserDialogs.Instance.HideLoading();
                await NavigationService.PushAsync(new Views.OtherInfo.EmailStatementScreen(accountnumber, totalbalance));
            }

            else
            {
                await AlertService.ShowPopup(new AccountListPopup("EM"));
            }
        }

        /// <summary>
        /// Opens the transfer page behind the DashCheck gate and sets managebenepage to false
        /// first; the payee-management handler sets it to true.
        /// </summary>
        private async void OnClickTransferMoney(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (PrineRo.Views.DashboardScreen.DashCheck == "1")
            {
                PrineRo.Views.DashboardScreen.DashCheck = null;
                OblaVo.Views.ManagePayee.ManageBeneficiary.managebenepage = false;
                await NavigationService.PushAsync(new TransferPage());
            }
        }

        /// <summary>
        /// Asks for confirmation, and on OK ends the session through AppSessionManager and replaces
        /// the root page with LoginScreen. There is no session timeout check here. The local
        /// variable named check hides the static check field, so the re-entry guard used elsewhere
        /// is not touched.
        /// </summary>
        private async void LogoutOnclick(object obj)
        {
            var check = await AlertService.ShowLogout("Logout", "Do you want to Logout? ", "OK", "Cancel");
            if (check == true)
            {
                AppSessionManager.Instance.EndSession();
                Application.Current.MainPage = new LoginScreen();
            }
        }

        /// <summary>
        /// Fetches the customer's current fund-transfer limits with RequestType "G" for the
        /// customer number in secure storage. On code 0 with a body, it opens FundTransferLimit
        /// with the productTypeFundTrfLists from the reply. Error codes are handled as in the
        /// green-PIN handler, without the 5052 case: 5001 shows "Invalid customer", 5050, 5051 and
        /// 5053 only close the dialog, and any other code shows the server message.
        /// </summary>
        private async void TransferLimitCommandClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            
            if (CrossConnectivity.Current.IsConnected == true)
            {
            
                // This default instance is replaced by the deserialized reply on the success path.
                FSwitchFundTrfSetLimitResponse lst=new FSwitchFundTrfSetLimitResponse();
            
                try
                {

                    string CifId = await SecureStorage.GetAsync("CustomerNumber");

                    // Headers are loaded before the request so the Invoke below receives the
                    // current HeaderGlobal.Headers.
                    await HeaderGlobal.LoadHeader();
                    string IMEI = await SecureStorage.GetAsync("IMEI");
                    FSwitchFundTrfSetLimitRequest request = new FSwitchFundTrfSetLimitRequest();
                    request.RequestType = "G";
                    request.CustomerNumber = CifId; 
                   

                    RestClient c = new RestClient();
                    FResponse res = null;
                    UserDialogs.Instance.ShowLoading("");

                    res = await c.Invoke<FSwitchFundTrfSetLimitRequest, FResponse>(request, HeaderGlobal.Headers);

                    if (res != null)
                    {
                        // As in the green-PIN handler, any reply clears Settings.IsLogin, whatever
                        // its code.
                        Settings.IsLogin = false;
                        if (res.Error != null)
                        {

                            if (res.Error.Code == 0)
                            {
                                 lst = JsonConvert.DeserializeObject<FSwitchFundTrfSetLimitResponse>(res.Body);
                                  
                                if (lst != null)
                                {
                                    UserDialogs.Instance.HideLoading();
                                   // Only the per-product limit list is passed on; the rest of the
                                   // reply is not used.
                                   await NavigationService.PushAsync(new Views.OtherServices.FundTransferLimit(lst.productTypeFundTrfLists));
                                                       }
                            }
                            else if (res.Error.Code == 5001)
                            {
                                string message = "Invalid customer";
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(message, 0), true);

                            }
                            else if (res.Error.Code == 5051)
                            {
                                UserDialogs.Instance.HideLoading();
                            }
                            else if (res.Error.Code == 5050)
                            {
                                UserDialogs.Instance.HideLoading();

                                return;
                            }

                            else if (res.Error.Code == 5053)
                            {
                                UserDialogs.Instance.HideLoading();

                                return;
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(res.Error.Message, 0), true);
                                return;
                            }


                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(res.Error.Message, 0), true);

                        return;
                    }
                }
                catch (RestClientException erc)
                {
                    // Any failure during the call closes the dialog and shows the generic error
                    // popup.
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);

                }
                catch (Exception ex)
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);

                }



            }

            else
            {

                await PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup("There is no Internet Connectivity", 0), true);

                return;

            }
        }     
    }
}
