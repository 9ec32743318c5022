/*
 * Shows an e-passbook statement for one account and, when asked, turns its transactions into a
 * PDF. The parameterized constructor keeps the statement response, binds a view model for display
 * and gets the alert service. The download button refreshes the session and calls downloadpdf.
 * That method rebuilds _MinistmtData through binddata, splits each row into seven parallel column
 * lists and adds debit and credit totals into details. On iOS it passes the lists and a header
 * image to one PDF service. On other platforms it also fills header fields and details, calls
 * another PDF service and offers to open the result, with AppState.PDFPage raised until the page
 * disappears.
 */
using ElveTro.Models;
using PrineRo.FHttpClient.AppState;
using OblaVo;
using OblaVo.DependencyServices;
using OblaVo.Models;
using OblaVo.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Views.Enquiries
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EPassbookScreen : ContentPage
    {

        /// <summary>
        /// Set only by the parameterized constructor; binddata and downloadpdf read it, so both
        /// rely on that constructor having run.
        /// </summary>
        EStatementDto epassresponse;
        /// <summary>
        /// A field rather than a loop local, so a transaction whose DrCr is neither "D" nor "C"
        /// gets the icon chosen for the transaction before it.
        /// </summary>
        public string arrowimage;
        public string ifsc;
        public IAlertService AlertService { get; private set; }

        /// <summary>
        /// Rebuilt by each binddata call, and downloadpdf reads it as the only source for the PDF
        /// columns.
        /// </summary>
        public ObservableCollection<PDFStatementData> _MinistmtData = new ObservableCollection<PDFStatementData>();

        public EPassbookScreen()
        {
            InitializeComponent();

        }

        public EPassbookScreen(EStatementDto epassresponse, string accountnumber, string TotalBalance, string accounttype, string IFSC)
        {
            // Must run before Acctype.Text is set, because Acctype is created from the XAML here.
            InitializeComponent();
            this.epassresponse = epassresponse;
            Acctype.Text = accounttype;
            ifsc = IFSC;
            InitializeScreen(epassresponse, accountnumber, TotalBalance);
            AlertService = DependencyService.Get<IAlertService>();
        }

        private void InitializeScreen(EStatementDto epassresponse, string accountnumber, string TotalBalance)
        {
            // The view model gets the same response for on-screen display, while the PDF path
            // reads the raw response kept in the field.
            BindingContext = new EPassbookViewModel(epassresponse, accountnumber, TotalBalance);

        }

        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

        /// <summary>
        /// Parses the amount with invariant rules (a dot as decimal point) and formats it as hi-IN
        /// currency, so 123456.78 becomes ₹1,23,456.78 with Indian digit grouping. Text that does
        /// not parse, such as "abc", falls back to "₹abc".
        /// </summary>
        private string method(string fare)
        {
            string result;

            try
            {
                decimal c = decimal.Parse(fare, System.Globalization.CultureInfo.InvariantCulture);
                result = String.Format(new CultureInfo("hi-IN"), "{0:c}", c);
            }
            catch (Exception e)
            {
                result = "₹" + fare.ToString();
                e.ToString();
            }

            return result;
        }

        public string ConvertDate(string Date)
        {
            /*yyyymmdd to dd/mm/yyyy*/
            string year = Date.Substring(0, 4);//year=YYYY
            string month = Date.Substring(4, 2);//Month=MM
            string day = Date.Substring(6, 2);// Day=DD
            return day + "/" + month + "/" + year;
        }

        public void binddata()
        {

            // A fresh collection on every call keeps repeated downloads from piling up duplicate
            // rows.
            _MinistmtData = new ObservableCollection<PDFStatementData>();
            foreach (EStmtTransaction transaction in epassresponse.EStmtTransactions)
            {
                // downloadpdf later tells debit from credit only by comparing InOut with
                // "downgreenarrow.png", so these file names must stay in step with that check.
                if (transaction.DrCr == "D")
                {
                    arrowimage = "downgreenarrow.png";
                }
                else if (transaction.DrCr == "C")
                {
                    arrowimage = "upredarrow.png";
                }
                _MinistmtData.Add(new PDFStatementData()
                {
                    Date = ConvertDate(transaction.EntryDate),
                    UPIDetails = transaction.Particular,
                    ChequeNo = transaction.InstrNo,
                    InOut = arrowimage,
                    Amount = method(transaction.Amount.ToString()),
                    ValueDate = ConvertDate(transaction.ValueDate),
                    Balance = method(transaction.Balance)
                });
            }

        }

        public async void downloadpdf()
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
                // Every exit path hides this loader again: the iOS branch after generation, the
                // non-iOS try and catch, and the outer catch.
                Acr.UserDialogs.UserDialogs.Instance.ShowLoading("");
                await System.Threading.Tasks.Task.Delay(2000);
                binddata();
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                // Reset before the loop so totals from an earlier download are not carried into
                // this one.
                details.DebitTotal = 0;
                details.CreditTotal = 0;
                // Each pass appends exactly one entry to each of the seven lists, so index i in
                // every list describes the same transaction row.
                for (int i = 0; i < _MinistmtData.Count; i++)
                {
                    Datelist.Add(_MinistmtData[i].Date);
                    ValueDateList.Add(_MinistmtData[i].ValueDate);
                    Namelist.Add(_MinistmtData[i].UPIDetails);
                    // Any row whose icon is not the down arrow, including one with an unexpected
                    // DrCr, is counted as credit.
                    if (_MinistmtData[i].InOut.Equals("downgreenarrow.png"))
                    {
                        Debitlist.Add(_MinistmtData[i].Amount);
                        string s = _MinistmtData[i].Amount.Replace("₹", "");
                        details.DebitTotal = details.DebitTotal + Convert.ToDouble(s);
                        // A blank in the column this row does not use keeps both amount lists the
                        // same length as the others.
                        Creditlist.Add(" ");
                    }
                    else
                    {
                        Debitlist.Add(" ");
                        Creditlist.Add(_MinistmtData[i].Amount);
                        string s = _MinistmtData[i].Amount.Replace("₹", "");
                        details.CreditTotal = details.CreditTotal + Convert.ToDouble(s);
                    }
                    // A cheque number of "0" is shown as blank space, as a row without an
                    // instrument.
                    if (_MinistmtData[i].ChequeNo == "0")
                    {
                        Chequelist.Add("  ");
                    }
                    else
                    {
                        Chequelist.Add(_MinistmtData[i].ChequeNo);
                    }
                    Closinglist.Add(_MinistmtData[i].Balance);
                }

                stringBuilder.ToString();
                // The iOS service gets only the column lists and the header image; the header info
                // and details below are filled only on the other platforms.
                if (Device.RuntimePlatform == Device.iOS)

                {

                    Stream ios_stream;
                    // Each branch reads a different manifest resource name, and
                    // GetManifestResourceStream returns null when a name is not embedded in the
                    // assembly.
                    ios_stream = typeof(App).GetTypeInfo().Assembly.GetManifestResourceStream("PrineRo.Assests.Header.png");
                    DependencyService.Get<PrineRo.IHelpers.IPDFGeneration>().PdfEpassBook(Datelist, ValueDateList, Namelist, Chequelist, Debitlist, Creditlist, Closinglist, ios_stream);
                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();

                }
                else
                {
                    Stream stream;
                    stream = typeof(App).GetTypeInfo().Assembly.GetManifestResourceStream("OblaVo.Assests.Header.png");

                    // Each response field that is null becomes two spaces. FileName and MICRCode
                    // are fixed values and ToDate is left empty.
                    PrintPDFInfo pDFInfo = new PrintPDFInfo
                    {
                        FileName = "GARNENO",
                        AccountNo = epassresponse.AccountNumber == null ? "  " : epassresponse.AccountNumber,
                        AccountType = epassresponse.AcountType == null ? "  " : epassresponse.AcountType,
                        CustomerName = epassresponse.Name == null ? "  " : epassresponse.Name,
                        Address = epassresponse.Address1 == null ? "  " : epassresponse.Address1,
                        FromDate = epassresponse.OpenDate == null ? "  " : epassresponse.OpenDate,
                        IFSCCODE = epassresponse.IFSCCode == null ? "  " : epassresponse.IFSCCode,
                        MICRCode = "520702102",
                        OpenDate = epassresponse.OpenDate == null ? "  " : epassresponse.OpenDate,
                        OpeningBalance = epassresponse.OpeningBalance == null ? "  " : epassresponse.OpeningBalance,
                        ToDate = "",
                    };

                    // Address2 is written only when Address1 is missing, because Address1 then
                    // takes Address2's value below. When Address1 is present, details.Address2
                    // keeps whatever it held before.
                    if (epassresponse.Address1 == null)
                    {
                        details.Address2 = epassresponse.Address2 == null ? "  " : epassresponse.Address2;
                    }
                    details.Address1 = epassresponse.Address1 == null ? (epassresponse.Address2 == null ? "  " : epassresponse.Address2) : epassresponse.Address1;
                    details.Address3 = epassresponse.Address3 == null ? "  " : epassresponse.Address3;
                    details.State = epassresponse.State == null ? "  " : epassresponse.State;
                    details.City = epassresponse.City == null ? "  " : epassresponse.City;
                    details.Country = epassresponse.Country == null ? "  " : epassresponse.Country;
                    details.Total = epassresponse.ClosingBalance == null ? "  " : epassresponse.ClosingBalance;
                    details.BranchName = epassresponse.BranchName == null ? "  " : epassresponse.BranchName;

                    // Reads a tilde-separated branch address by position: segment 0 is the street
                    // part, 2 the city, 3 the state and 4 the pincode, and segment 1 is skipped.
                    // For example, "a,b,c~x~city~state~pin" gives address lines a, b, c, city
                    // "city", state "state" and pincode "pin". A missing segment gives one space
                    // instead of two.
                    if (epassresponse.BranchAddress1 != null && epassresponse.BranchAddress1.Contains('~'))
                    {
                        string[] strings = epassresponse.BranchAddress1.Split("~");
                        if (strings[0].Contains(','))
                        {
                            string[] add = strings[0].Split(",");
                            details.BranchAddress1 = add.Length >= 1 ? (add[0] == null ? "  " : add[0]) : " ";
                            details.BranchAddress2 = add.Length >= 2 ? (add[1] == null ? "  " : add[1]) : " ";
                            details.BranchAddress3 = add.Length >= 3 ? (add[2] == null ? "  " : add[2]) : " ";
                        }
                        else
                        {
                            // When the street part has no comma, the raw fields are used, so
                            // BranchAddress1 keeps the whole tilde-separated string.
                            details.BranchAddress1 = epassresponse.BranchAddress1 == null ? "  " : epassresponse.BranchAddress1;
                            details.BranchAddress2 = epassresponse.BranchAddress2 == null ? "  " : epassresponse.BranchAddress2;
                            details.BranchAddress3 = epassresponse.BranchAddress3 == null ? "  " : epassresponse.BranchAddress3;
                        }
                        details.BranchCity = strings.Length >= 3 ? (strings[2] == null ? "  " : strings[2]) : " ";
                        details.BranchPincode = strings.Length >= 5 ? (strings[4] == null ? "  " : strings[4]) : " ";
                        details.BranchState = strings.Length >= 4 ? (strings[3] == null ? "  " : strings[3]) : " ";
                    }
                    else
                    {
                        details.BranchAddress1 = epassresponse.BranchAddress1 == null ? "  " : epassresponse.BranchAddress1;
                        details.BranchAddress2 = epassresponse.BranchAddress2 == null ? "  " : epassresponse.BranchAddress2;
                        details.BranchAddress3 = epassresponse.BranchAddress3 == null ? "  " : epassresponse.BranchAddress3;
                        details.BranchPincode = epassresponse.BranchPincode == null ? "  " : epassresponse.BranchPincode;
                        details.BranchState = epassresponse.BranchState == null ? "  " : epassresponse.BranchState;
                        details.BranchCity = epassresponse.BranchCity == null ? "  " : epassresponse.BranchCity;
                    }
                    details.OpeningBalance = epassresponse.OpeningBalance == null ? "  " : epassresponse.OpeningBalance;
                    details.BranchCode = epassresponse.BranchCode == null ? "  " : epassresponse.BranchCode;
                    details.PinCode = epassresponse.PinCode == null ? "  " : epassresponse.PinCode;
                    details.State = epassresponse.State == null ? "  " : epassresponse.State;
                    // The account type comes from the label set in the constructor, not from the
                    // response.
                    details.AcountType = Acctype.Text;
                    details.IFSCCode = epassresponse.IFSCCode == null ? "  " : epassresponse.IFSCCode;
                    details.MICRCode = "520702102";

                    try
                    {
                        // Raised before generation starts; OnDisappearing lowers it again when the
                        // page leaves the screen.
                        AppState.PDFPage = true;
                        // The string returned here is exactly what OpenPdf receives below if the
                        // user agrees.
                        string test = DependencyService.Get<PrineRo.Interfaces.PDFGeneration>().PdfEpassBook(pDFInfo, Datelist, ValueDateList, Namelist, Chequelist, Debitlist, Creditlist, Closinglist, stream);
                        Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                        PrineRo.Interfaces.PDFGeneration pDF = DependencyService.Get<PrineRo.Interfaces.PDFGeneration>();
                        // ShowLogout serves as a yes/no prompt here; only a true result opens the
                        // file.
                        if (await AlertService.ShowLogout("PDF", "Do you want to open it ?", "Yes", "No"))
                        {
                            try
                            {
                                // Has its own catch, so a failure to open an already generated PDF
                                // reports a missing viewer instead of "Data not available".
                                DependencyService.Get<PrineRo.Interfaces.PDFGeneration>().OpenPdf(test);
                            }
                            catch (Exception EX)
                            {
                                EX.ToString();
                                await AlertService.ShowDisplayAlert("Error", "No proper app to view PDF", "OK", " ");
                            }
                        }
                    }
                    catch (Exception Ex)
                    {
                        // Reached when generation or the prompt throws; the loader is hidden here
                        // because the success path's HideLoading was not reached.
                        Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                        Ex.ToString();
                        await AlertService.ShowDisplayAlert("Error", "Data not available.", "OK", " ");
                    }
                }
            }
            catch (Exception Ex)
            {
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                Ex.ToString();
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Lowers the flag raised before PDF generation, whether or not a PDF was produced.
            AppState.PDFPage = false;
        }

        private void FinButton_Clicked(object sender, EventArgs e)
        {
            // Refreshes the session timeout before the download starts.
            Helpers.TSession.sessionTimeOut(AppState.setOlderDate);
            // downloadpdf is async void, so this handler returns at once; errors are caught inside
            // downloadpdf and never reach here.
            downloadpdf();
        }

    }
}
