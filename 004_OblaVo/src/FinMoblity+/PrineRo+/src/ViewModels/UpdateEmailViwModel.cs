/*
 * Checks an email address typed by the user and, if it passes, sends a customer profile update
 * through RestClient. A zero result code shows a success popup and stores the new address on the
 * cached login response. Each tap refreshes the session time first, then either sets EmaileError
 * or runs the request inside a loading dialog, reporting server and transport errors through
 * AlertService.
 */
using System;
using System.Text.RegularExpressions;
using OblaVo.Globals;
using OblaVo.Models;
using Xamarin.Essentials;
using ElveTro.Models;
using Newtonsoft.Json;
using Xamarin.Forms;
using PrineRo.FHttpClient.AppState;
using PrineRo.FHttpClient;
using PrineRo.Helpers;
using Acr.UserDialogs;
using Rg.Plugins.Popup.Services;

namespace OblaVo.ViewModels
{
    class UpdateEmailViwModel : BaseViewModel
    {
        private string _newemail;
        public FResponse fResponse;
        string custno;
        string UpdatedEmail;
        bool _emailerror;
        ResponseStatus response;
        public string NewEmail
        {
            get { return _newemail; }
            set { SetProperty(ref _newemail, value); }
        }
        public bool EmaileError
        {
            get { return _emailerror; }
            set { SetProperty(ref _emailerror, value); }
        }
        public Command UpdateEmail { get; set; }
        public UpdateEmailViwModel()
        {
            UpdateEmail = new Command(onClickUpdatEmail);
            // This dereferences LoginResponse, so it throws if no login response is cached yet.
            custno = AppState.Current.LoginResponse.CustomerNumber;
        }
        async void onClickUpdatEmail(object obj)
        {

            // The previous action time goes to TSession.sessionTimeOut before the current time is
            // stored, so the check sees the gap since the last action rather than zero.
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if ((Regex.IsMatch(NewEmail ?? string.Empty, @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" +
              @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\" +
              @".)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$")) == false)
            {
                EmaileError = true;
            }
            else if (string.IsNullOrEmpty(NewEmail))
            {
                EmaileError = true;
            }
            else
            {
                CustomerProfileRequest request = new CustomerProfileRequest
                {
                    customerNumber = custno,
                    UpdateFlag = "Y",
                    updateEmailId = NewEmail,
                    acccountDetails = "N"
                };
                try
                {
                    var client = new RestClient();
                    UserDialogs.Instance.ShowLoading(string.Empty);
                    fResponse = await client.Invoke<CustomerProfileRequest, FResponse>(request, HeaderGlobal.Headers);
                    // Success needs a response, a non-null Error and Error.Code 0; only then is
                    // Body parsed as ResponseStatus.
                    if (fResponse != null && fResponse.Error != null && fResponse.Error.Code == 0)
                    {
                        response = JsonConvert.DeserializeObject<ResponseStatus>(fResponse.Body);
                        if (response != null)
                        {
                            // Only resultCode 0 shows the popup and replaces the cached address;
                            // any other code just closes the loading dialog.
                            if (response.resultCode == 0)
                            {
                                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.SuccessPopup("Send Successfully", 0), true);
                                AppState.Current.LoginResponse.EmailId = NewEmail;

                            }
                        }
                        UserDialogs.Instance.HideLoading();
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        // A missing Error or an empty message falls back to the generic
                        // Something_Went_Wrong text.
                        if (fResponse?.Error == null || fResponse.Error.Message == "")
                        {
                            await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                        }
                        else
                        {
                            await AlertService.ShowErrorAlert(fResponse.Error.Message);
                        }
                    }
                }
                catch (RestClientException ex)
                {
                    UserDialogs.Instance.HideLoading();
                    await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                }
            }
        }
    }
}
