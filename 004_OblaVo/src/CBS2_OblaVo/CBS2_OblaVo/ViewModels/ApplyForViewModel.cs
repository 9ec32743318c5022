/*
 * Drives the debit card request screen: it lists the logged-in customer's accounts, fetches
 * addresses when an account is picked, validates the form and submits the request. The constructor
 * reads the login response from AppState and fills the account list from it. Picking an account
 * sends an INSERT request, and its reply is joined into pipe-separated customer and branch address
 * strings kept in static fields of ApplyForDebitCardScreen. Submitting sends a GET request that
 * carries those strings back with the chosen account and reason. Two other commands only run the
 * session check, and one of them then opens the loan screen.
 */
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using PrineRo.Popup;
using static PrineRo.Helpers.TSession;
using static PrineRo.FHttpClient.AppState.AppState;
using static PrineRo.FHttpClient.RestClient;
using static ElveTro.Models.FSwitchDebitCardReqRequest;
using System.Net.Http;
using ElveTro.Models;
using Acr.UserDialogs;
using Newtonsoft.Json;
using ImageCircle.Forms.Plugin.Abstractions;
using OblaVo.Views.OtherInfo;
using OblaVo.Globals;
using Plugin.Settings;
using static OblaVo.Views.OtherInfo.ApplyForDebitCardScreen;
using PrineRo.FHttpClient;
using PrineRo.Helpers;
using FHttpClient = PrineRo.FHttpClient;

namespace OblaVo.ViewModels
{
    class ApplyForViewModel : BaseViewModel
    {
        #region Private Variables 
        /// <summary>
        /// Holds the latest reply from either request; each handler overwrites it before reading
        /// it.
        /// </summary>
        FResponse fresponse;
        ResponseStatus debitresponse;
        /// <summary>
        /// A static terms-accepted flag that is set outside this class. OnApplyDebitCard refuses to
        /// submit while it is false, and because it is static it keeps its value across new
        /// instances of this view model.
        /// </summary>
        public static bool termcheque = false;
        public FSwitchLoginValidationsResponse loginresponse;
        List<string> accountList_Data = new List<string>();
        string _errortext = "";
        string _ReasonErrorText = "";
        #endregion

        #region Command Clicks
        public Command ApplyForDebitCardCommand { get; set; }
        public Command OnAccountChange { get; }
        public Command ApplyLoanCommand { get; set; }
        public Command OnClickApplyDebit { get; set; }
        #endregion

        #region Public Properties

        /// <summary>
        /// Returns a fresh copy of accountList_Data on every read, so later edits to the list reach
        /// the view only when this property is read again.
        /// </summary>
        public ObservableCollection<string> AccountsourceList_Data
        {
            get
            {
                return new ObservableCollection<string>(accountList_Data);
            }
        }
        private bool _accounterror;
        public bool Accounterror
        {
            get
            {
                return _accounterror;
            }
            set
            {
                SetProperty(ref _accounterror, value);
            }
        }
        public string AccountErrorText
        {
            get
            {
                return _errortext;
            }
            set
            {
                SetProperty(ref _errortext, value);
            }
        }
        private string _accountnumberpicker;
        public string SelectedAccountNumber
        {
            get
            {
                return _accountnumberpicker;
            }
            set
            {
                SetProperty(ref _accountnumberpicker, value);
            }
        }      
        private bool _Reasonerror;
        public bool Reasonerror
        {
            get
            {
                return _Reasonerror;
            }
            set
            {
                SetProperty(ref _Reasonerror, value);
            }
        }
        public string ReasonErrorText
        {
            get
            {
                return _ReasonErrorText;
            }
            set
            {
                SetProperty(ref _ReasonErrorText, value);
            }
        }
        private string _Reason;
        public string Reason
        {
            get
            {
                return _Reason;
            }
            set
            {
                SetProperty(ref _Reason, value);
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// loginresponse must be assigned before BindAccountNumber runs, because that method
        /// iterates its account list. BindAccountNumber awaits nothing on its normal path, so the
        /// list is already filled when the constructor returns.
        /// </summary>
        public ApplyForViewModel()
        {
            ApplyForDebitCardCommand = new Command(onApplyForDebitCardClickedCommand);
            ApplyLoanCommand = new Command(onApplyLoanClickedCommand);
            OnAccountChange = new Command(OnSelectChangeAccount);
            OnClickApplyDebit = new Command(OnApplyDebitCard);
            loginresponse = FHttpClient.AppState.AppState.Current.LoginResponse;
            BindAccountNumber();

        }
        #endregion        

        #region Private Methods
        /// <summary>
        /// Handles a change of the selected account; obj is the account number. On error code 0 the
        /// reply body is read as CbsChequeBookReqResponse and flattened into the two address
        /// strings that OnApplyDebitCard later sends. A non-zero code shows an alert, and a missing
        /// error object or missing reply shows an ErrorPopup.
        /// </summary>
        private async void OnSelectChangeAccount(object obj)
        {
            var accountnumber = obj.ToString();
            if (accountnumber != null)
            {
                UserDialogs.Instance.ShowLoading();

                FSwitchDebitCardReqRequest fstatustran = new FSwitchDebitCardReqRequest()
                {
                    AccountNumber = accountnumber,
                    ReqType = "INSERT"
                };
                try
                {
                    FHttpClient.RestClient restclient = new FHttpClient.RestClient();
                    fresponse = null;
                    UserDialogs.Instance.ShowLoading();   
                    FResponse Response = await restclient.Invoke<FSwitchDebitCardReqRequest, FResponse>(fstatustran, OblaVo.Globals.HeaderGlobal.Headers, "N");
                    fresponse = Response;
                    if (fresponse != null)
                    {
                        if (fresponse.Error != null)
                        {
                            if (fresponse.Error.Code == 0)
                            {
                                UserDialogs.Instance.HideLoading();
                                CbsChequeBookReqResponse list = JsonConvert.DeserializeObject<CbsChequeBookReqResponse>(fresponse.Body);                               
                                // Fields are joined in a fixed order with '|', and empty parts are
                                // kept so each value keeps its position. For example, Add1 "a1",
                                // Add2 "a2", Add3 "", City "c", State "s", PinCode "p" and Country
                                // "n" give "a1|a2||c|s|p|n".
                                ApplyForDebitCardScreen.CustomerAddress1 = list.Add1+ "|"+ list.Add2 + "|" + list.Add3 + "|" + list.City + "|" + list.State + "|" + list.PinCode + "|" + list.Country;
                                // Same layout as the customer string, except that the last part is
                                // always the literal India instead of a country field from the
                                // reply.
                                ApplyForDebitCardScreen.BranchAddress = list.BranchAddress1 + "|" + list.BranchAddress2 + "|" + list.BranchAddress3 + "|" + list.BranchCity + "|" + list.BranchState + "|" + list.BranchPincode + "|India";
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                // Only an exactly empty message is replaced with the generic text;
                                // any other message is shown as the server sent it.
                                if(fresponse.Error.Message=="")
                                {
                                    await AlertService.ShowErrorAlert(FHttpClient.AppState.AppState.Something_Went_Wrong);
                                }
                                else
                                {
                                    await AlertService.ShowErrorAlert(fresponse.Error.Message);
                                }                                
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            if(fresponse.Error.Message=="")
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
                            }
                            else
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fresponse.Error.Message, 1), true);
                            }
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        if(fresponse.Error.Message=="")
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fresponse.Error.Message, 1), true);
                        }
                    }
                }
                catch (RestClientException ex)
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
                }
                catch (Exception ex)
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
                }
            }
        }

        /// <summary>
        /// Rebuilds accountList_Data with the 15-digit account id of each entry in the login
        /// response, in the order given. Any exception, such as from a missing account list, is
        /// caught and shown as the generic error alert instead of escaping the constructor.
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
            catch (RestClientException ex)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(FHttpClient.AppState.AppState.Something_Went_Wrong);
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(FHttpClient.AppState.AppState.Something_Went_Wrong);
            }
        }
        /// <summary>
        /// Validates in a fixed order (account, then reason, then accepted terms) and reports only
        /// the first problem found. The request is sent only when all three checks pass.
        /// </summary>
        private async void OnApplyDebitCard(object obj)
        {
            if(string.IsNullOrEmpty(SelectedAccountNumber))
            {
                // Setting false before true makes the flag really change even when an earlier
                // attempt already left it true, so the view is told about the error again.
                Accounterror = false;
                Accounterror = true;
                AccountErrorText = "Please select the Account Number";
            }
            else if (string.IsNullOrEmpty(Reason))
            {
                Reasonerror = false;
                Reasonerror = true;
                ReasonErrorText = "Please select the Reason";
            }
            else
            {
                if (termcheque)
                {
                    FSwitchDebitCardReqRequest fstatustran;
                    try
                    {
                        // CustomerAddress1 and BranchAddress come from ApplyForDebitCardScreen
                        // through the static import. OnSelectChangeAccount sets them only when an
                        // address lookup returns code 0.
                        fstatustran = new FSwitchDebitCardReqRequest()
                        {
                            AccountNumber = SelectedAccountNumber,
                            Remarks = Reason,
                            ReqType = "GET",
                            CustAddress = CustomerAddress1,
                            BranchAddress = BranchAddress
                        };
                        FHttpClient.RestClient restclient = new FHttpClient.RestClient();
                        UserDialogs.Instance.ShowLoading();
                        FResponse Response = await restclient.Invoke<FSwitchDebitCardReqRequest, FResponse>(fstatustran, OblaVo.Globals.HeaderGlobal.Headers, "N");
                        fresponse = Response;
                        // A null reply shows the popup here. The check that follows then skips all
                        // other handling, so no second message appears.
                        if (fresponse == null)
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
                        }
                        if (fresponse != null)
                        {
                            if (fresponse.Error != null)
                            {
                                // Replaces a null or empty message with the generic text before
                                // the alert is chosen, so both the success alert and the error
                                // alert always have text to show.
                                fresponse.Error.Message = fresponse.Error.Message == "" || string.IsNullOrEmpty(fresponse.Error.Message) ? FHttpClient.AppState.AppState.Something_Went_Wrong: fresponse.Error.Message;
                                if (fresponse.Error.Code == 0)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await AlertService.ShowSuccessAlert(fresponse.Error.Message);
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await AlertService.ShowErrorAlert(fresponse.Error.Message);
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
                            }
                        }                       
                    }
                    catch (RestClientException ex)
                    {
                        UserDialogs.Instance.HideLoading();
                        ex.ToString();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
                    }
                    catch (Exception ex)
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
                        ex.ToString();
                    }
                }
                else
                {                    
                    // Reached only when account and reason are both filled but the terms flag is
                    // still false.
                    await AlertService.ShowDisplayAlert("Please accept terms and condition", "", "Ok", " ");
                }
            }
            
        }

        /// <summary>
        /// Runs the session timeout check with the old timestamp, refreshes the timestamp, then
        /// opens the loan screen.
        /// </summary>
        private async void onApplyLoanClickedCommand(object obj)
        {
            TSession.sessionTimeOut(FHttpClient.AppState.AppState.setOlderDate);
            FHttpClient.AppState.AppState.setOlderDate = DateTime.Now;
          await  NavigationService.PushAsync(new ApplyForLoanScreen());
        }
        /// <summary>
        /// Performs the same session check and timestamp refresh as the loan command, but pushes no
        /// page.
        /// </summary>
        private async void onApplyForDebitCardClickedCommand(object obj)
        {
            TSession.sessionTimeOut(FHttpClient.AppState.AppState.setOlderDate);
            FHttpClient.AppState.AppState.setOlderDate = DateTime.Now;
        }
        #endregion        
    }
}
