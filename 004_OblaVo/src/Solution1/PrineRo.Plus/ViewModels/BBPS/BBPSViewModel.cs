/*
 * Drives the bill-payment category screens of a Xamarin.Forms app. Init builds every command the
 * views bind to. Each category handler passes the last activity time to the session check, stamps
 * a new time, shows a loading overlay, pushes a BbpsDetailsScreen labelled with that category and
 * hides the overlay after navigation. Bindable values such as amounts, TPIN entries, accounts,
 * five generic text inputs and their error flags and messages sit in SetProperty-backed
 * properties. Bill details, labels and counts are static fields, so every instance shares them and
 * they outlive any single page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using ElveTro.Models;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using OblaVo.Helpers;
using OblaVo.Views.BBPS;
using Newtonsoft.Json;
using Xamarin.Forms.Helpers;
using PrineRo.Crypto;
using FinCommon;
using System.Dynamic;
using Acr.UserDialogs;
using Newtonsoft.Json.Linq;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using static System.Net.Mime.MediaTypeNames;
using iText.Layout;
using iText.Kernel.Pdf;
using Font = Xamarin.Forms.Font;
 
using Android.Content;

namespace OblaVo.ViewModels
{
    public partial class BBPSViewModel : BaseViewModel
    {
        /// <summary>
        /// Holder for an offline payment response; it is null until a result is stored in it.
        /// </summary>
        BBPSSendBillPaymentRequestOfflineCBSResponse sendBillPaymentRequestOfflineCBSResponse;


        /// <summary>
        /// Private response holders, one per call result type, kept on the instance so a later step
        /// can read what an earlier call returned. Each is null until assigned.
        /// </summary>
        ElveTro.Models.BillDesk.BillDeskRetrieveBillerByBillerIdResponse billeridresponse;
        FResponse fresponse;
        List<Biller> listBillerresponse;
        List<CustomerParams> listcustparamsresponse;
        FundTransferDto fundtransferdtoresponse;
        SendBillFetchDto sendbillfetchdtoresponse;
        ImpsBillPaymentDto ImpsBillPaymentDtoresponse;
        Dictionary<string, string> dictionaryresponse;
        List<BeneficiaryDetails> listbenedetailsresponse;
        SendBillPaymentDto SendBillPaymentDtoresponse;
        PaymentExactnessByBillerIdDto paymentexactnessbybilleriddtoresponse;


        /// <summary>
        /// Each read builds a new collection copied from accountList_Data at that moment. Edits to
        /// the returned collection never reach the list, and later changes to the list show only on
        /// the next read. The collection constructor throws if the list is null.
        /// </summary>
        public ObservableCollection<string> AccountsourceList_Data
        {
            get => new ObservableCollection<string>(accountList_Data);
        }

        /// <summary>
        /// Static, so one value is shared by every BBPSViewModel instance and survives page
        /// changes.
        /// </summary>
        public static string CustMonNoforSMS;
        /// <summary>
        /// A static auto-property: one collection for all instances. Replacing it raises no
        /// PropertyChanged, so a binding that has already read it keeps the old collection.
        /// </summary>
        public static ObservableCollection<BeneficiaryDetails> beneficiariesList { get; set; }
        /// <summary>
        /// Init replaces this with a new, empty BillFetchResponse, discarding any fetch result held
        /// before.
        /// </summary>
        public ElveTro.Models.BillDesk.BillFetchResponse mainsendbillfetchreq { get; set; }

        ResponseStatus ResponseStatusresponse;
        List<Category> listcategortresponse;
        Complaint Complaintresponse;

        /// <summary>
        /// Init assigns a new empty collection. The auto-property raises no change notification, so
        /// a view bound before Init keeps the earlier instance.
        /// </summary>
        public ObservableCollection<BeneficiaryDetails> PayeeList { get; set; }

        /// <summary>
        /// Like AccountsourceList_Data, each read copies NewBillerList into a fresh collection, and
        /// a null list makes the read throw.
        /// </summary>
        public ObservableCollection<Category> observableBillerListModelNew
        {
            get => new ObservableCollection<Category>(NewBillerList);
        }

        /// <summary>
        /// Fresh copy of BillernameNew on every read, so the value is a snapshot and not a live
        /// view.
        /// </summary>
        public ObservableCollection<Biller> observableBillerList
        {
            get => new ObservableCollection<Biller>(BillernameNew);
        }

        /// <summary>
        /// Fresh copy of Billername on every read.
        /// </summary>
        public ObservableCollection<string> Biller_Name_Data
        {
            get => new ObservableCollection<string>(Billername);
        }

        /// <summary>
        /// Backing fields for BillerName, MobileNumber and Text1 to Text5, which are declared
        /// further down.
        /// </summary>
        private string _billername;

        private string _mobilenumber;

        private string _textone;

        private string _texttwo;

        private string _textthree;

        private string _textfour;

        private string _textfive;

        /// <summary>
        /// Bill details kept static and shared across instances. Init copies billamountOndate into
        /// BillAmount once, so a later change to this field does not update BillAmount on an
        /// instance that has already run Init.
        /// </summary>
        public static string bilduedt;

        public static string billamountOndate;

        public static string billamountLateDate;

        public static string billdate;

        public static string billnumber;

        public static string billperiod;

        public static string customername;

        public static string tansId;

        public static string validationid;

        /// <summary>
        /// Static string fields keep their value across instances and page changes until something
        /// overwrites them.
        /// </summary>
        public static string addPayeeType;

        public static string mobnotosms;

        public static string customerparameters_;

        /// <summary>
        /// Instance field. C# is case-sensitive, so mmid and MMID below are two separate fields.
        /// </summary>
        public string mmid;

        public string confeeresp;

        public string directpayment;

        /// <summary>
        /// Static bool that starts false and stays shared across all instances.
        /// </summary>
        public static bool onBackseconfTime;

        public static string mobile;

        /// <summary>
        /// PaymentRefIdnew and PaymentRefId are two independent instance fields; assigning one does
        /// not change the other.
        /// </summary>
        public string PaymentRefIdnew;

        public string PaymentRefId;

        public string MMID;

        /// <summary>
        /// Static counters start at 0 and are shared, so a count set for one screen is still
        /// visible to another.
        /// </summary>
        public static int addinfoCount;

        public static int billerdetailsCount;

        public static int customerparamsCount;

        public static string customerparameters;

        /// <summary>
        /// Set in Init from AppState.Current.LoginResponse. It is a snapshot of the reference at
        /// that moment and is not kept in step with AppState.
        /// </summary>
        public FSwitchLoginValidationsResponse loginresponse;

        /// <summary>
        /// Static labels, one per number 1 to 5, shared by all instances.
        /// </summary>
        public static string textlabel1;

        public static string textlabel2;

        public static string textlabel3;

        public static string textlabel4;

        public static string textlabel5;

        /// <summary>
        /// Plain public fields, not properties. Assigning them raises no change notification.
        /// </summary>
        public string TransId;

        public string MobileNo;

        public string FromDate;

        public string ToDate;

        public string Remark;

        /// <summary>
        /// Two public slots of the same response type. They are separate references, and either can
        /// be null.
        /// </summary>
        public SendTransactionStatusDto TransactionIdresponse;

        public SendTransactionStatusDto Mobileresponse;

        SendTransactionStatusDto SendTransactionStatusDtoresponse;

        /// <summary>
        /// Public list field; it is null until assigned.
        /// </summary>
        public List<PaymentHistory> payHisresponse;

        /// <summary>
        /// These underscore-named members are public fields and not properties. Xamarin.Forms
        /// bindings resolve properties only, and assigning a field raises no PropertyChanged, so
        /// code that reads them must do so directly.
        /// </summary>
        public string _transsearcherrortext;
        public bool _servicetypecomplainterror;
        public bool _typecomplainreasonerror;
        public bool _transsearcherror;
        public string _fromdate;
        public string _beneficiaryname;
        public bool _billerhistoryerror;
        public bool _FromdateError;
        public bool _transiderror;
        public bool _transactonrefIderror;
        public bool _transtransrefIdError;
        public bool _tilldateerror;
        public bool _complainabouterror;
        public bool _billercomplainreasonerror;
        public bool _agentcomplainreasonerror;
        public bool _billernameerror;
        public bool _billercategoryerror;
        /// <summary>
        /// The two private error texts below are the only non-public members of this group.
        /// </summary>
        private string _fromdatehiserrortext;
        private string _tilldatehiserrortext;
        public bool _refddhistoryerror;
        public string _servicetypecomplainreason;
        public string _tilldatehistory;
        public string _fromdatehistory;
        public string _tilldate;
        public string _transmobileno;
        public string _transid;
        public string _selectcomplainabout;
        public string _typecomplainreason;
        public string _refidhistory;
        public string _billerhistory;
        public string _transactonrefid;
        public string _transactionsearch;

        private string _accountnumberpicker;

        /// <summary>
        /// The selected account is stored as a plain string and not as an account object.
        /// </summary>
        public string SelectedAccountNumber
        {
            get => _accountnumberpicker;
            set => SetProperty(ref _accountnumberpicker, value);
        }

        private string _convfees;

        /// <summary>
        /// Fee value held as text; nothing in this class parses it.
        /// </summary>
        public string ConvienceFees
        {
            get => _convfees;
            set => SetProperty(ref _convfees, value);
        }

        private string _billamt;

        /// <summary>
        /// Amount kept as a string. Init seeds it from the static billamountOndate, so it is null
        /// until that static has a value.
        /// </summary>
        public string BillAmount
        {
            get => _billamt;
            set => SetProperty(ref _billamt, value);
        }

        private string _billamounterrortext;
        /// <summary>
        /// Message shown beside the online amount entry, paired with BillAmountError below.
        /// </summary>
        public string BillAmountErrorText
        {
            get => _billamounterrortext;
            set => SetProperty(ref _billamounterrortext, value);
        }

        private string _tpinentry;

        /// <summary>
        /// The TPIN is held as entered text; no length or digit rule is applied in this property.
        /// </summary>
        public string TpinEntry
        {
            get => _tpinentry;
            set => SetProperty(ref _tpinentry, value);
        }

        private bool _tpinentryerror;

        public bool TpinEntryError
        {
            get => _tpinentryerror;
            set => SetProperty(ref _tpinentryerror, value);
        }

        private string _tpinentryerrortext;

        public string TpinEntryErrorText
        {
            get => _tpinentryerrortext;
            set => SetProperty(ref _tpinentryerrortext, value);
        }

        private bool _accerror;

        public bool Accounterror
        {
            get => _accerror;
            set => SetProperty(ref _accerror, value);
        }

        private string _accounterrortext;

        public string AccounterrorText
        {
            get => _accounterrortext;
            set => SetProperty(ref _accounterrortext, value);
        }



        private string _paymentAmount;

        /// <summary>
        /// The property name starts with a lower-case letter, and binding paths are case-sensitive,
        /// so a view must bind to paymentAmount exactly.
        /// </summary>
        public string paymentAmount
        {
            get => _paymentAmount;
            set => SetProperty(ref _paymentAmount, value);
        }

        private bool _paymentAmountError;

        public bool paymentAmountError
        {
            get => _paymentAmountError;
            set => SetProperty(ref _paymentAmountError, value);
        }

        /// <summary>
        /// The Offline* properties mirror the online TPIN, amount and account fields with their own
        /// storage, so the offline form keeps its values and errors apart from the online one.
        /// </summary>
        private string _offlinetpinentry;

        public string OfflineTpinEntry
        {
            get => _offlinetpinentry;
            set => SetProperty(ref _offlinetpinentry, value);
        }

        private string _offlinebillamt;

        public string OfflineBillAmount
        {
            get => _offlinebillamt;
            set => SetProperty(ref _offlinebillamt, value);
        }

        private bool _offlineaccerror;


        public bool OfflineAccounterror
        {
            get => _offlineaccerror;
            set => SetProperty(ref _offlineaccerror, value);
        }

        private bool _offlinetpinEntryerror;

        public bool OfflineTpinEntryError
        {
            get => _offlinetpinEntryerror;
            set => SetProperty(ref _offlinetpinEntryerror, value);
        }

        private bool _offlinebillamounterror;

        public bool OfflineBillAmountError
        {
            get => _offlinebillamounterror;
            set => SetProperty(ref _offlinebillamounterror, value);
        }


        private string _offlinetpinentryerrortext;

        public string OfflineTpinEntryErrorText
        {
            get => _offlinetpinentryerrortext;
            set => SetProperty(ref _offlinetpinentryerrortext, value);
        }

        private string _offlineaccouneerrortext;
        /// <summary>
        /// Binding paths must match this property name as spelled here, including its unusual
        /// casing.
        /// </summary>
        public string OfflineAccounEerrorText
        {
            get => _offlineaccouneerrortext;
            set => SetProperty(ref _offlineaccouneerrortext, value);
        }

        /// <summary>
        /// Backing field for OfflineBillAmountErrorText; its long name does not change the bound
        /// property name.
        /// </summary>
        private string _offlinebilofflinebillamounterrortext;

        public string OfflineBillAmountErrorText
        {
            get => _offlinebilofflinebillamounterrortext;
            set => SetProperty(ref _offlinebilofflinebillamounterrortext, value);
        }


        private bool _billamounterror;

        /// <summary>
        /// Error flag for the online amount, separate from OfflineBillAmountError.
        /// </summary>
        public bool BillAmountError
        {
            get => _billamounterror;
            set => SetProperty(ref _billamounterror, value);
        }


        private string _benelabel;

        /// <summary>
        /// Label text for the beneficiary area.
        /// </summary>
        public string BeneLabel
        {
            get => _benelabel;
            set => SetProperty(ref _benelabel, value);
        }

        private bool _viewallenable;

        /// <summary>
        /// Bool that a view can bind to enable or show its view-all control.
        /// </summary>
        public bool ViewAllEnable
        {
            get => _viewallenable;
            set => SetProperty(ref _viewallenable, value);
        }

        private string _complainttype;

        /// <summary>
        /// Complaint type and ID each pair a text value with an error flag, the same pattern as the
        /// amount and TPIN fields.
        /// </summary>
        public string ComplaintTackType
        {
            get => _complainttype;
            set => SetProperty(ref _complainttype, value);
        }

        private bool _complainttacktypeerror;

        public bool ComplaintTackTypeError
        {
            get => _complainttacktypeerror;
            set => SetProperty(ref _complainttacktypeerror, value);
        }

        private string _complainttackid;

        public string ComplaintTackID
        {
            get => _complainttackid;
            set => SetProperty(ref _complainttackid, value);
        }

        private bool _complainttackiderror;

        public bool ComplaintTackIDError
        {
            get => _complainttackiderror;
            set => SetProperty(ref _complainttackiderror, value);
        }

        private bool _mobileerror;

        /// <summary>
        /// Only a flag is kept for the mobile error; there is no matching error-text property.
        /// </summary>
        public bool MobileError
        {
            get => _mobileerror;
            set => SetProperty(ref _mobileerror, value);
        }


        private bool _text1error;

        /// <summary>
        /// Text1Error to Text5Error and their ErrorText partners give each of the five generic
        /// inputs its own flag and message, matched by number.
        /// </summary>
        public bool Text1Error
        {
            get => _text1error;
            set => SetProperty(ref _text1error, value);
        }

        private string _text1errortext;

        public string Text1ErrorText
        {
            get => _text1errortext;
            set => SetProperty(ref _text1errortext, value);
        }

        private bool _text2error;

        public bool Text2Error
        {
            get => _text2error;
            set => SetProperty(ref _text2error, value);
        }

        private string _text2errortext;

        public string Text2ErrorText
        {
            get => _text2errortext;
            set => SetProperty(ref _text2errortext, value);
        }

        private bool _text3error;

        public bool Text3Error
        {
            get => _text3error;
            set => SetProperty(ref _text3error, value);
        }

        private string _text3errortext;

        public string Text3ErrorText
        {
            get => _text3errortext;
            set => SetProperty(ref _text3errortext, value);
        }


        private bool _text4error;

        public bool Text4Error
        {
            get => _text4error;
            set => SetProperty(ref _text4error, value);
        }

        private string _text4errortext;

        public string Text4ErrorText
        {
            get => _text4errortext;
            set => SetProperty(ref _text4errortext, value);
        }

        private bool _text5error;

        public bool Text5Error
        {
            get => _text5error;
            set => SetProperty(ref _text5error, value);
        }

        private string _text5errortext;

        public string Text5ErrorText
        {
            get => _text5errortext;
            set => SetProperty(ref _text5errortext, value);
        }


        /// <summary>
        /// Backed by _billername, declared with the other text backing fields near the top of the
        /// class.
        /// </summary>
        public string BillerName
        {
            get => _billername;
            set => SetProperty(ref _billername, value);
        }

        public string MobileNumber
        {
            get => _mobilenumber;
            set => SetProperty(ref _mobilenumber, value);
        }

        /// <summary>
        /// Five generic input slots, Text1 to Text5, each stored through SetProperty like the other
        /// bindable values.
        /// </summary>
        public string Text1
        {
            get => _textone;
            set => SetProperty(ref _textone, value);
        }

        public string Text2
        {
            get => _texttwo;
            set => SetProperty(ref _texttwo, value);
        }

        public string Text3
        {
            get => _textthree;
            set => SetProperty(ref _textthree, value);
        }

        public string Text4
        {
            get => _textfour;
            set => SetProperty(ref _textfour, value);
        }

        public string Text5
        {
            get => _textfive;
            set => SetProperty(ref _textfive, value);
        }
        /// <summary>
        /// Each Command below is null until Init assigns it, so a view bound before Init gets no
        /// command.
        /// </summary>
        public Command FetchbillCommand { get; set; }

        public Command ServiceCommand { get; set; }

        /// <summary>
        /// One command per bill category. Those wired to the handlers in this file open
        /// BbpsDetailsScreen with a fixed category label.
        /// </summary>
        public Command LpgCommand { get; set; }
        public Command DthCommand { get; set; }
        public Command CableCommand { get; set; }
        public Command MobPostpaidCommand { get; set; }
        public Command LandlineCommand { get; set; }
        public Command MobilePrepaidCommand { get; set; }
        public Command BroadPrepaidCommand { get; set; }
        public Command BroadPostpaidCommand { get; set; }
        public Command ElectricityCommand { get; set; }
        public Command FastTagCommand { get; set; }
        public Command CreditCardCommand { get; set; }
        public Command GasUtilityCommand { get; set; }
        public Command WaterCommand { get; set; }
        public Command HealthInsuranceCommand { get; set; }
        public Command InsuranceCommand { get; set; }
        public Command HousingSocietyCommand { get; set; }
        public Command EducationCommand { get; set; }
        public Command HospitalCommand { get; set; }
        public Command ClubsCommand { get; set; }
        public Command LoanCommand { get; set; }
        public Command MuncipalTaxesCommand { get; set; }
        public Command SubscriptionCommand { get; set; }
        public Command MunicipalServicesCommand { get; set; }
        public Command OfilneClickCommand { get; set; }
        /// <summary>
        /// Property names such as onProceed and BbpsOffilnePay are binding paths and must be used
        /// as spelled.
        /// </summary>
        public Command onProceed { get; set; }
        public Command BbpsOffilnePay { get; set; }
        public Command ViewBeneficiary { get; set; }
        public Command BbpsPay { get; set; }
        public Command TackComplaint { get; set; }

        /// <summary>
        /// The private setter means only this class can assign the Task.
        /// </summary>
        public Task ShowLogout { get; private set; }
        /// <summary>
        /// Command&lt;object&gt; passes the binding's CommandParameter, such as the tapped payee
        /// item, straight to the handler as object.
        /// </summary>
        public Command<object> DeletePayeeClick { get; set; }
        public Command<object> PayUsingPayeeClick { get; set; }
        public Command LifeInsuranceCommand { get; set; }


       
        /// <summary>
        /// Wires every command to its handler and resets per-page state. It must run before the
        /// view binds. Calling it again replaces all commands, PayeeList and mainsendbillfetchreq
        /// with new instances.
        /// </summary>
        public void Init()
        {

            LpgCommand = new Command(OnLpgClicked);
            DthCommand = new Command(onDthClicked);
            CableCommand = new Command(onCableClicked);
            MobPostpaidCommand = new Command(MobPostpaidCommandClicked);
            LandlineCommand = new Command(LandlineCommandClicked);
            MobilePrepaidCommand = new Command(MobilePrepaidCommandClicked);
            BroadPrepaidCommand = new Command(BroadPrepaidCommandClicked);
            BroadPostpaidCommand = new Command(BroadPostpaidCommandClicked);
            ElectricityCommand = new Command(ElectricityCommandClicked);
            FastTagCommand = new Command(FastTagCommandClicked);
            CreditCardCommand = new Command(CreditCardCommandClicked);
            GasUtilityCommand = new Command(GasUtilityCommandClicked);
            WaterCommand = new Command(WaterCommandClicked);
            InsuranceCommand = new Command(InsuranceCommandClicked);
            HousingSocietyCommand = new Command(HousingSocietyCommandClicked);
            EducationCommand = new Command(EducationCommandClicked);
            HospitalCommand = new Command(HospitalCommandClicked);
            ClubsCommand = new Command(ClubsCommandClicked);
            LoanCommand = new Command(LoanCommandClicked);
            MuncipalTaxesCommand = new Command(MuncipalTaxesCommandClicked);
            SubscriptionCommand = new Command(SubscriptionCommandClicked);
            MunicipalServicesCommand = new Command(MunicipalServicesCommandClicked);
            LifeInsuranceCommand = new Command(LifeInsuranceCommandClicked);
            // Copies the current static value once. If billamountOndate is null here, BillAmount
            // becomes null.
            BillAmount = billamountOndate;

            // Starts each Init with an empty payee list, dropping any payees shown before.
            PayeeList = new ObservableCollection<BeneficiaryDetails>();
            // Reads the login response at Init time. A later login does not update loginresponse
            // until Init runs again.
            loginresponse = AppState.Current.LoginResponse;
            // Resets the fetch result so a bill fetched for an earlier biller is not reused.
            mainsendbillfetchreq = new ElveTro.Models.BillDesk.BillFetchResponse();



            // Non-category actions: service tap, bill fetch, proceed, online and offline pay,
            // beneficiary view and health insurance.
            ServiceCommand = new Command(onServiceTapped);
            FetchbillCommand = new Command(onFetchbillClicked);
            onProceed = new Command(onProcedClicked);
            BbpsPay = new Command(onbpsPayClicked);
            OfilneClickCommand = new Command(OfflineClicked);
            BbpsOffilnePay = new Command(BbpsOffilnePayClicked);
            ViewBeneficiary = new Command(ViewBeneficaryClicked);
            HealthInsuranceCommand = new Command(HealthInsuranceCommandClicked);

            // The two payee commands take the item from their CommandParameter instead of from a
            // selected-item property.
            DeletePayeeClick = new Command<object>(OnClickDeletePayee);
            PayUsingPayeeClick = new Command<object>(onPayUsingbeneficaryClicked);

            // Complaint tracking command, the last assignment in Init.
            TackComplaint = new Command(TackComplaintClicked);
        }

        /// <summary>
        /// async void because Command takes an Action&lt;object&gt;. The await keeps the overlay up
        /// until PushAsync completes. The obj parameter is ignored.
        /// </summary>
        private async void MobilePrepaidCommandClicked(object obj)
        {
            // The previous activity time goes to the session check before it is overwritten.
            // Swapping these two lines would pass the current time, so the check would always see
            // no elapsed time.
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            // Overlay shown before navigation and hidden only after the push completes.
            UserDialogs.Instance.ShowLoading("Processing .. ");

            await NavigationService.PushAsync(new BbpsDetailsScreen("MOBILE PREPAID"));

            UserDialogs.Instance.HideLoading();
        }


        /// <summary>
        /// Same steps as the other category handlers. This one leaves AppState.BBPSPayeeChecker as
        /// it was.
        /// </summary>
        private async void LifeInsuranceCommandClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            UserDialogs.Instance.ShowLoading("Processing .. ");

            await NavigationService.PushAsync(new BbpsDetailsScreen("LIFE INSURANCE"));

            UserDialogs.Instance.HideLoading();
        }


        /// <summary>
        /// Leaves BBPSPayeeChecker unchanged, like the life insurance and mobile prepaid handlers.
        /// </summary>
        private async void HealthInsuranceCommandClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            UserDialogs.Instance.ShowLoading("Processing .. ");

            await NavigationService.PushAsync(new BbpsDetailsScreen("HEALTH INSURANCE"));

            UserDialogs.Instance.HideLoading();
        }

        
        /// <summary>
        /// Clears BBPSPayeeChecker before the push, so the new BbpsDetailsScreen is constructed
        /// while the flag is already false.
        /// </summary>
        private async void MunicipalServicesCommandClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            UserDialogs.Instance.ShowLoading("Processing .. ");
            // Set before the screen is created. Moving it after the await would leave the flag
            // unchanged while the screen is being constructed.
            AppState.BBPSPayeeChecker = false;
            await NavigationService.PushAsync(new BbpsDetailsScreen("MUNICIPAL SERVICE"));

            UserDialogs.Instance.HideLoading();
        }



        /// <summary>
        /// Same as the municipal services handler: clears the payee flag, then opens the
        /// SUBSCRIPTION screen.
        /// </summary>
        private async void SubscriptionCommandClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            UserDialogs.Instance.ShowLoading("Processing .. ");
            AppState.BBPSPayeeChecker = false;
            await NavigationService.PushAsync(new BbpsDetailsScreen("SUBSCRIPTION"));

            UserDialogs.Instance.HideLoading();
        }


        /// <summary>
        /// Clears the payee flag and opens MUNICIPAL TAXES.
        /// </summary>
        private async void MuncipalTaxesCommandClicked(object obj)
        {

            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            UserDialogs.Instance.ShowLoading("Processing .. ");
            AppState.BBPSPayeeChecker = false;
            await NavigationService.PushAsync(new BbpsDetailsScreen("MUNICIPAL TAXES"));

            UserDialogs.Instance.HideLoading();
        }


        /// <summary>
        /// Does not touch BBPSPayeeChecker, so the LOAN screen sees whatever value an earlier
        /// handler left there.
        /// </summary>
        private async void LoanCommandClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            UserDialogs.Instance.ShowLoading("Processing .. ");

            await NavigationService.PushAsync(new BbpsDetailsScreen("LOAN"));

            UserDialogs.Instance.HideLoading();
        }


        /// <summary>
        /// Clears the payee flag. The label "CLUBS AND ASSOCIATIONS" is passed to the screen
        /// exactly as written.
        /// </summary>
        private async void ClubsCommandClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            UserDialogs.Instance.ShowLoading("Processing .. ");
            AppState.BBPSPayeeChecker = false;
            await NavigationService.PushAsync(new BbpsDetailsScreen("CLUBS AND ASSOCIATIONS"));

            UserDialogs.Instance.HideLoading();
        }

        /// <summary>
        /// Leaves the payee flag unchanged before opening HOSPITAL.
        /// </summary>
        private async void HospitalCommandClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            UserDialogs.Instance.ShowLoading("Processing .. ");

            await NavigationService.PushAsync(new BbpsDetailsScreen("HOSPITAL"));

            UserDialogs.Instance.HideLoading();
        }


        /// <summary>
        /// Clears the payee flag and opens EDUCATION.
        /// </summary>
        private async void EducationCommandClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            UserDialogs.Instance.ShowLoading("Processing .. ");
            AppState.BBPSPayeeChecker = false;
            await NavigationService.PushAsync(new BbpsDetailsScreen("EDUCATION"));

            UserDialogs.Instance.HideLoading();
        }


        /// <summary>
        /// Leaves the payee flag unchanged before opening HOUSING SOCIETY.
        /// </summary>
        private async void HousingSocietyCommandClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            UserDialogs.Instance.ShowLoading("Processing .. ");

            await NavigationService.PushAsync(new BbpsDetailsScreen("HOUSING SOCIETY"));

            UserDialogs.Instance.HideLoading();
        }



        /// <summary>
        /// Clears the payee flag and opens INSURANCE. This is separate from the life and health
        /// insurance handlers, which keep the flag.
        /// </summary>
        private async void InsuranceCommandClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            UserDialogs.Instance.ShowLoading("Processing .. ");
            AppState.BBPSPayeeChecker = false;
            await NavigationService.PushAsync(new BbpsDetailsScreen("INSURANCE"));

            UserDialogs.Instance.HideLoading();
        }


        /// <summary>
        /// Clears the payee flag and opens WATER.
        /// </summary>
        private async void WaterCommandClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            UserDialogs.Instance.ShowLoading("Processing .. ");
            AppState.BBPSPayeeChecker = false;
            await NavigationService.PushAsync(new BbpsDetailsScreen("WATER"));

            UserDialogs.Instance.HideLoading();
        }

        /// <summary>
        /// Clears the payee flag and opens the screen with the label "GAS", although the command is
        /// named GasUtility.
        /// </summary>
        private async void GasUtilityCommandClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            UserDialogs.Instance.ShowLoading("Processing .. ");
            AppState.BBPSPayeeChecker = false;
            await NavigationService.PushAsync(new BbpsDetailsScreen("GAS"));

            UserDialogs.Instance.HideLoading();
        }
    }

}
