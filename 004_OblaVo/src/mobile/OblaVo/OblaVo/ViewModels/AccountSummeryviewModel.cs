/*
 * Loads the customer's accounts from the core banking service and sorts them into static lists by
 * account type code, so other code can read the lists without holding this instance.
 * GetAllAccountDetails clears the lists and sends the login's mobile and customer numbers. On
 * success it adds each returned account to the list for its type. Success needs both the
 * response's Error code and the body's resultCode to be 0; failures show a popup with a message.
 * The method returns an empty string on every path that finishes, so its result says nothing about
 * success.
 */
using ElveTro.Models;
using OblaVo.Globals;
using OblaVo.Popup;
using PrineRo.Popup;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Xamarin.Essentials;

namespace OblaVo.ViewModels
{
    public class AccountSummeryviewModel : BaseViewModel
    {
        /// <summary>
        /// Static fields: every instance and caller shares the same lists, and each load replaces
        /// their contents for all of them. This one holds SBA accounts.
        /// </summary>
        public static List<AccountList> account_list = new List<AccountList>();
        public static List<string> StandingInstAccountList = new List<string>();
        public static List<AccountList> Currentaccount_list = new List<AccountList>();
        public static List<AccountList> CashCreditaccount_list = new List<AccountList>();
        public static List<AccountList> OverDraftaccount_list = new List<AccountList>();
        public static List<AccountList> TDaccount_list = new List<AccountList>();
        public static List<AccountList> _accountlistdata = new List<AccountList>();
        public static List<AccountList> LoanAccList = new List<AccountList>();
        public static List<string> TDList = new List<string>();



        public async Task<string> GetAllAccountDetails()
        {
            try
            {
                // Clearing before the request means a failed call leaves these lists empty rather
                // than holding the previous results.
                account_list.Clear();
                LoanAccList.Clear();
                TDList.Clear();
                TDaccount_list.Clear();
                Currentaccount_list.Clear();
                OverDraftaccount_list.Clear();
                CashCreditaccount_list.Clear();
                Acr.UserDialogs.UserDialogs.Instance.ShowLoading();
                PrineRo.FHttpClient.RestClient restClient = new PrineRo.FHttpClient.RestClient();
                CbsGetAccountNoOnMobileRequest cbsGetAccountNoOnMobileRequest = new CbsGetAccountNoOnMobileRequest
                {
                    MobileNo = AppState.Current.LoginResponse.MobileNo,
                    CustNo = AppState.Current.LoginResponse.CustomerNumber
                };
                FResponse fResponse = null;
                fResponse = await restClient.Invoke<CbsGetAccountNoOnMobileRequest, FResponse>(cbsGetAccountNoOnMobileRequest, HeaderGlobal.Headers, "N");
                if (fResponse != null)
                {
                    if (fResponse.Error != null)
                    {
                        if (fResponse.Error.Code == 0)
                        {
                            CbsGetAccountNoOnMobileResponse cbsGetAccountNoOnMobileResponse = JsonConvert.DeserializeObject<CbsGetAccountNoOnMobileResponse>(fResponse.Body);
                            // A transport-level success can still carry a business failure in
                            // ResponseStatus, so both levels must report 0.
                            if (cbsGetAccountNoOnMobileResponse.ResponseStatus.resultCode == 0)
                            {
                                // A null account list with resultCode 0 counts as a failure and
                                // shows the status message.
                                if (cbsGetAccountNoOnMobileResponse.accountList != null)
                                {
                                    // Each account is routed by its AccountType code: SBA, CCA,
                                    // CAA, ODA, TDA and LAA each have a list, and any other code
                                    // is dropped. For example, an account typed ODA lands only in
                                    // OverDraftaccount_list. Codes are compared exactly, so a code
                                    // differing in case or spacing is also dropped.
                                    foreach (var x in cbsGetAccountNoOnMobileResponse.accountList)
                                    {

                                        if (x.AccountType == "SBA")
                                        {
                                            // Duplicates are skipped only as far as AccountList's
                                            // Equals recognises them; separately deserialized
                                            // objects count as equal only if that type defines
                                            // value equality.
                                            if (!account_list.Contains(x))
                                            {
                                                account_list.Add(x);
                                            }
                                        }
                                        else if (x.AccountType == "CCA")
                                        {
                                            if (!CashCreditaccount_list.Contains(x))
                                            {
                                                CashCreditaccount_list.Add(x);
                                            }
                                        }
                                        else if (x.AccountType == "CAA")
                                        {
                                            if (!Currentaccount_list.Contains(x))
                                            {
                                                Currentaccount_list.Add(x);
                                            }
                                        }
                                        else if (x.AccountType == "ODA")
                                        {
                                            if (!OverDraftaccount_list.Contains(x))
                                            {
                                                OverDraftaccount_list.Add(x);
                                            }
                                        }
                                        else if (x.AccountType == "TDA")
                                        {
                                            if (!TDaccount_list.Contains(x))
                                            {
                                                TDaccount_list.Add(x);
                                            }
                                        }
                                        else if (x.AccountType == "LAA")
                                        {
                                            if (!LoanAccList.Contains(x))
                                            {
                                                LoanAccList.Add(x);
                                            }
                                                
                                        }
                                    }
                                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                                }
                                else
                                {
                                    await PopupNavigation.Instance.PushAsync(new InfoPopup(cbsGetAccountNoOnMobileResponse.ResponseStatus.Message,0), true);
                                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                                }
                            }
                            else
                            {
                                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new InfoPopup(cbsGetAccountNoOnMobileResponse.ResponseStatus.Message, 0), true);
                            }
                        }
                        else
                        {
                            Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                        }
                    }
                    else
                    {
                        Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                    }
                }
                else
                {
                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a body that fails to deserialize, ends in the generic
                // error popup; the lists keep whatever was added before the failure.
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);

            }
            return "";
        }
    }
}
