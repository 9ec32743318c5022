/*
 * Shows the redirect URL stored in the shared AppSession inside a WebView, and polls a backend
 * every 20 seconds while the page is visible. Each poll sends the session id, VUA and transaction
 * id. Error code 0 opens AAStatementResult, and code 3003 shows an error popup and replaces the
 * main page with AppShell. Any other code, a null response, a null Error or an exception keeps
 * polling going. A generation counter stops timers left over from earlier appearances, and back
 * navigation also resets the main page to AppShell.
 */
using ElveTro.Models;
using PrineRo.Components;
using PrineRo.FHttpClient;
using OblaVo;
using OblaVo.Globals;
using OblaVo.Views.AccountAggregater;
using MobileWebRedirection.Globals;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MobileWebRedirection
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebRedirectionPage : ContentPage
    {
        bool isPolling;
        /// <summary>
        /// Incremented on each start and on each disappearance. A timer keeps running only while
        /// its captured value still matches, so reappearing leaves just the newest timer polling.
        /// </summary>
        int pollGeneration;

        public WebRedirectionPage()
        {
            InitializeComponent();
            AppSession session = AppSession.GetInstance();
            try
            {
                // With an empty URL, the WebView gets no source and the Navigated handler is not
                // attached, but polling still starts on appearing.
                if (!string.IsNullOrEmpty(session.WebRedirectionURL)) // Load in WebView
                {
                    webRedirectionWebView.Source = session.WebRedirectionURL;
                    webRedirectionWebView.Navigated += webRedirectionWebView_Navigated;
                }
               
            }
            catch (System.Exception)
            {
                DisplayAlert("Error", "Error while redirecting to AA", "Ok", "Cancel");
                throw;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            
            StartPolling();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            isPolling = false;
            pollGeneration++;
        }

        private async void StartPolling()
        {
            isPolling = true;
            int generation = ++pollGeneration;

            // The first poll fires 20 seconds after appearing, not immediately. Returning false
            // ends this timer.
            Device.StartTimer(TimeSpan.FromSeconds(20), () =>
            {
                if (isPolling && generation == pollGeneration)
                {
                    // This call is not awaited, so the return below reads isPolling before the
                    // request finishes. A stop set by the response takes effect at the next tick.
                    PollForResult();                  
                }

                return isPolling && generation == pollGeneration;
            });
          
        }

        private void StopPolling()
        {
            isPolling = false;
            
        }

        private async void PollForResult()
        {
            try
            {
                AppSession session = AppSession.GetInstance();
                try
                {
                    RestClient restClient = new RestClient();
                    await Xamarin.Essentials.SecureStorage.GetAsync("MobileNumber");
                    var _fetchStatusReq = new FSwitchFetchDetailsRequest
                    {
                        LoginSessionid = AppSession.GetInstance().SessionId,
                        vua = AppSession.GetInstance().CustomerVUA,
                        txnid = AppSession.GetInstance().TransactionId,

                    };

                    FResponse fetchKYCResult = null;

                    fetchKYCResult = await restClient.Invoke<FSwitchFetchDetailsRequest, FResponse>(_fetchStatusReq, HeaderGlobal.Headers, "N");
                    if (fetchKYCResult != null)
                    {
                        // The outcome is decided only by Error.Code. Only 0 and 3003 clear
                        // isPolling, and every other path sets it true so the next tick polls
                        // again.
                        if (fetchKYCResult.Error != null)
                        {
                            if (fetchKYCResult.Error.Code == 0)
                            {
                                // Clearing the flag before navigating makes the timer return false
                                // at its next tick even if the page stays visible.
                                isPolling = false;
                                await Navigation.PushAsync(new AAStatementResult());
                            }
                            else if (fetchKYCResult.Error.Code == 3003)
                            {
                                isPolling = false;
                                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(fetchKYCResult.Error.Message));
                        
                                Application.Current.MainPage = new AppShell();
                            }
                            else
                            {
                                isPolling = true;
                            }
                        }
                        else
                        {
                            isPolling = true;
                        }
                    }
                    else
                    {
                        isPolling = true;
                    }
                }
                catch (Exception)
                {
                    isPolling = true;
                }
            }
            catch (Exception)
            {
                isPolling = false;
            }

        }

        /// <summary>
        /// Swaps in a fresh AppShell as the main page before the default back handling runs.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Xamarin.Forms.Application.Current.MainPage = new AppShell();
            return base.OnBackButtonPressed();
        }

        async void backbutton_Clicked(object sender, EventArgs e)
        {
            Xamarin.Forms.Application.Current.MainPage = new AppShell();
        }
       
        void webRedirectionWebView_Navigating(object sender, WebNavigatingEventArgs e)
        {
            Acr.UserDialogs.UserDialogs.Instance.ShowLoading("");
            
        }
        void webRedirectionWebView_Navigated(object sender, WebNavigatedEventArgs e)
        {
            var s = e.Url;
        }


    }
}
