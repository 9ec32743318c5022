/*
 * Drives the account statement screen. It shows the balance passed in when asked, validates the
 * chosen From and To dates, and fetches an e-statement for the primary account through RestClient.
 * The statement command parses both dates and rejects placeholders, future dates, reversed ranges
 * and spans over three months, then deserializes the response body into EStatementDto. Depending
 * on the download switch, it either pushes EPassbookScreen with the result or flattens the
 * transactions into parallel column lists for a platform PDF service. fbf formats each amount and
 * balance as Indian rupee currency for those rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ElveTro.Models;
using Xamarin.Forms;
using PrineRo;
using PrineRo.FHttpClient;
using System.Linq;
using PrineRo.Helpers;
using PrineRo.FHttpClient.AppState;
using Newtonsoft.Json;
using PrineRo.IHelpers;
using PrineRo.Components;
using Acr.UserDialogs;
using PrineRo.Views.Enquiries;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using PrineRo.Popup;
using System.IO;
using OblaVo.Globals;
using Plugin.Media;
using PrineRo.Interfaces;
using System.Reflection;
using OblaVo.Models;
using System.Globalization;
using System.Text;
namespace OblaVo.ViewModels
{
    public class StatementScreenViewModel : BaseViewModel
    {
        //__________________________________ Variables __________________________________
        public string acctype { get; set; }
        private string _fromdate;
        private string _tilldate;
        /// <summary>
        /// Last raw response from the statement request, kept after Onstatement returns.
        /// </summary>
        public FResponse fresponse;
        public string totalbal;
        public AccountBalanceDto balanceresponse;
        private bool _buttonstack;
        private bool _displaysalstack;
        public Command StatementScreencommand { get; }
        public Command CheckBalanceCommand { get; }
        public FinDateTextField fromdate { get; set; }
        public FinDateTextField tilldate { get; set; }
        private bool _fromadateerror;
        private string _fromdateerrortext;
        private string _tilldateerrortext;
        private bool _tilldateerror;
        public EStatementDto statementresponse { get; set; }
        public string accountnumber { get; set; }
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string _accountnumberpicker = "";
        private string _accountno;
        private string _totalbalance;
        List<String> accountList_Data = new List<String>();
        private bool _downloadchecked;
        /// <summary>
        /// Shared across loop iterations in Onstatement, so a row whose DrCr is neither "D" nor "C"
        /// keeps the image set by the row before it.
        /// </summary>
        public string arrowimage;
        public FSwitchLoginValidationsResponse storeloginresponse;
        /// <summary>
        /// Replaced with a fresh collection on every download run, so rows from an earlier run
        /// never carry over.
        /// </summary>
        public ObservableCollection<PDFStatementData> _MinistmtData = new ObservableCollection<PDFStatementData>();
        public string availablebalance;
        public string Ifsc;
        /// <summary>
        /// Captured as text once, when the view model is built, and parsed back in the date checks,
        /// so "today" there means the day the screen was created, not the day the button is
        /// pressed.
        /// </summary>
        String currentDate = DateTime.Today.ToString();
        //--------------------------------- Binders ---------------------------------
        public bool ButtonStack
        {
            // ButtonStack and DisplayBalStack are flipped together: the button shows until the
            // balance is requested, then the balance panel replaces it.
            set { SetProperty(ref _buttonstack, value, propertyName: nameof(ButtonStack)); }
            get { return _buttonstack; }
        }
        public bool DisplayBalStack
        {
            set { SetProperty(ref _displaysalstack, value, propertyName: nameof(DisplayBalStack)); }
            get { return _displaysalstack; }
        }

        public string SelectedAccountNumber
        {
            get { return _accountnumberpicker; }
            set { SetProperty(ref _accountnumberpicker, value, propertyName: nameof(SelectedAccountNumber)); }
        }
        public string Fromdate
        {
            get { return _fromdate; }
            set { SetProperty(ref _fromdate, value, propertyName: nameof(Fromdate)); }
        }
        public string Tilldate
        {
            get { return _tilldate; }
            set { SetProperty(ref _tilldate, value, propertyName: nameof(Tilldate)); }
        }
        public bool FromDateError
        {
            get { return _fromadateerror; }
            set { SetProperty(ref _fromadateerror, value, nameof(FromDateError)); }
        }

        public string FromDateErrorText
        {
            get { return _fromdateerrortext; }
            set { SetProperty(ref _fromdateerrortext, value, nameof(FromDateErrorText)); }
        }
        public string TillDateErrorText
        {
            get { return _tilldateerrortext; }
            set { SetProperty(ref _tilldateerrortext, value, nameof(TillDateErrorText)); }
        }
        public bool TillDateError
        {
            get { return _tilldateerror; }
            set { SetProperty(ref _tilldateerror, value, nameof(TillDateError)); }
        }

        public string PrimaryAccountNumber
        {
            get { return _accountno; }
            set { SetProperty(ref _accountno, value, nameof(PrimaryAccountNumber)); }
        }

        public string TotalBalanceLabel
        {
            get { return _totalbalance; }
            set { SetProperty(ref _totalbalance, value, nameof(TotalBalanceLabel)); }
        }

        public bool downloadchecked
        {
            get { return _downloadchecked; }
            set { SetProperty(ref _downloadchecked, value, nameof(downloadchecked)); }
        }
        /// <summary>
        /// Each read builds a new ObservableCollection copied from accountList_Data, so edits to
        /// the returned collection never reach the backing list.
        /// </summary>
        public ObservableCollection<string> AccountsourceList_Data
        {
            get
            {
                return new ObservableCollection<string>(accountList_Data);
            }
        }
  
        /// <summary>
        /// Starts with the button visible and the balance hidden. The balance is stored twice, in
        /// the bound label and in totalbal, so CheckBalanceClicked can rewrite the label from the
        /// saved copy.
        /// </summary>
        public StatementScreenViewModel(string accountnumber, string TotalBalance,string accounttype,string ifsc) //   constuctor starts from here
        {
            ButtonStack = true;
            DisplayBalStack = false;
            storeloginresponse = AppState.Current.LoginResponse;
            StatementScreencommand = new Command(Onstatement);
            CheckBalanceCommand = new Command(CheckBalanceClicked);
            PrimaryAccountNumber = accountnumber;
            TotalBalanceLabel = TotalBalance;
            totalbal = TotalBalance;
            Ifsc = ifsc;
            acctype = accounttype;
        }

        /// <summary>
        /// Nothing here is awaited, so despite async the whole body runs synchronously on the
        /// calling thread.
        /// </summary>
        private async void CheckBalanceClicked(object obj)
        {
            // Unlike Onstatement, this handler does not refresh AppState.setOlderDate afterwards.
            TSession.sessionTimeOut(AppState.setOlderDate);

            ButtonStack = false;
            DisplayBalStack = true;
            TotalBalanceLabel = totalbal;
        }

        /// <summary>
        /// Validates the dates in a fixed order, stopping at the first failure with one error flag
        /// raised. It then requests the statement and either downloads it as a PDF or opens the
        /// passbook screen.
        /// </summary>
        private async void Onstatement(object obj)
        {
            // The previous activity time is passed to the session check before it is overwritten
            // with now; reversing the two lines would always check against the current time.
            TSession.sessionTimeOut(AppState.setOlderDate);

            AppState.setOlderDate = DateTime.Now;
            // "DD MM YYYY" is the literal both fields are compared with; when both still hold it,
            // both errors are raised at once.
            if (Fromdate == "DD MM YYYY" && Tilldate == "DD MM YYYY")
            {
                // Setting false first means the flag always changes value before ending true, even
                // if it was already true from an earlier click.
                FromDateError = false;
                TillDateError = false;
                FromDateError = true;
                TillDateError = true;
                return;
            }
            else if (Fromdate == "DD MM YYYY")
            {
                FromDateError = false;
                FromDateError = true; 
                return;
            }
            else
            {
               
                FromDateError = false;
                 
            }
            // Only reached once the From date holds something other than the literal.
            if (Tilldate == "DD MM YYYY")
            {
                TillDateError = false;
                TillDateError = true;
                return;
            }
            TillDateError = false;

            // Fixes the parse pattern to day/month/year, so the entered text is not read in the
            // device culture's order.
            var provider = new System.Globalization.DateTimeFormatInfo
            {

                ShortDatePattern = "dd/MM/yyyy"
            };
            // Dashes become slashes first: "05-03-2024" becomes "05/03/2024" and parses as day 5,
            // month 3. Text that fits neither pattern throws FormatException, which the catch
            // blocks below do not cover because it happens before the try.
            DateTime fromdates = Convert.ToDateTime(Fromdate.Replace('-', '/'), provider);
            DateTime todates = Convert.ToDateTime(Tilldate.Replace('-', '/'), provider);
            // Both dates are compared with the captured currentDate at midnight, so any date up to
            // and including that day passes.
            if (fromdates > Convert.ToDateTime(currentDate))
            {
                FromDateError = false;
                FromDateError = true;
                FromDateErrorText = "From date should not be greater than To date";
                return;
            }
            if (todates > Convert.ToDateTime(currentDate))
            {
                TillDateError = false;
                TillDateError = true;
                TillDateErrorText = "To Date Should Not Be Greater Than Today";
                return;
            }
            // Checked after both future-date checks, so a reversed range is reported only when
            // both dates are not in the future.
            if (fromdates > todates)
            {
                FromDateError = false;
                FromDateError = true;
                FromDateErrorText = "From date should not be greater than To date";
                return;
            }
            // The limit is counted back from the To date by calendar months. The From date may
            // equal todates.AddMonths(-3) exactly; one day earlier is rejected.
            if (fromdates < todates.AddMonths(-3))
            {
                TillDateError = false;
                TillDateError = true;
                TillDateErrorText = "Date Range Cannot Exceed 3 Months";
                return;
            }
            try
            {
                // Dates go back out as dd-MM-yyyy, the same dashed shape the fields were read in.
                FSwitchEStatementRequest estatemenrequest = new FSwitchEStatementRequest
                {
                    AccountNumber = PrimaryAccountNumber,
                    FromDate = fromdates.ToString("dd/MM/yyyy").Replace("/", "-"),
                    ToDate = todates.ToString("dd/MM/yyyy").Replace("/", "-"),
                    CustNo = AppState.Current.LoginResponse.CustomerNumber

                };

                RestClient restclient = new RestClient();
                // The loading dialog stays up until one of the branches below hides it; every
                // result path, including both catch blocks, calls HideLoading.
                UserDialogs.Instance.ShowLoading("");
                // The AppState fields are cleared and then set again with the account number and
                // the raw entered date strings, before the request is sent.
                AppState.EPassFromDate = ""; AppState.EPassToDate = ""; AppState.EPassAccNo = "";
                AppState.EPassAccNo = PrimaryAccountNumber;
                AppState.EPassFromDate = Fromdate; AppState.EPassToDate = Tilldate;
                var response = await restclient.Invoke<FSwitchEStatementRequest, FResponse>(estatemenrequest, OblaVo.Globals.HeaderGlobal.Headers, "N");
                fresponse = response;
                if (fresponse != null)
                {
                    if (fresponse.Error != null)
                    {
                        // An error code of 0 is treated as success; any other code shows the
                        // server message, or the generic message when that message is empty.
                        if (fresponse.Error.Code == 0)
                        {
                            statementresponse = JsonConvert.DeserializeObject<EStatementDto>(fresponse.Body);
                            // A successful reply with no transactions falls to the "Data is Not
                            // Available" popup rather than producing an empty PDF or screen.
                            if (statementresponse != null && statementresponse.EStmtTransactions.Count > 0)
                            {
                                // The download switch picks between building a PDF locally and
                                // handing the deserialized response to EPassbookScreen.
                                if (downloadchecked == true)
                                {
                                    try
                                    {
                                        List<string> Datelist = new List<string>();
                                        List<string> ValueDateList = new List<string>();
                                        List<string> Namelist = new List<string>();
                                        List<string> Closinglist = new List<string>();
                                        List<string> Chequelist = new List<string>();
                                        List<string> Debitlist = new List<string>();
                                        List<string> Creditlist = new List<string>();
                                        _MinistmtData = new ObservableCollection<PDFStatementData>();
                                        UserDialogs.Instance.ShowLoading("");
                                        // A second loading call followed by a fixed two-second
                                        // pause before the rows are built.
                                        await Task.Delay(2000);
                                        foreach (var ministatement in statementresponse.EStmtTransactions)
                                        {
                                            // The arrow image name doubles as the debit/credit
                                            // marker: "D" maps to downgreenarrow.png, which the
                                            // column split below treats as debit, and "C" maps to
                                            // upredarrow.png.
                                            if (ministatement.DrCr == "D")
                                            {
                                                arrowimage = "downgreenarrow.png";
                                            }
                                            else if (ministatement.DrCr == "C")
                                            {
                                                arrowimage = "upredarrow.png";
                                            }
                                            // Amount and Balance pass through fbf, so the PDF
                                            // columns hold formatted rupee text rather than raw
                                            // numbers.
                                            _MinistmtData.Add(new PDFStatementData
                                            {
                                                Date = ministatement.EntryDate,
                                                UPIDetails = ministatement.Particular,
                                                ChequeNo = "Cheq No: " + ministatement.InstrNo,
                                                InOut = arrowimage,
                                                ValueDate = ministatement.ValueDate,
                                                Amount = fbf(ministatement.Amount),
                                                Balance = fbf(ministatement.Balance)
                                            }) ;
                                        }
                                        // Generate List
                                        StringBuilder sb = new StringBuilder();
                                        // Builds seven parallel lists with one entry per row at
                                        // the same index. Debit and Credit each receive a single
                                        // space in the column a row does not use, so all lists
                                        // stay the same length.
                                        for (int i = 0; i < _MinistmtData.Count; i++)
                                        {
                                            Datelist.Add(_MinistmtData[i].Date);
                                            Namelist.Add(_MinistmtData[i].UPIDetails);
                                            ValueDateList.Add(_MinistmtData[i].ValueDate);
                                            // Any image other than downgreenarrow.png, including
                                            // the carried-over value for an unknown DrCr, lands in
                                            // the credit column.
                                            if (_MinistmtData[i].InOut == "downgreenarrow.png")
                                            {
                                                Debitlist.Add(_MinistmtData[i].Amount);
                                                Creditlist.Add(" ");
                                            }
                                            else
                                            {
                                                Debitlist.Add(" ");
                                                Creditlist.Add(_MinistmtData[i].Amount);

                                            }
                                            Chequelist.Add(_MinistmtData[i].ChequeNo);
                                            Closinglist.Add(_MinistmtData[i].Balance);
                                        }
                                        sb.ToString();
                                        //Platform 
                                        if (Xamarin.Forms.Device.RuntimePlatform == "iOS")
                                        {

                                            // On iOS the lists and the embedded header image go to
                                            // IPDFGeneration, with no account header data and no
                                            // prompt to open the file.
                                            Stream LogoImage = typeof(App).GetTypeInfo().Assembly.GetManifestResourceStream("OblaVo.Assests.Header.png");
                                            DependencyService.Get<IPDFGeneration>().PdfEpassBook(Datelist, ValueDateList, Namelist, Chequelist, Debitlist, Creditlist, Closinglist, LogoImage);
                                            UserDialogs.Instance.HideLoading();
                                        }
                                        else
                                        {

                                            System.IO.Stream LogoImage = typeof(App).GetTypeInfo().Assembly.GetManifestResourceStream("OblaVo.Assests.Header.png");
                                            // Elsewhere a header block is built from the response,
                                            // with "NA" substituted for each null text field.
                                            PrintPDFInfo pdfinfo = new PrintPDFInfo()
                                            {
                                                FileName = "BankEPassbook",
                                                AccountNo = statementresponse.AccountNumber,
                                                AccountType = statementresponse.AcountType == null ? "NA" : statementresponse.AcountType,
                                                CustomerName = statementresponse.Name == null ? "NA" : statementresponse.Name,
                                                Address = statementresponse.Address1 == null ? "NA" : statementresponse.Address1,
                                                FromDate = statementresponse.OpenDate == null ? "NA" : statementresponse.OpenDate,
                                                IFSCCODE = statementresponse.IFSCCode == null ? "NA" : statementresponse.IFSCCode,
                                                MICRCode = "520702102",
                                                OpenDate = statementresponse.OpenDate == null ? "NA" : statementresponse.OpenDate,
                                                OpeningBalance = statementresponse.OpeningBalance == null ? "NA" : statementresponse.OpeningBalance,
                                                ToDate = ""
                                            };
                                            try
                                            {

                                                // The string returned here is what OpenPdf is later
                                                // given to open the generated file.
                                                string test = DependencyService.Get<PrineRo.Interfaces.PDFGeneration>().PdfEpassBook(pdfinfo, Datelist, ValueDateList, Namelist, Chequelist, Debitlist, Creditlist, Closinglist, LogoImage);

                                                UserDialogs.Instance.HideLoading();
                                                try
                                                {

                                                    // The user is asked whether to open the file;
                                                    // answering No leaves it generated but unopened.
                                                    if (await AlertService.ShowLogout(AppState.BankName, "Do You want to Open It ?", "Yes", "No"))
                                                    {
                                                        try
                                                        {
                                                            DependencyService.Get<PrineRo.Interfaces.PDFGeneration>().OpenPdf(test);
                                                        }

                                                        catch (Exception ex)
                                                        {
                                                            // Failure to open is reported as no viewer app being
                                                            // available, whatever the exception was.
                                                            await AlertService.ShowDisplayAlert(AppState.BankName, "No proper app to view PDF", "OK", " ");

                                                        }
                                                    }
                                                }
                                                catch (Exception ex) { ex.ToString(); }

                                            }
                                            catch (Exception dd) { dd.ToString(); }
                                        }

                                    }
                                    catch (Exception vv)
                                    {
                                        // Any failure while building the PDF only hides the
                                        // loading dialog and returns, with no message shown to the
                                        // user.
                                        UserDialogs.Instance.HideLoading();
                                        vv.ToString();
                                        return;
                                    }
                                }
                                else
                                {
                                    // Hands over the full response together with the balance
                                    // label, account type and IFSC given to the constructor.
                                    await NavigationService.PushAsync(new EPassbookScreen(statementresponse, PrimaryAccountNumber, TotalBalanceLabel, acctype, Ifsc));
                                }
                                // Covers both the download and navigation paths; on iOS the dialog
                                // was already hidden, so this is a second call.
                                UserDialogs.Instance.HideLoading();
                            }
                            else
                            {

                                UserDialogs.Instance.HideLoading();
                                // Shown as an ErrorPopup using the Otp popup type.
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup("Data is Not Available for Given Date", (int)PopupType.Otp), true);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            // An empty server message is replaced by the shared generic text so
                            // the alert never shows blank.
                            if (fresponse.Error.Message == "")
                            {
                                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                                return;
                            }
                            await AlertService.ShowErrorAlert(fresponse.Error.Message);
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                    }
                }

                else
                {
                    UserDialogs.Instance.HideLoading();
                    if (fresponse.Error.Message == "")
                    {
                        await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                        return;
                    }
                    await AlertService.ShowErrorAlert(fresponse.Error.Message);
                }
            }
                
            catch (PrineRo.FHttpClient.RestClientException ex)
            {
                // Transport errors from RestClient and any other exception in the request block
                // both end with the same generic alert.
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong); return;

            }
            catch (Exception ws)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong); return;

            }
        }//On statemnet button clicked
        /// <summary>
        /// Parses the amount text with invariant culture and formats it as hi-IN currency, which
        /// groups digits the Indian way. For example, "1234567.5" becomes "₹12,34,567.50".
        /// </summary>
        internal static string fbf(string fare)
        {
            string result;
            try
            {
                // Invariant culture means the decimal point must be "."; a comma-decimal string
                // fails here and falls to the catch.
                decimal decimalfare = decimal.Parse(fare, System.Globalization.CultureInfo.InvariantCulture);
                result = String.Format(new CultureInfo("hi-IN"), "{0:c}", decimalfare);
                // Indian currency format 
                return result;
            }
            catch (Exception s)
            {
                // When parsing fails, the raw text is returned with the rupee sign prefixed, so
                // "abc" becomes "₹abc".
                result = "₹" + fare.ToString();
                s.ToString();
            }
            return result;
        }
    }//Class ends here
}//Namespace ends here
