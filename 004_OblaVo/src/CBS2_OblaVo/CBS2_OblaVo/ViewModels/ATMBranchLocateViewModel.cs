/*
 * Two navigation commands that open the ATM locator page and the branch locator page. Each handler
 * first passes the stored last-activity timestamp to TSession.sessionTimeOut, then sets that
 * timestamp to now, then pushes its page through NavigationService.
 */
using System;
using Acr.UserDialogs;
using Xamarin.Forms;
using static PrineRo.Helpers.TSession;
using static PrineRo.FHttpClient.AppState.AppState;
using OblaVo.Views.OtherServices;
using OblaVo.Views.OtherServices.LocateUs;
using OblaVo.Views.OtherInfo;
using PrineRo.Helpers;
using FHttpClient = PrineRo.FHttpClient;

namespace OblaVo.ViewModels
{
    internal class ATMBranchLoacteViewModel : BaseViewModel
    {
        #region Command Clicks
        public Command ATMLocateCommand { get; }
        public Command BranchLocateCommand { get; }
        #endregion

        #region Constructor
        public ATMBranchLoacteViewModel()
        {
            ATMLocateCommand = new Command(OnClickATMLocate);
            BranchLocateCommand = new Command(OnClickBranchLoacte);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// The timeout check must read setOlderDate before it is overwritten. Swapping these two
        /// lines would always hand the check the current time.
        /// </summary>
        private async void OnClickATMLocate(object obj)
        {
            TSession.sessionTimeOut(FHttpClient.AppState.AppState.setOlderDate);
            FHttpClient.AppState.AppState.setOlderDate = DateTime.Now;
            await NavigationService.PushAsync(new ATMLoacteScreen());
        }
        
        private async void OnClickBranchLoacte(object obj)
        {
            TSession.sessionTimeOut(FHttpClient.AppState.AppState.setOlderDate);
            FHttpClient.AppState.AppState.setOlderDate = DateTime.Now;
            await NavigationService.PushAsync(new BranchLocateScreen());
        }      
        #endregion
    }
}
