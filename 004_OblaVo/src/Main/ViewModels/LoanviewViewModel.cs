/*
 * Fetches the logged-in customer's loans from a remote service, reshapes each record for display
 * and keeps the result in a static collection for later account lookups. ViewLoan calls the
 * service only when the static DontCallAPIFlag equals "1". It shows a loading dialog, deserializes
 * the JSON body of a successful response, formats balances and periods, fills Loanlist and then
 * publishes it as Loanlist1. getloanDetails searches Loanlist1, so ViewLoan must have run before
 * it in the app. A service error or an exception ends in an alert instead of data.
 */
using ElveTro.Models;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Acr.UserDialogs;
using System.Globalization;
using PrineRo.Popup;
using Newtonsoft.Json;
using OblaVo.Globals;

namespace OblaVo.ViewModels
{
    class LoanviewViewModel : BaseViewModel
    {
        public List<LoanRecordList> LoanViewList = new List<LoanRecordList>();
        public ObservableCollection<LoanRecordList> Loanlist = new ObservableCollection<LoanRecordList>();
        public CbsLoanViewDto LoanViewResponse = new CbsLoanViewDto();
        public ElveTro.Models.FResponse fResponse;
        public ElveTro.Models.CbsLoanViewDto cbsLoanresponse;
        /// <summary>
        /// Static, so every instance shares it. ViewLoan contacts the service only when this equals
        /// "1"; any other value, including null, republishes the current Loanlist without a call.
        /// </summary>
        public static string DontCallAPIFlag;


        /// <summary>
        /// Each read builds a new collection copied from LoanViewList. Edits to the returned
        /// collection don't reach LoanViewList, and later additions to LoanViewList appear only on
        /// the next read.
        /// </summary>
        public ObservableCollection<LoanRecordList> loanlist
        {
            get
            {
                return new ObservableCollection<LoanRecordList>(LoanViewList);
            }
        }

        /// <summary>
        /// Static, and assigned the same instance as Loanlist rather than a copy. Clearing Loanlist
        /// at the start of the next fetch therefore also empties this until the loop refills it.
        /// </summary>
        public static ObservableCollection<LoanRecordList> Loanlist1 { get; set; }

        /// <summary>
        /// Turns a numeric string into rupee currency text. It parses with the invariant culture,
        /// so "." is the decimal separator, and formats with the hi-IN currency pattern. Any parse
        /// failure falls back to the raw text with a ₹ prefix, so "n/a" becomes "₹n/a".
        /// </summary>
        private string method(string fare)
        {
            string pricePer=string.Empty;
            try
            {
                decimal quantity = decimal.Parse(fare, CultureInfo.InvariantCulture);
                pricePer = string.Format(new CultureInfo("hi-IN"), "{0:c}", quantity);

            }
            catch (Exception e)
            {
                pricePer = '₹' + fare.ToString();
                e.ToString();
            }
            return pricePer;
        }

        
        /// <summary>
        /// async void, so callers can't await it: the collections are updated some time after the
        /// call returns, and an exception is not passed back to the caller.
        /// </summary>
        public async void ViewLoan()
        {
           
                if (DontCallAPIFlag == "1")
                {
                    // Cleared before the request so records from an earlier fetch aren't mixed
                    // with the new ones.
                    Loanlist.Clear();
                    try
                    {
                        var client = new RestClient();
                        var request = new FSwitchLoanViewRequest
                        {
                            Key = "LoanView",
                            CustNo = AppState.Current.LoginResponse.CustomerNumber
                        };

                        // Reset so that a failed call leaves null here rather than the previous
                        // response.
                        fResponse = null;
                        // Both catch blocks also hide the dialog, because an exception skips the
                        // HideLoading that follows the call.
                        UserDialogs.Instance.ShowLoading("");
                        fResponse = await client.Invoke<FSwitchLoanViewRequest, FResponse>(request, HeaderGlobal.Headers);
                        UserDialogs.Instance.HideLoading();
                if (fResponse != null)
                {
                    if (fResponse.Error != null)
                    {
                    // A blank message is replaced with the generic text before branching, so the
                    // error alert further down has text to show.
                    fResponse.Error.Message = fResponse.Error.Message == "" || string.IsNullOrEmpty(fResponse.Error.Message) ? AppState.Something_Went_Wrong : fResponse.Error.Message;
                    // Code 0 marks success. Any other code skips the list and shows the message as
                    // an error alert.
                    if (fResponse.Error.Code == 0)
                    {


                        cbsLoanresponse = JsonConvert.DeserializeObject<ElveTro.Models.CbsLoanViewDto>(fResponse.Body);

                        LoanViewResponse = cbsLoanresponse;
                        if (cbsLoanresponse != null)
                        {
                            // An empty list shows a "Loan Not Found" alert, but the code still
                            // goes on and publishes the empty collection.
                            if (LoanViewResponse.LoanRecordList.Count == 0)
                            {
                                await AlertService.ShowAsync("FinMobile", "Loan Not Found", "Ok");
                            }
                            foreach (LoanRecordList loan in LoanViewResponse.LoanRecordList)
                            {

                                // Each record is copied into a new LoanRecordList with
                                // display-ready fields. principleAmount carries the formatted
                                // ledger balance, and the two periods get unit suffixes: a period
                                // of 90 becomes "90 Days " with a trailing space, and 12 months
                                // becomes "12 Months". Missing joint holders become "NA"; the
                                // other fields pass through unchanged.
                                Loanlist.Add(new LoanRecordList
                                {
                                    AccNo = loan.AccNo,
                                    BrchCd = loan.BrchCd,
                                    PricplAmt = loan.PricplAmt,
                                    principleAmount = loan.LedgerBalance.ToString() != null ? method(loan.LedgerBalance.ToString()) : "₹ 0.00",
                                    RateOfInterest = loan.RateOfInterest,
                                    SationLimit = loan.SationLimit,
                                    sanctionLimit = loan.sanctionLimit,
                                    DisburseAmount = loan.DisburseAmount,

                                    EMIAmount = loan.EMIAmount,
                                    OutStandingBal = loan.OutStandingBal,
                                    overDueAmount = loan.overDueAmount,
                                    LoanPeriod = Convert.ToString(Convert.ToInt32(loan.LoanPeriod)) + " Days ",
                                    LoanPeriodMonths = Convert.ToString(Convert.ToInt32(loan.LoanPeriodMonths)) + " Months",
                                    BranchName = loan.BranchName,
                                    SanctionDate = loan.SanctionDate,
                                    LastPaymentDate = loan.LastPaymentDate,
                                    LastPaymentAmount = loan.LastPaymentAmount,
                                    NextEmiDate = loan.NextEmiDate,
                                    NextEmiAmount = loan.NextEmiAmount,
                                    outstandingBalanceAmount = loan.outstandingBalanceAmount,
                                    OverdueAmt = loan.OverdueAmt,
                                    ExpiraryDate = loan.ExpiraryDate,
                                    AccOpeningDate = loan.AccOpeningDate,
                                    JointHolder1 = loan.JointHolder1 == null ? "NA" : loan.JointHolder1,
                                    JointHolder2 = loan.JointHolder2 == null ? "NA" : loan.JointHolder2,
                                    JointHolder3 = loan.JointHolder3 == null ? "NA" : loan.JointHolder3,
                                    LoanProductCode = loan.LoanProductCode,
                                    LedgerBalance = loan.LedgerBalance,
                                    accountType= loan.accountType,
                                    AccountHolderName= loan.AccountHolderName
                                });
                            }

                            // Publishes the filled list for getloanDetails.
                            Loanlist1 = Loanlist;
                            UserDialogs.Instance.HideLoading();
                        }

                    }
                    else
                    {
                       
                        UserDialogs.Instance.HideLoading();
                        if (fResponse.Error.Message == "" || string.IsNullOrEmpty(fResponse.Error.Message))
                        {
                            await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                        }
                        else
                        {
                            await AlertService.ShowErrorAlert(fResponse.Error.Message);
                        }
                    }
                    }
                        


                }
                else
                {
                    if (fResponse.Error.Message == "" || string.IsNullOrEmpty(fResponse.Error.Message))
                    {
                        await AlertService.ShowErrorAlert(fResponse.Error.Message);
                    }
                    else
                    {
                        await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                    }
                }
                
            }
            catch (RestClientException ex)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
             catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }

                
                }
                else
                {
                    // No service call is made; whatever this instance's Loanlist holds at this
                    // point is published as it is.
                    Loanlist1 = Loanlist;
                }

        }
        


        public LoanRecordList rcdLstdetail = new LoanRecordList();

        /// <summary>
        /// Finds the cached loan whose AccNo equals the given account exactly and returns null when
        /// none matches. It also stores the result in rcdLstdetail, and it depends on ViewLoan
        /// having set Loanlist1.
        /// </summary>
        public async Task<LoanRecordList> getloanDetails(string account)
        {
            UserDialogs.Instance.ShowLoading("");
            int count = Loanlist1.Count();
            try
            {
                rcdLstdetail = Loanlist1.Where(x => x.AccNo == account).FirstOrDefault();
            }
            catch (Exception ex)
            {
                // After this alert the method returns whatever rcdLstdetail held before, because
                // the assignment above didn't complete.
                await AlertService.ShowAsync("FinMobile", AppState.Something_Went_Wrong, "Ok");

            }
            UserDialogs.Instance.HideLoading();
            return rcdLstdetail;
        }
    }
}
