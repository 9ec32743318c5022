/*
 * Fills a bindable list of accounts from the account details already held in the login response,
 * with no network call. The constructor copies each entry field by field into a local AccountData
 * model, so a view bound to AccountList_Data has the accounts as soon as the view model exists.
 */
using Acr.UserDialogs;
using ElveTro.Models;
using OblaVo.Popup;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace OblaVo.ViewModels
{
    class AccountListViewModel : BaseViewModel
    {
        #region Object

        /// <summary>
        /// Created in the constructor before loading, so a binding finds a collection from the
        /// start.
        /// </summary>
        public ObservableCollection<AccountData> AccountList_Data { get; set; }

        #endregion

        #region Constructor
        public AccountListViewModel()
        {
            AccountList_Data = new ObservableCollection<AccountData>();
            GetAccountList();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Despite async void, the copy runs synchronously because nothing is awaited outside the
        /// catch blocks; it only appends, so calling it again would add every account a second
        /// time.
        /// </summary>
        public async void GetAccountList()
        {
            try
            {
                // An empty list adds nothing; a null list or login response throws, and the
                // general catch shows that exception's message.
                if (AppState.Current.LoginResponse.AccountDetailslst.Count > 0)
                {
                    foreach (var response in AppState.Current.LoginResponse.AccountDetailslst)
                    {

                        // AcctType is copied into Accounttype; every other field keeps its name.
                        AccountList_Data.Add(new AccountData
                        {
                            PrimaryFlag = response.PrimaryFlag,
                            PrdAcctId15Digit = response.PrdAcctId15Digit,
                            PrdAcctId32Digit = response.PrdAcctId32Digit,
                            PrdAcctIdShort = response.PrdAcctIdShort,
                            Masked15DigAccNo = response.Masked15DigAccNo,
                            BranchCode = response.BranchCode,
                            Mmid = response.Mmid,
                            IFSC = response.IFSC,
                            Accounttype = response.AcctType,
                            AcctCode = response.AcctCode
                        });

                    }
                }
            }
            catch (RestClientException rce)
            {
                UserDialogs.Instance.HideLoading();
                // Status 400, 401 and any other status show the server's message; only 500 is
                // replaced by the generic text.
                if (rce.StatusCode == 400)
                {
                    await AlertService.ShowErrorAlert(rce.ServerMessage);
                }
                else if (rce.StatusCode == 401)
                {
                    await AlertService.ShowErrorAlert(rce.ServerMessage);
                }
                else if (rce.StatusCode == 500)
                {
                    await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                }
                else
                {
                    await AlertService.ShowErrorAlert(rce.ServerMessage);
                }
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(ex.Message);
            }
        }
        #endregion
    }

    #region Model
    /// <summary>
    /// Plain holder whose properties mirror one login account entry for binding.
    /// </summary>
    public class AccountData
    {
        public string PrimaryFlag { get; set; }
        public int BranchCode { get; set; }
        public string PrdAcctId15Digit { get; set; }
        public string IFSC { get; set; }
        public string Accounttype { get; set; }
        public string PrdAcctIdShort { get; set; }
        public string PrdAcctId32Digit { get; set; }
        public string Mmid { get; set; }
        public string AcctCode { get; set; }
        public string Masked15DigAccNo { get; set; }
    }
    #endregion
}
