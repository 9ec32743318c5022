/*
 * Lists the logged-in user's accounts by their 15-digit ids and shows the MMID of the one picked.
 * The constructor reads the login response from AppState and fills the list once. The command
 * passes the previous activity time to TSession.sessionTimeOut, records the current time, then
 * opens a popup for the matching account.
 */
using Acr.UserDialogs;
using ElveTro.Models;
using PrineRo;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using PrineRo.Popup;
using PrineRo.ViewModels;
using OblaVo.Globals;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using FResonseCode = ElveTro.Models.ResponseStatus;
using Xamarin.CommunityToolkit.Extensions;

namespace OblaVo.ViewModels
{
    class ShowMMIDViewModel : BaseViewModel
    {
        public FSwitchLoginValidationsResponse loginresponse;
        private string _accountnumberpicker;
        public string SelectedAccountNumber
        {
            get { return _accountnumberpicker; }
            set { SetProperty(ref _accountnumberpicker, value); }
        }

        /// <summary>
        /// Each read builds a new collection from accountList_Data. Edits made through it never
        /// reach the list, and a reader sees only the data present at that moment.
        /// </summary>
        public ObservableCollection<string> AccountsourceList_Data
        {
            get { return new ObservableCollection<string>(accountList_Data); }
        }
        private List<string> accountList_Data = new List<string>();

        public Command OnClickShowMMID { get; }

        public ShowMMIDViewModel()
        {
            loginresponse = AppState.Current.LoginResponse;
            BindAccountNumber();
            OnClickShowMMID = new Command(ShowMMIDOnClick);
        }
        /// <summary>
        /// Rebuilds the list from scratch. If loginresponse or its account list is null, the
        /// exception is caught and a generic alert is shown.
        /// </summary>
        public async void BindAccountNumber()
        {
            try
            {
                accountList_Data = new List<string>();
                foreach (var item in loginresponse.AccountDetailslst)
                {
                    accountList_Data.Add(item.PrdAcctId15Digit);
                }
            }
            catch (RestClientException)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
            catch (Exception)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
        }

        private async void ShowMMIDOnClick(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            try
            {
                foreach (var item in loginresponse.AccountDetailslst)
                {
                    // Every entry whose id equals the selection opens a popup, so duplicate ids
                    // open several one after another. A selection not in the list opens nothing.
                    if (item.PrdAcctId15Digit == SelectedAccountNumber)
                    {
                        await AlertService.ShowPopup(new ShowMmidPopup(item.Mmid));
                    }
                }

            }
            catch (Exception e)
            {

            }

        }



    }
}
