/*
 * Backs the loan application screen: it loads the branch list, narrows it by state and city for
 * three cascading pickers, validates the choices and sends a loan enquiry. MainFunc("BRANCH")
 * fetches every branch, keeps the full list in blistt and derives the sorted distinct states.
 * StateChanged and CityChanged then refilter blistt into the city and branch lists and raise
 * change notifications for them. ProceedCommandClicked refreshes the session timestamp and checks
 * the pickers and the terms flag. It then packs the choices, the loan type, the customer name and
 * the mobile number into one pipe-separated key.
 */
using System;
using Xamarin.Forms;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using static PrineRo.FHttpClient.RestClient;
using static ElveTro.Models.FSwitchLoanEnquiryRequest;
using System.Net.Http;
using static PrineRo.Helpers.TSession;
using static PrineRo.FHttpClient.AppState.AppState;
using ElveTro.Models;
using System.Threading.Tasks;
using Acr.UserDialogs;
using OblaVo.Views.OtherInfo;
using OblaVo.Globals;
using Xamarin.Essentials;
using Rg.Plugins.Popup.Services;
using PrineRo.Popup;
using PrineRo.FHttpClient;
using PrineRo.Helpers;
using FHttpClient = PrineRo.FHttpClient;

namespace OblaVo.ViewModels
{
    class ApplyForLoanViewModel : BaseViewModel
    {
        #region Private Variables     
        /// <summary>
        /// The latest raw reply from either the branch request or the enquiry request; each call
        /// overwrites it.
        /// </summary>
        FResponse fresponse;
        List<Branch> response;
        
        /// <summary>
        /// Full branch list from the latest MainFunc call. The state, city and branch pickers are
        /// all derived from it, and it stays empty until MainFunc has run.
        /// </summary>
        public List<ElveTro.Models.Branch> blistt = new List<ElveTro.Models.Branch>();
        List<string> stateList_Data = new List<string>();
        List<string> cityList_Data = new List<string>();
        List<string> branchList_Data = new List<string>();
        LoanEnquiryResponse loanenqresponse;
        #endregion

        #region Command Clicks
        public Command ProceedCommand { get; set; }
        #endregion

        #region Public Properties
        /// <summary>
        /// Returns a new copy on each read. MainFunc raises no change notification for it, so the
        /// view gets the states only by reading this property after MainFunc completes.
        /// </summary>
        public ObservableCollection<string> StateList_Data
        {
            get
            {
                return new ObservableCollection<string>(stateList_Data);
            }
        }

        private string _statepicker;
        public string SelectState
        {
            get
            {
                return _statepicker;
            }
            set
            {
                SetProperty(ref _statepicker, value);
            }
        }
        private string _citypicker;
        public string SelectCity
        {
            get
            {
                return _citypicker;
            }
            set
            {
                SetProperty(ref _citypicker, value);
            }
        }
        private string _branchpicker;
        public string SelectBranch
        {
            get
            {
                return _branchpicker;
            }
            set
            {
                SetProperty(ref _branchpicker, value);
            }
        }      
        private bool _tandc;
        public bool TandC
        {
            get
            {
                return _tandc;
            }
            set
            {
                SetProperty(ref _tandc, value);
            }
        }
        private bool _cityPickererror;
        public bool CityPickerError
        {
            get
            {
                return _cityPickererror;
            }
            set
            {
                SetProperty(ref _cityPickererror, value);
            }
        }
        private bool _statePickererror;
        public bool StatePickerError
        {
            get
            {
                return _statePickererror;
            }
            set
            {
                SetProperty(ref _statePickererror, value);
            }
        }
        private bool _branchPickererror;
        public bool BranchPickerError
        {
            get
            {
                return _branchPickererror;
            }
            set
            {
                SetProperty(ref _branchPickererror, value);
            }
        }
        private string _cityPickererrortext;
        public string CityPickerErrorText
        {
            get
            {
                return _cityPickererrortext;
            }
            set
            {
                SetProperty(ref _cityPickererrortext, value);
            }
        }
        private string _statePickererrortext;
        public string StatePickerErrorText
        {
            get
            {
                return _statePickererrortext;
            }
            set
            {
                SetProperty(ref _statePickererrortext, value);
            }
        }
        private string _branchPickererrortext;
        public string BranchPickerErrorText
        {
            get
            {
                return _branchPickererrortext;
            }
            set
            {
                SetProperty(ref _branchPickererrortext, value);
            }
        }
        public ObservableCollection<string> CityList_Data
        {
            get
            {
                return new ObservableCollection<string>(cityList_Data);
            }
        }
        public ObservableCollection<string> BranchList_Data
        {
            get
            {
                return new ObservableCollection<string>(branchList_Data);
            }
        }
    #endregion

        #region Constructor
        /// <summary>
        /// Only wires the command; all three picker lists stay empty until MainFunc("BRANCH") has
        /// been awaited.
        /// </summary>
        public ApplyForLoanViewModel()
        {
            ProceedCommand = new Command(ProceedCommandClicked);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Checks run in a fixed order and stop at the first failure: state, city, branch, then the
        /// terms flag. Each empty selection sets its own error flag and text. The session check and
        /// timestamp refresh run before validation, so even a rejected tap counts as activity.
        /// </summary>
        private async void ProceedCommandClicked(object obj)
        {
            TSession.sessionTimeOut(FHttpClient.AppState.AppState.setOlderDate);
            FHttpClient.AppState.AppState.setOlderDate = DateTime.Now;
            if(string.IsNullOrEmpty(SelectState))
            {
                StatePickerError = true;
                StatePickerErrorText = "Please select state";
            }                
            else if (string.IsNullOrEmpty(SelectCity))
            {
                CityPickerError = true;
                CityPickerErrorText = "Please select city";
            }
            else if (string.IsNullOrEmpty(SelectBranch))
            {
                BranchPickerError = true;
                BranchPickerErrorText = "Please select branch";
            }
            else if (!TandC)
            {
                await AlertService.ShowDisplayAlert("Error", "Please accept terms and conditions", "Ok", " ");
            }
            else
            {
                FSwitchLoanEnquiryRequest fstatustran;
                try
                {
                    // The key's fields, in order, are loan type, customer name, mobile number, an
                    // empty field, city, state and branch. For example, loan type L, name N,
                    // mobile M, city C, state S and branch B give "L|N|M||C|S|B". City comes
                    // before state here even though the pickers are filled state first.
                    fstatustran = new FSwitchLoanEnquiryRequest()
                    {
                        Key = ApplyLoanDetailScreen.Loantype + "|" + FHttpClient.AppState.AppState.Current.LoginResponse.CustomerName + "|" + OblaVo.Globals.HeaderGlobal.Headers.MobileNo + "||" + SelectCity + "|" + SelectState + "|" + SelectBranch
                    };
                    FHttpClient.RestClient restclient = new FHttpClient.RestClient();
                    UserDialogs.Instance.ShowLoading();
                    FResponse Response = await restclient.Invoke<FSwitchLoanEnquiryRequest, FResponse>(fstatustran, OblaVo.Globals.HeaderGlobal.Headers, "N");
                    fresponse = Response;
                    if (fresponse != null)
                    {
                        if (fresponse.Error != null)
                        {
                            if (fresponse.Error.Code == 0)
                            {
                                // Success needs both error code 0 and a body that deserializes to
                                // a non-null LoanEnquiryResponse. A null result falls through to
                                // the error alert with the server message.
                                loanenqresponse = JsonConvert.DeserializeObject<LoanEnquiryResponse>(fresponse.Body);
                                if (loanenqresponse != null)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await AlertService.ShowSuccessAlert(ApplyLoanDetailScreen.Loantype + "has been accepted successFully");
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();  
                                    // An exactly empty message becomes the generic text; any other
                                    // message is shown unchanged.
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
                            // A reply without an error object is treated as a failure, the same as
                            // no reply at all.
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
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
        }

        /// <summary>
        /// Only the type "BRANCH" does any work; any other value returns at once. The result is
        /// always the empty string, so callers await it only to know it has finished. It hides the
        /// loading dialog on failure paths but never shows it, and it does not hide it on success.
        /// </summary>
        public async Task<string> MainFunc(string type)
        {
            if (type == "BRANCH")
            {
                #region Get Branch API
                try
                {
                    FHttpClient.RestClient restclient = new FHttpClient.RestClient();
                    FSwitchAllBranchLocatorRequest fstatustran = new FSwitchAllBranchLocatorRequest()
                    {
                        Key = "ALLBRANCH",
                    };
                    fresponse = await restclient.Invoke<FSwitchAllBranchLocatorRequest, FResponse>(fstatustran, OblaVo.Globals.HeaderGlobal.Headers, "N");
                    if (fresponse != null)
                    {
                        if (fresponse.Error != null)
                        {
                            if (fresponse.Error.Code == 0)
                            {
                                response = JsonConvert.DeserializeObject<List<Branch>>(fresponse.Body);
                                // blistt takes the deserialized list before the null check, so
                                // StateChanged and CityChanged filter whatever the latest reply
                                // held.
                                blistt = response;
                                if (response != null)
                                {
                                    stateList_Data = new List<string>();
                                    foreach (var stlit in response)
                                    {
                                        // Keeps one entry per state name. For example, branches in
                                        // states B, A and B yield A then B once sorted.
                                        if (!stateList_Data.Exists(x => x == stlit.State))
                                        {
                                            stateList_Data.Add(stlit.State);
                                        }
                                        // Sorting inside the loop re-sorts after every branch. The
                                        // final order matches a single sort at the end, ascending
                                        // by the default string comparer.
                                        stateList_Data.Sort();
                                    }
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();                               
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
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);                            
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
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
                    ex.ToString();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
                }
                #endregion
            }
            return "";
        }

        /// <summary>
        /// Clears and rebuilds the city list in place with each distinct city of a branch in the
        /// given state, then sorts it and notifies CityList_Data. For example, branches (S1,C2),
        /// (S1,C1), (S2,C3) and (S1,C2) with state S1 give C1, C2. The branch list and the current
        /// selections are left as they are, and any type other than BRANCH does nothing.
        /// </summary>
        public void StateChanged(string state, string type)
        {
            if (type == "BRANCH")
            {
                cityList_Data.Clear();
                foreach (var citylis in blistt)
                {
                    if (!cityList_Data.Exists(x => x == citylis.City)&&citylis.State == state)
                    {
                        cityList_Data.Add(citylis.City);
                    }
                }
                cityList_Data.Sort();
                OnPropertyChanged("CityList_Data");
            }
        }

        /// <summary>
        /// Rebuilds the branch list with the distinct names of branches in the given city, sorts it
        /// and notifies BranchList_Data. It matches on the city name alone, so branches in a
        /// same-named city of another state are included too.
        /// </summary>
        public void CityChanged(string city, string type)
        {
            if (type == "BRANCH")
            {
                branchList_Data.Clear();
                foreach (var brclist in blistt)
                {
                    if (!branchList_Data.Exists(x => x == brclist.BranchName) && brclist.City == city)
                    {
                        branchList_Data.Add(brclist.BranchName);
                    }
                }
                branchList_Data.Sort();
                OnPropertyChanged("BranchList_Data");
            }
        }
        #endregion
    }
}
