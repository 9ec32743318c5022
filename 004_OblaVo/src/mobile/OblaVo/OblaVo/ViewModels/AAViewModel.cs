/*
 * Runs an account-aggregator consent flow in three network stages that pass data to each other
 * through the AppSession singleton. Submitting builds a consent request covering the last year of
 * financial data. It then stores the returned consent handle, redirection URL and IDs in
 * AppSession and opens a web redirection page. OnClickConsenthandler exchanges the stored handle
 * for a consent id and submits a data request, whose session id feeds OnClickRequestData. That
 * fetch is tried once right away, then retried by a 10-second timer until it succeeds or the
 * configured fetch time runs out; on success it opens a page listing the fetched data.
 */
using Acr.UserDialogs;
using ElveTro.Models;
using ElveTro.Models.AccountAggregator;
using OblaVo.Globals;
using OblaVo.Popup;
using OblaVo.Views.AccountAggregater;
using PrineRo.Popup;
using MobileWebRedirection;
using MobileWebRedirection.Globals;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace OblaVo.ViewModels
{
    public class AAViewModel : BaseViewModel
    {
        /// <summary>
        /// Shared by all three requests in turn; each stage resets it to null and then overwrites
        /// it with its own result.
        /// </summary>
        private FResponse fResponse;

        private readonly int _sessionThreasholdMinutes = 1;
        /// <summary>
        /// Static, so one stopwatch and one running flag are shared by every instance of this view
        /// model, and starting the loop from any instance restarts the same clock.
        /// </summary>
        public static Stopwatch StopWatch = new Stopwatch();
        public static bool isTimerRunning = false;
        List<FSwitchFIFetchDataResponse> fSwitchFIFetchDataResponse = new List<FSwitchFIFetchDataResponse>();
        /// <summary>
        /// True once a fetch has returned data; the polling timer skips requests while it is true,
        /// and failed fetches set it back to false so a later tick retries.
        /// </summary>
        public bool fetchdeatatflag = false;
        AppSession appSession;

        public AAViewModel()
        {
            appSession = AppSession.GetInstance();
            SubmitClick = new Command(OnClickSubmitClick);
        }

        private async void OnClickSubmitClick(object obj)
        {
            // A null or empty selection shows the inline error and returns without any network
            // call.
            if (string.IsNullOrEmpty(AASelectedvalue))
            {
                // Writing false before true makes the value really change even when an error is
                // already showing, so a setter that only notifies on change still refreshes the
                // view.
                AAHasError = false;
                AAHasError = true;
                AAerrortext = "Please select your Account aggregater";
            }
            else
            {
                try
                {
                    UserDialogs.Instance.ShowLoading();
                    PrineRo.FHttpClient.RestClient restClient = new PrineRo.FHttpClient.RestClient();
                    var customerMobileNumber = await SecureStorage.GetAsync("MobileNumber");
                    // Joins the stored mobile number and the current consent handle with no
                    // separator; if the handle is still null, interpolation adds nothing and the
                    // VUA is just the mobile number. On success the server's customer id replaces
                    // this value.
                    appSession.CustomerVUA = $"{customerMobileNumber}{appSession.ConsentHandle}";

                    // The data range runs from exactly one year before now up to now, both in UTC;
                    // a request made at noon local time asks for data from noon on the same
                    // calendar day a year earlier, and AddYears turns 29 February into 28
                    // February.
                    DateTime startdate = DateTime.Now;
                    DateTime dateTimeoneYear = startdate.AddYears(-1);

                    var dateTimeoneYearstatrtdate = dateTimeoneYear.ToUniversalTime();



                    // Kept in AppSession because the FI request submission reuses these exact
                    // strings as its data range; the format gives millisecond precision, and T and
                    // Z are copied literally.
                    appSession.FiStartdate = dateTimeoneYearstatrtdate.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
                    var dateTimeoneYearenddate = DateTime.Now.ToUniversalTime();
                    appSession.FiEnddate = dateTimeoneYearenddate.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");

                    // The consent window starts now and ends one year later, at a frequency of one
                    // per month; TransactionId and JSessionId are fresh GUIDs, saved only if the
                    // call succeeds.
                    FSwitchConsentRequest request = new FSwitchConsentRequest
                    {
                        SessionId = appSession.SessionId,
                        CustomerVUA = appSession.CustomerVUA,
                        Channel = "mobile",
                        FrequencyUnits = "MONTH",
                        ConsentStartDate = DateTime.Now.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ"),
                        ConsentEndDate = DateTime.Now.AddYears(1).ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ"),
                        FIStartDate = appSession.FiStartdate,
                        FIEndDate = appSession.FiEnddate,
                        TransactionId = Guid.NewGuid().ToString(),
                        JSessionId = Guid.NewGuid().ToString(),
                        AAIdentifier = appSession.AAName,
                        RedirectionURL = appSession.WebRedirectionURL,
                        AAId = appSession.AAId,
                        Frequency = "1",
                        EmployeeId = AppState.Current.LoginResponse.CustomerNumber
                    };
                    fResponse = null;
                    fResponse = await restClient.Invoke<FSwitchConsentRequest, FResponse>(request, HeaderGlobal.Headers, "N");
                    if (fResponse != null)
                    {
                        if (fResponse.Error != null)
                        {
                            // An Error object with Code 0 marks success, here and in every other
                            // call of this view model; any other code shows the server's message
                            // instead.
                            if (fResponse.Error.Code == 0)
                            {
                                FSwitchConsentResponse fSwitchConsentResponse = JsonConvert.DeserializeObject<FSwitchConsentResponse>(fResponse.Body);

                                // Saving the request's IDs lets the later FI request submission
                                // send the same transaction and session IDs that this consent was
                                // created with.
                                AppSession.GetInstance().TransactionId = request.TransactionId;

                                AppSession.GetInstance().JsessionId = request.JSessionId;


                                // The server's redirection URL and consent handle replace the
                                // local values; the handle becomes the input for the consent-id
                                // lookup in OnClickConsenthandler.
                                AppSession.GetInstance().WebRedirectionURL = fSwitchConsentResponse.webRedirectionUrl;
                                AppSession.GetInstance().ConsentHandle = fSwitchConsentResponse.response.consentHandle;
                                AppSession.GetInstance().CustomerVUA = fSwitchConsentResponse.response.customer.id;
                                UserDialogs.Instance.HideLoading();
                                await NavigationService.PushAsync(new WebRedirectionPage());
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new InfoPopup(fResponse.Error.Message, 0), true);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            if (fResponse.Error.Message != null)
                            {

                                await PopupNavigation.Instance.PushAsync(new InfoPopup(fResponse.Error.Message, 0), true);
                            }
                            else
                            {
                                await PopupNavigation.Instance.PushAsync(new InfoPopup(AppState.Something_Went_Wrong, 0), true);
                            }
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        if (fResponse.Error.Message != null)
                        {

                            await PopupNavigation.Instance.PushAsync(new InfoPopup(fResponse.Error.Message, 0), true);
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new InfoPopup(AppState.Something_Went_Wrong, 0), true);
                        }
                    }
                }

                catch (Exception ex)
                {
                    // Any exception, whether from secure storage, deserialization or the network,
                    // ends in one generic error popup after the loader is hidden.
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                }
            }
        }
        /// <summary>
        /// Polls for data every 10 seconds; the first tick comes 10 seconds after the start.
        /// Device.StartTimer repeats while the callback returns true, and here isTimerRunning is
        /// cleared only once the window has elapsed. As a result, the timer keeps ticking after
        /// data arrives, and those later ticks simply skip the request. If AppState.FetchDataTime
        /// converts to 60, ticks near 10 to 50 seconds may fetch, and the tick near 60 seconds
        /// stops the timer and hides the loader.
        /// </summary>
        public async void LoopForfetchData()
        {
            isTimerRunning = true;
            // Restarting rather than starting means a second call measures its window from zero
            // again.
            StopWatch.Restart();

            Device.StartTimer(new TimeSpan(0, 0, 10), () =>
            {
                // The window is read in seconds on every tick, so a changed setting applies from
                // the next tick.
                if (StopWatch.Elapsed.TotalSeconds >= Convert.ToInt16(AppState.FetchDataTime))
                {
                    isTimerRunning = false;
                    if (StopWatch.IsRunning)
                    {
                        StopWatch.Stop();
                    }
                    // Hides the loader that failed fetches leave showing, since those failure
                    // paths do not hide it themselves.
                    UserDialogs.Instance.HideLoading();
                }
                else
                {
                    if (!fetchdeatatflag)
                    {
                        if (StopWatch.Elapsed.TotalSeconds < Convert.ToInt16(AppState.FetchDataTime))
                        {
                            OnClickRequestData();
                        }
                    }
                }
                // Returning false ends the timer; returning true schedules the next tick 10
                // seconds later.
                return isTimerRunning;
            });
        }

        /// <summary>
        /// Second stage: looks up the consent id for the consent handle saved by the submit stage,
        /// then submits an FI data request and starts fetching. It reads TransactionId, JsessionId,
        /// FiStartdate and FiEnddate from AppSession, where a successful submit stored them.
        /// </summary>
        public async void OnClickConsenthandler()
        {
            try
            {
                UserDialogs.Instance.ShowLoading();
                PrineRo.FHttpClient.RestClient restClient = new PrineRo.FHttpClient.RestClient();
                var customerMobileNumber = await SecureStorage.GetAsync("MobileNumber");
                // Rebuilt the same way as on submit, although only the session id and handle are
                // sent in this lookup.
                AppSession.GetInstance().CustomerVUA = $"{customerMobileNumber}{AppSession.GetInstance().ConsentHandle}";
                FSwitchGetConsentIdByHandleRequest fcgetIdRequest = new FSwitchGetConsentIdByHandleRequest
                {
                    SessionId = AppSession.GetInstance().SessionId,
                    AcceptedConsentHandle = AppSession.GetInstance().ConsentHandle
                };

                fResponse = null;
                fResponse = await restClient.Invoke<FSwitchGetConsentIdByHandleRequest, FResponse>(fcgetIdRequest, HeaderGlobal.Headers, "N");
                if (fResponse != null)
                {
                    if (fResponse.Error != null)
                    {
                        if (fResponse.Error.Code == 0)
                        {
                            var fSwitchGetConsentIdHandleByRequestResponse = JsonConvert.DeserializeObject<FSwitchGetConsentIdByHandleResponse>(fResponse.Body);
                            appSession.Consentid = fSwitchGetConsentIdHandleByRequestResponse.consentId;
                            //for Load data
                            UserDialogs.Instance.HideLoading();
                            try
                            {
                                // The loader is hidden and shown again around the second request,
                                // so it stays up across both stages.
                                UserDialogs.Instance.ShowLoading();
                                Consent_Submission consent = new Consent_Submission();
                                consent.id = appSession.Consentid;
                                Fidatarange Fidatarange = new Fidatarange();
                                Fidatarange.from = appSession.FiStartdate;
                                Fidatarange.to = appSession.FiEnddate;


                                // The data range repeats the one-year range stored at submit, so
                                // the request matches the range the consent was created for; the
                                // version string is a fixed value.
                                FIRequestSubmissionRequest fircsubmissioRequest = new FIRequestSubmissionRequest()
                                {
                                    txnid = appSession.TransactionId,
                                    consent = consent,
                                    timestamp = DateTime.Now.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ"),
                                    JsessionId = appSession.JsessionId,
                                    fiDataRange = Fidatarange,
                                    ver = "1.1.2",
                                    LoginSessionId = appSession.SessionId
                                };
                                fResponse = null;
                                fResponse = await restClient.Invoke<FIRequestSubmissionRequest, FResponse>(fircsubmissioRequest, HeaderGlobal.Headers, "N");
                                if (fResponse != null)
                                {
                                    if (fResponse.Error != null)
                                    {
                                        if (fResponse.Error.Code == 0)
                                        {
                                            var fIRequestSubmissionResponse = JsonConvert.DeserializeObject<FIRequestSubmissionResponse>(fResponse.Body);
                                            // This session id is the only value OnClickRequestData
                                            // sends.
                                            appSession.firequestsessionId = fIRequestSubmissionResponse.sessionId;
                                            UserDialogs.Instance.HideLoading();
                                            // Cleared before fetching because the instance may
                                            // still hold true from an earlier success, which would
                                            // leave the polling idle.
                                            fetchdeatatflag = false;
                                            // Fetches once right away, since the timer's first
                                            // tick comes only after 10 seconds; the loop then
                                            // retries until data arrives or the window ends.
                                            OnClickRequestData();
                                            LoopForfetchData();
                                        }
                                        else
                                        {
                                            UserDialogs.Instance.HideLoading();
                                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                                        }
                                    }
                                    else
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        if (fResponse.Error.Message != null)
                                        {

                                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                                        }
                                        else
                                        {
                                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                        }
                                    }
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    if (fResponse.Error.Message != null)
                                    {

                                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                                    }
                                    else
                                    {
                                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        if (fResponse.Error.Message != null)
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                        }
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    if (fResponse.Error.Message != null)
                    {
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                    }
                    else
                    {
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                }
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
            }
        }

        /// <summary>
        /// Asks for the fetched financial data using the FI request session id. On success the body
        /// is a JSON array of fetch responses, and the page showing them is pushed. Failures
        /// without an exception only clear the flag and leave the loader up, so the next timer tick
        /// retries. An exception also hides the loader and shows an error popup.
        /// </summary>
        public async void OnClickRequestData()
        {
            try
            {
                UserDialogs.Instance.ShowLoading();
                PrineRo.FHttpClient.RestClient restClient = new PrineRo.FHttpClient.RestClient();
                FSwitchFetchDataRequest fchDataReq = new FSwitchFetchDataRequest
                {
                    SessionId = appSession.firequestsessionId
                };
                fResponse = null;
                fResponse = await restClient.Invoke<FSwitchFetchDataRequest, FResponse>(fchDataReq, HeaderGlobal.Headers, "N");
                if (fResponse != null)
                {
                    if (fResponse.Error != null)
                    {
                        if (fResponse.Error.Code == 0)
                        {
                            fSwitchFIFetchDataResponse = JsonConvert.DeserializeObject<List<FSwitchFIFetchDataResponse>>(fResponse.Body);
                            UserDialogs.Instance.HideLoading();
                            // Set before the await on navigation, so a timer tick during the page
                            // push does not start another fetch.
                            fetchdeatatflag = true;
                            await NavigationService.PushAsync(new AccountAggregaterDataFetch(fSwitchFIFetchDataResponse));
                        }
                        else
                        {
                            fetchdeatatflag = false;
                        }
                    }
                    else
                    {
                        fetchdeatatflag = false;
                    }
                }
                else
                {
                    fetchdeatatflag = false;
                }
            }
            catch (Exception ex)
            {
                fetchdeatatflag = false;
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
            }
        }

        public Command SubmitClick { get; }

        public string sessionID { get; set; }
        private string _AASelectedvalue;
        /// <summary>
        /// Bound to the aggregator picker; submission is blocked while it is null or empty.
        /// </summary>
        public string AASelectedvalue
        {
            get { return _AASelectedvalue; }
            set { SetProperty(ref _AASelectedvalue, value); }
        }

        private string _AAerrortext;
        public string AAerrortext
        {
            get { return _AAerrortext; }
            set { SetProperty(ref _AAerrortext, value); }
        }
        private bool _AAHasError;
        public bool AAHasError
        {
            get { return _AAHasError; }
            set { SetProperty(ref _AAHasError, value); }
        }
    }
}
