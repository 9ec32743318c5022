/*
 * Builds the e-passbook screen from a statement that has already been fetched. The constructor
 * stores the EStatementDto and immediately runs EStatement, which turns each transaction into a
 * StatementData row for display. Each row gets a day/month/year date, an arrow image chosen by the
 * debit or credit marker, a cheque label and an amount formatted as rupee currency. The balance is
 * not fetched from the server: CheckBalanceClicked only reveals the balance string passed to the
 * constructor by swapping the button and balance panels.
 */
using System;
using ElveTro.Models;
using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using OblaVo.Models;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using System.Globalization;
using Xamarin.Forms;


namespace OblaVo.ViewModels
{
    public class EPassbookViewModel : BaseViewModel
    {
        public string arrowimage;
        public FResponse fresponse;
        public AccountBalanceDto balanceresponse;
        string totalbalancelabel;
        string totalBal;
        /// <summary>
        /// One display row; every field is a ready-to-show string.
        /// </summary>
        public class StatementData
        {
            public string Date { get; set; }
            public string UPIDetails { get; set; }
            public string ChequeNo { get; set; }
            public string InOut { get; set; }
            public string Amount { get; set; }
            public string Balance { get; set; }
        }
        public ObservableCollection<StatementData> statement_list
        {
            get;
            set;
        }
        #region UI Commands

        public Command CheckBalanceCommand { get; }

        #endregion

        #region StackBinding
        
        bool _buttonstack,_displaysalstack;

        EStatementDto epassresponse;
        public bool ButtonStack
        {
            get { return _buttonstack; }
            set { SetProperty(ref _buttonstack, value); }
        }
        public bool DisplayBalStack
        {
            get { return _displaysalstack; }
            set { SetProperty(ref _displaysalstack, value); }
        }
        #endregion

        #region PropertyBindings

        public string TotalBalanceLabel
        {
            get
            {
                return totalbalancelabel;

            }
            set
            {
                SetProperty(ref totalbalancelabel, value);
            }
        }
        string primaryAccountNumber;

        public String PrimaryAccountNumber
        {
            get
            {
                return primaryAccountNumber;
            }
            set
            {
                SetProperty(ref primaryAccountNumber, value);
            }
        }

        #endregion
     
        public EPassbookViewModel(EStatementDto epassresponse,string accountnumber,string TotalBalance)
        {
            ButtonStack = true;
            DisplayBalStack = false;
            this.epassresponse = epassresponse;
            PrimaryAccountNumber = accountnumber;
            TotalBalanceLabel = TotalBalance;
            // Kept separately so that CheckBalanceClicked can show the passed balance even if
            // TotalBalanceLabel has changed.
            totalBal = TotalBalance;
            CheckBalanceCommand = new Command(CheckBalanceClicked);
            EStatement();
        }
        private async void CheckBalanceClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            ButtonStack = false;
            DisplayBalStack = true;
            TotalBalanceLabel = totalBal;
        }
        /// <summary>
        /// Reorders a yyyyMMdd string into dd/MM/yyyy by slicing fixed positions, so YYYYMMDD
        /// becomes DD/MM/YYYY. A null string or one shorter than eight characters throws, and
        /// EStatement's catch turns that into an error alert.
        /// </summary>
        public string ConvertDate(string Date)
        {
            string xyear = Date.Substring(0, 4);
            string xmonth = Date.Substring(4, 2);
            string xdate = Date.Substring(6, 2);

            return xdate + "/" + xmonth + "/" + xyear;
        }
        public async void  EStatement()
        {
            AppState.setOlderDate = System.DateTime.Now;
            try
            {
                // A new collection is assigned rather than cleared, so the list is rebuilt from
                // scratch on each call.
                statement_list = new ObservableCollection<StatementData>();
                foreach (EStmtTransaction item in epassresponse.EStmtTransactions)
                {
                    // arrowimage is a field, so a DrCr value other than "D" or "C" reuses the
                    // previous row's image, or null on the first row.
                    if (item.DrCr == "D")
                    {
                        arrowimage = "downgreenarrow.png";
                    }
                    else if (item.DrCr == "C")
                    {
                        arrowimage = "upredarrow.png";
                    }
                    // An InstrNo of "0" means no cheque and shows a blank; the amount goes through
                    // method, while Balance is shown as received.
                    statement_list.Add(new StatementData { Date = ConvertDate(item.EntryDate), UPIDetails = item.Particular, ChequeNo = item.InstrNo == "0" ? " " : "Cheq No: " + item.InstrNo, InOut = arrowimage, Amount = method(item.Amount), Balance = item.Balance });
                    
                }
            }
            catch (PrineRo.FHttpClient.RestClientException restException)
            {
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
            catch (System.Exception ex)
            {
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
        }
        /// <summary>
        /// Same rupee formatting as in the FD options view model: it parses with the invariant
        /// culture, prints in the hi-IN currency format, and returns "₹" plus the raw text when
        /// parsing fails.
        /// </summary>
        internal static string method(string fare)
        {
            string valueToReturn;
            try
            {
                decimal m = System.Decimal.Parse(fare, System.Globalization.CultureInfo.InvariantCulture);
                valueToReturn = string.Format(new System.Globalization.CultureInfo("hi-IN"), "{0:c}", m);
            }
            catch (System.Exception ex)
            {
                valueToReturn = "₹" + fare.ToString();
                ex.ToString();
            }
            return valueToReturn;
        }
    }
}
