/*
 * Backs a screen that sets a new fund-transfer limit for a list of product types. When the submit
 * command runs, it first checks connectivity, then validates the entered limit and its
 * confirmation and stops at the first failure. If both pass, it writes the limit into every item
 * of the list given to the constructor, sends that list in one update request, and shows a popup
 * chosen by the response code. A static flag shared by all instances blocks a second submit while
 * a request is still running.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using ElveTro.Models;
using System.Text.RegularExpressions;
using PrineRo;
using PrineRo.FHttpClient.AppState;
using PrineRo.FHttpClient;
using Acr.UserDialogs;
using Xamarin.Essentials;
using Rg.Plugins.Popup.Services;
using Plugin.Connectivity;
using OblaVo.Helpers;

namespace OblaVo.ViewModels
{
    class FundTransferLimitViewModel : BaseViewModel
    {
        string _code, _amt;
        public bool _amounterror, _camounterror;
        string _camt;
        /// <summary>
        /// Static, so one value is shared by every instance of this view model. It is set just
        /// before the request and cleared on every response or exception path.
        /// </summary>
        public static bool isButtonClicked;

        /// <summary>
        /// Replaced by the constructor's list; submit changes these same items in place.
        /// </summary>
        public List<ProductTypeFundTrfList> transactionTypeList = new List<ProductTypeFundTrfList>();
        public FResponse fResponse;
        public Command SubmitClick { get; set; }

        public FundTransferLimitViewModel(List<ProductTypeFundTrfList> dataList)
        {
            SubmitClick = new Command(TransTypeSubmitClickedCommand);
            transactionTypeList = dataList;
            // Clears the shared flag so a new screen can submit even if an earlier instance left
            // it set.
            isButtonClicked = false;
        }

        

        public string transCode
        {
            get { return _code; }
            set
            {
                SetProperty(ref _code, value);
            }
        }

        public string newLimit
        {
            get { return _amt; }
            set
            {
                SetProperty(ref _amt, value);
            }
        }

        public string newLimitHasErrorText
        {
            get { return _amounterrortext; }
            set
            {
                SetProperty(ref _amounterrortext, value);
            }
        }

        public bool newLimitHasError
        {
            get { return _amounterror; }
            set
            {
                SetProperty(ref _amounterror, value);
            }
        }

        public string confirmNewLimit
        {
            get { return _camt; }
            set
            {
                SetProperty(ref _camt, value);
            }
        }

        public string confirmNewLimitHasErrorText
        {
            get { return _camounterrortext; }
            set
            {
                SetProperty(ref _camounterrortext, value);
            }
        }

        public bool confirmNewLimitHasError
        {
            get { return _camounterror; }
            set
            {
                SetProperty(ref _camounterror, value);
            }
        }

        public string _amounterrortext = " ", _camounterrortext = " ";

        /// <summary>
        /// Each validation failure sets only that field's error flag and text and returns without
        /// calling the server. Only a fully valid pair reaches the request block.
        /// </summary>
        private async void TransTypeSubmitClickedCommand(object obj)
        {
            FSwitchFundTrfSetLimitRequest fTRLRequest;
            RestClient restClient;
            FResponse fResponse;
           
            if (CrossConnectivity.Current.IsConnected)
            {
                if (string.IsNullOrEmpty(newLimit))
                {
                    // Setting false before true changes the value on each failed attempt, so a
                    // setter that reports only changes still reports this one.
                    newLimitHasError = false;
                    newLimitHasError = true;
                    newLimitHasErrorText = "Please enter amount";
                }
                else if (!Regex.IsMatch(newLimit.Trim(), "^[0-9]*(|\\.[0-9]{2}|\\.[0-9]{1})$")
                       || !Regex.IsMatch(newLimit.Trim(), "^[0.1-9]{0,13}$"))
                {
                    // Reached when the limit is not all digits with an optional point and one or
                    // two decimals, or when it is longer than 13 characters from the class of 0,
                    // point and 1 to 9. For example, "12.5" passes, while "12.345" and "1,000"
                    // fail.
                    newLimitHasError = false;
                    newLimitHasError = true;
                    newLimitHasErrorText = "Please enter valid amount";
                }
                else if (newLimit.ToString().StartsWith('.') || newLimit.ToString().StartsWith(','))
                {
                    // The patterns above allow an empty integer part, so ".5" gets this far and is
                    // rejected here.
                    newLimitHasError = false;
                    newLimitHasError = true;
                    newLimitHasErrorText = "Please enter valid amount";
                }
                else if (Convert.ToDouble(newLimit) < 0.1)
                {
                    // Rejects values that parse below 0.1, for example "0" or "0.05", which both
                    // pass the patterns.
                    newLimitHasError = false;
                    newLimitHasError = true;
                    newLimitHasErrorText = "Please enter valid amount";
                }

                else if (!Regex.IsMatch(newLimit.Trim(), "((^|, )([0.1-9]\\d{0,12}(|\\.\\d{2})|[0.1-9]{0,13}))+$"))
                {
                    newLimitHasError = false;
                    newLimitHasError = true;
                    newLimitHasErrorText = "Please enter valid amount";
                }
                else if (string.IsNullOrEmpty(confirmNewLimit))
                {
                    confirmNewLimitHasError = false;
                    confirmNewLimitHasError = true;
                    confirmNewLimitHasErrorText = "Please enter limit again";
                }
                else if (newLimit != confirmNewLimit)
                {
                    // Compares the raw strings, so "100" and "100.00" count as a mismatch even
                    // though the amounts are equal.
                    confirmNewLimitHasError = false;
                    confirmNewLimitHasError = true;
                    confirmNewLimitHasErrorText = "Limit does not match above entered limit";
                }
                else
                {
                    // Ignores repeated taps while an earlier request has not finished.
                    if (isButtonClicked)
                    {
                        return;
                    }
                    isButtonClicked = true;
                    FSwitchFundTrfSetLimitResponse fTRLResponse = new FSwitchFundTrfSetLimitResponse();
                    try
                    {
                        // Copies only the reference, so the caller's list items also get the new
                        // limit.
                        List<ProductTypeFundTrfList> updatedlist = transactionTypeList;
                        for (int i = 0; i < updatedlist.Count; i++)
                        {
                            // Every product type in the list gets the same new limit.
                            if(newLimit != "")
                            updatedlist[i].NewTransactionLimit = newLimit;
                            else 
                                    updatedlist[i].NewTransactionLimit = updatedlist[i].CurrentTransactionLimit;
                        }

                        // SecureStorage returns null when no value is stored under this key, and
                        // that null is then sent as the customer number.
                        var cifid = await SecureStorage.GetAsync("CustomerNumber");

                        // Loads the shared headers before the request reads
                        // Globals.HeaderGlobal.Headers.
                        await OblaVo.Globals.HeaderGlobal.LoadHeader();
                        fTRLRequest = new FSwitchFundTrfSetLimitRequest { RequestType = "U", CustomerNumber=cifid, productTypeFundTrfLists = updatedlist };
                        restClient = new RestClient();
                        fResponse = null;
                        UserDialogs.Instance.ShowLoading();
                        fResponse = await restClient.Invoke<FSwitchFundTrfSetLimitRequest, FResponse>(fTRLRequest, Globals.HeaderGlobal.Headers, "N");
                        if (fResponse != null)
                        {
                            // Any non-null response frees the submit guard before the error code
                            // is checked.
                            isButtonClicked = false;
                            Settings.IsLogin = false;
                            if (fResponse.Error != null)
                            {
                                // Code 0 shows the server's message in a success popup.
                                if (fResponse.Error.Code == 0)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.SuccessPopup(fResponse.Error.Message, 1));
                                    
                                }
                                else if (fResponse.Error.Code == 5001)
                                {
                                    // For this code, the server message is replaced with fixed
                                    // text.
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup("Invalid customer", 0));
                                }
                                else if (fResponse.Error.Code == 5051)
                                {
                                    // Codes 5051, 5050 and 5053 only close the loading indicator
                                    // and show no popup.
                                    UserDialogs.Instance.HideLoading();
                                }
                                else if (fResponse.Error.Code == 5050)
                                {
                                    UserDialogs.Instance.HideLoading();

                                }
                                else if (fResponse.Error.Code == 5053)
                                {
                                    UserDialogs.Instance.HideLoading();
                                }
                                
                                else
                                {
                                    // For any other code, the server's own message appears in an
                                    // error popup.
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(fResponse.Error.Message, 0));
                                }
                            }
                            else
                            {
                                // A response with no Error object is treated as a failure.
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0));
                            }
                        }
                        else
                        {
                            // A null response also clears the guard, so the user can retry.
                            isButtonClicked = false;
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0));
                        }
                    }
                    catch (RestClientException rce)
                    {
                        // Both handlers do the same thing. A failure in the storage read, the
                        // header load or the request frees the guard and shows the generic error.
                        isButtonClicked = false;
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0));
                    }
                    catch (Exception ex)
                    {
                        isButtonClicked = false;
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0));
                    }
                }
            }
            else
            {
                // When offline, no validation runs and no loading indicator is shown.
                await PopupNavigation.Instance.PushAsync(new Popup.InfoPopup("There is no Internet Connectivity", 0));
            }
        }
    }
}
