/*
 * Backs the fixed and recurring deposit options screen. Three commands push either the
 * deposit-opening page (in "FD" or "RD" mode) or the deposit view screen, and ViewFD loads the
 * customer's deposits from the server. OnClickViewFd sets the static DontCallAPIFlag to "1" before
 * navigating, and ViewFD calls the API only while that flag is "1". Loaded records are copied into
 * FDLIst and published through the static FDLIst1, which getfdDetails later searches by account
 * number, so ViewFD has to run before getfdDetails. Failed responses and exceptions are reported
 * through error popups or alerts.
 */
using ElveTro.Models;
using OblaVo.Views.OtherServices.FD;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Acr.UserDialogs;
using Rg.Plugins.Popup.Services;
using System.Linq;
using PrineRo.Popup;
using OblaVo.Globals;
using PrineRo.FHttpClient.AppState;
using System;

namespace OblaVo.ViewModels
{
    class FDRDOptionsViewModel: BaseViewModel
    {
        #region Initialization
        public ElveTro.Models.FResponse fresponse;
        public ElveTro.Models.CbsFDViewDto FdViewresponse;
        /// <summary>
        /// Static, so a value set by a command on one instance is seen by whichever instance later
        /// runs ViewFD; "1" means fetch from the server.
        /// </summary>
        public static string DontCallAPIFlag;
        public List<RecordList> FixedDepositList = new List<RecordList>();
        /// <summary>
        /// Filled by ViewFD with one copy per server record, and cleared at the start of each fetch
        /// so that repeated calls do not duplicate entries.
        /// </summary>
        public ObservableCollection<RecordList> FDLIst = new ObservableCollection<RecordList>();
        public ObservableCollection<RecordList> FDLIstClosed = new ObservableCollection<RecordList>();
        public CbsFDViewDto FDDetails = new CbsFDViewDto();
        /// <summary>
        /// Holds the last result of getfdDetails, which is null when the last lookup found no
        /// matching account.
        /// </summary>
        public RecordList rcdLstdetail = new RecordList();
        #endregion
        #region Initiatlizing_Lists
        public ObservableCollection<RecordList> FDList
        {
            get
            {
                // Builds a fresh collection from FixedDepositList on every read, so items added to
                // the returned collection are not stored back.
                return new ObservableCollection<RecordList>(FixedDepositList);
            }
        }
        /// <summary>
        /// After ViewFD runs, this is a static reference to the same collection object as FDLIst,
        /// letting other instances and getfdDetails reach the loaded deposits.
        /// </summary>
        public static ObservableCollection<RecordList> FDLIst1 { get; set; }
        #endregion

        #region Commands
        public Command OpenFdCommand { get; }
        public Command ViewFdCommand { get; }
        public Command OpenRdCommand { get; }

        #endregion

        #region Constructor

        public FDRDOptionsViewModel()
        {
            OpenFdCommand = new Command(OnClickOpenFd);
            OpenRdCommand = new Command(OnClickOpenRd);
            ViewFdCommand = new Command(OnClickViewFd);
        }

        #endregion

        private async void OnClickOpenRd(object obj)
        {
            // Opening an RD records the current time as the last activity without first running
            // the session timeout check that the other two commands do.
            AppState.setOlderDate = System.DateTime.Now;
            await NavigationService.PushAsync(new PrineRo.Views.OtherServices.FD.OpenFD("RD"));
        }

        private async void OnClickViewFd(object obj)
        {
            // The timeout check is given the previous activity time, so it must run before the
            // next line refreshes the timestamp.
            PrineRo.Helpers.TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = System.DateTime.Now;
            // Marks that the view screen should load fresh data when ViewFD runs.
            DontCallAPIFlag = "1";
            await NavigationService.PushAsync(new FDViewScreen());
        }

        private async void OnClickOpenFd(object obj)
        {
            PrineRo.Helpers.TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = System.DateTime.Now;
            await NavigationService.PushAsync(new PrineRo.Views.OtherServices.FD.OpenFD("FD"));
        }

        #region Method
        /// <summary>
        /// Formats a numeric string as Indian rupee currency. It parses with the invariant culture
        /// (dot as decimal separator) and prints with the hi-IN currency format, so "1234567.5"
        /// becomes "₹12,34,567.50" with Indian digit grouping. Text that fails to parse, such as
        /// "abc", comes back as "₹abc".
        /// </summary>
        private string method(string fare)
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


        #endregion
        #region APICall
        /// <summary>
        /// Loads the customer's deposits when DontCallAPIFlag is "1"; otherwise it only republishes
        /// the current FDLIst through FDLIst1, with no network call.
        /// </summary>
        public async void ViewFD()
        {

            if (DontCallAPIFlag == "1")
            {

                // Cleared before the request, so on any failure the list is left empty.
                FDLIst.Clear();
                try
                {
                    FSwitchFdViewRequest request = new FSwitchFdViewRequest
                    {
                        Key = "FdView",
                        CustNo = AppState.Current.LoginResponse.CustomerNumber
                    };

                    PrineRo.FHttpClient.RestClient restclient = new PrineRo.FHttpClient.RestClient();
                    fresponse = null;
                    UserDialogs.Instance.ShowLoading();
                    // The request carries the "FdView" key and the logged-in customer's number;
                    // the body of a successful response is JSON for CbsFDViewDto.
                    fresponse = await restclient.Invoke<FSwitchFdViewRequest, FResponse>(request, HeaderGlobal.Headers);


                    if (fresponse != null)
                    {
                        if (fresponse.Error != null)
                        {
                            // An empty message is replaced with the generic AppState text before
                            // the code is checked, so a non-zero code shows that text in the popup
                            // below.
                            fresponse.Error.Message = fresponse.Error.Message == "" || string.IsNullOrEmpty(fresponse.Error.Message) ? AppState.Something_Went_Wrong : fresponse.Error.Message;
                            // Code 0 marks success; any other code is shown as an error popup.
                            if (fresponse.Error.Code == 0)
                            {
                                FdViewresponse = Newtonsoft.Json.JsonConvert.DeserializeObject<CbsFDViewDto>(fresponse.Body);
                                FDDetails = FdViewresponse;
                                if (FDDetails != null)
                                {
                                    // An empty record list shows the "FD not found" alert and
                                    // leaves FDLIst empty, but FDLIst1 is still assigned below.
                                    if (FDDetails.RecordLists.Count == 0)
                                    {
                                        await AlertService.ShowAsync("FinMobile", "FD not found", "Ok");
                                    }
                                    else
                                    {
                                        foreach (RecordList item in FDDetails.RecordLists)
                                        {
                                            // Copies each record field by field into a new
                                            // RecordList and adds principleIntAmt, which is the
                                            // outstanding balance formatted as rupee currency
                                            // through method.
                                            FDLIst.Add(new RecordList { BrchCd = item.BrchCd, BranchName=item.BranchName, AccNo=item.AccNo, TDSAmount=item.TDSAmount, LongName=item.LongName, AccountProduct=item.AccountProduct, PricplAmt=item.PricplAmt, principleIntAmt = item.OutStandingBal.ToString() == null ? "₹ 0.00" : method(item.OutStandingBal.ToString()), RateOfInterest = item.RateOfInterest, MaturityValue = item.MaturityValue, MaturityDate =  item.MaturityDate, SationLimit = item.SationLimit, DisburseAmount = item.DisburseAmount, EMIAmount = item.EMIAmount, OutStandingBal = item.OutStandingBal, accountType = item.accountType, ROI = item.ROI, MaturityValueAmount = item.MaturityValueAmount, Nominee = item.Nominee, RepayAccountNo = item.RepayAccountNo, ReceiptStatus = item.ReceiptStatus, AutoRenewal = item.AutoRenewal, OpenDate = item.OpenDate, DepositPeriodDays = item.DepositPeriodDays, DepositPeriodMonths = item.DepositPeriodMonths,interestProvisionAmt=item.interestProvisionAmt,interestPaidAmt=item.interestPaidAmt,DepositAmount=item.DepositAmount,overDueAmount=item.overDueAmount });
                                        }


                                    }
                                    // FDLIst1 now points to the same collection as FDLIst rather
                                    // than a copy, so later changes to FDLIst are visible through
                                    // it.
                                    FDLIst1 = FDLIst;

                                    UserDialogs.Instance.HideLoading();
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                if (fresponse.Error.Message == "" || string.IsNullOrEmpty(fresponse.Error.Message))
                                {
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup("Your request could not be served", 1));
                                }
                                else
                                {
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(fresponse.Error.Message, 1));
                                }
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            if (fresponse.Error.Message == "" || string.IsNullOrEmpty(fresponse.Error.Message))
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup("Your request could not be served", 1));
                            }
                            else
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fresponse.Error.Message, 1));
                            }
                        }
                    }
                    else
                    {
                        if (fresponse.Error.Message == "" || string.IsNullOrEmpty(fresponse.Error.Message))
                        {
                            await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                        }
                        else
                        {
                            await AlertService.ShowErrorAlert(fresponse.Error.Message);
                        }
                    }
                }
                catch (PrineRo.FHttpClient.RestClientException restException)
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                }
                catch (Exception ex)
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                }
            }
            else
            {
                // Without the flag, no request is made and FDLIst1 just points to this instance's
                // FDLIst, which is empty on a new instance.
                FDLIst1 = FDLIst;
            }
        }
        #endregion
        /// <summary>
        /// Looks up the deposit with the given account number in FDLIst1 and returns the first
        /// match, or null if none matches; the result is also kept in rcdLstdetail. If the lookup
        /// throws, an alert is shown and the previously stored rcdLstdetail is returned.
        /// </summary>
        public async System.Threading.Tasks.Task<RecordList> getfdDetails(string account)
        {
            UserDialogs.Instance.ShowLoading();
            int detailLIst = FDLIst1.Count();
            try
            {
                rcdLstdetail = FDLIst1.Where(x => x.AccNo == account).FirstOrDefault();
            }
            catch (System.Exception ex)
            { await AlertService.ShowAsync("FinMobile", AppState.Something_Went_Wrong, "Ok"); }
            UserDialogs.Instance.HideLoading();
            return rcdLstdetail;
        }
    }
}
