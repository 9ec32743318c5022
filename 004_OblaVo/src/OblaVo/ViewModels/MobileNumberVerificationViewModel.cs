/*
 * Checks a customer ID on the verification screen, then sends the user on according to the
 * server's answer. onProceedClicked first makes sure MobileNumberVerificationScreen has a location
 * fix, asking the user to turn location on and closing the app if both prompts are refused. It
 * then checks network and the CIF text. A valid ID goes into an account-details request, which can
 * replace CIFText with the server's customer number, and then into a MOBVAL validation request
 * whose error code picks the next step: PIN setup, online registration, the login screen or an
 * error popup. Results are passed on through SecureStorage, Settings and static fields of other
 * screens rather than returned.
 */
using ElveTro.Models;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using PrineRo.Interfaces;
using PrineRo.Popup;
using PrineRo.Views;
using OblaVo.Globals;
using OblaVo.Helpers;
using OblaVo.Popup;
using OblaVo.Views;
using OblaVo.Views.OnlineRegistration;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;
using AlertConfig = Acr.UserDialogs.AlertConfig;
using Acr.UserDialogs;
using Android.Util;
using static Android.App.DownloadManager;
using System.Security.Cryptography;

namespace OblaVo.ViewModels
{
    class MobileNumberVerificationViewModel : BaseViewModel
    {
        /// <summary>
        /// Starts true and is set false only when the account-details call returns a customer
        /// number. Nothing shown resets it, so once false it stays false for this instance.
        /// </summary>
        bool proceed = true;
        FSwitchLoginValidationsResponse custUpdateResponse;
        public ResponseStatus response;
        /// <summary>
        /// Records the user's most recent answer to the location prompts.
        /// </summary>
        public bool LocationOn;
        public string _mobno;
        public FResponse fresponse;
        public string _mobnohasrrrortext;

        public Command onProceed { get; set; }
        public string MobNo
        {
            get => _mobno;
            set => SetProperty(ref _mobno, value);
        }
        public string MobNoHasErrorText
        {
            get => _mobnohasrrrortext;
            set => SetProperty(ref _mobnohasrrrortext, value);
        }
        public bool _mobnohaserror = false;
        public bool MobNoHasError
        {
            get => _mobnohaserror;
            set => SetProperty(ref _mobnohaserror, value);
        }

        string cIFText;
        public string CIFText
        {
            get => cIFText;
            set => SetProperty(ref cIFText, value);
        }

        string cIFErrorText;
        public string CIFErrorText
        {
            get => cIFErrorText;
            set => SetProperty(ref cIFErrorText, value);
        }

        bool cIFHasError;
        public bool CIFHasError
        {
            get => cIFHasError;
            set => SetProperty(ref cIFHasError, value);
        }

        /// <summary>
        /// Static, so its value is shared by every instance and outlives this view model. It is set
        /// true after the handled MOBVAL codes and false on an unknown code, a null reply or an
        /// exception; the constructor resets it to false.
        /// </summary>
        public static bool flag;

        /// <summary>
        /// Cleared when a tap starts and set back true on the exit paths, which blocks repeated
        /// taps while a request is running.
        /// </summary>
        public bool _prodceedbtnenable = true;
        public bool ProdceedBtnEnable
        {
            get => _prodceedbtnenable;
            set => SetProperty(ref _prodceedbtnenable, value);
        }

        public MobileNumberVerificationViewModel()
        {
            onProceed = new Command(onProceedClicked);
            flag = false;
        }
        async void onProceedClicked(object obj)
        {
            // Disables the button first, so a second tap cannot start a parallel run while the
            // awaits below are pending.
            ProdceedBtnEnable = false;
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            // The coordinates are zeroed before asking for a fix, so a fix left from an earlier
            // tap cannot pass the zero check below; 0,0 stands for "no fix".
            MobileNumberVerificationScreen.Latitude = 0;
            MobileNumberVerificationScreen.Longitude = 0;
            UserDialogs.Instance.ShowLoading(" ");
            await MobileNumberVerificationScreen.GetCurrentLocation();
            if ((MobileNumberVerificationScreen.Latitude == 0 && MobileNumberVerificationScreen.Longitude == 0) || (MobileNumberVerificationScreen.Latitude == 0 && MobileNumberVerificationScreen.Longitude == 0))
            {
                UserDialogs.Instance.HideLoading();
                // The first refusal does not close the app; it leads to a second, final prompt.
                bool answer = await AlertService.ShowDisplayAlert(AppState.BankName, $"To continue , let your device turn on location using Google's location service.", "Yes", "No");
                if (answer)
                {
                    ProdceedBtnEnable = true;
                    LocationOn = answer;
                    var helper = DependencyService.Get<IHelper>();
                    // After asking the device to enable location, the fix is requested again, and
                    // any failure is ignored. The flow then carries on to the network check
                    // without testing the coordinates again.
                    helper.DeviceLocationOn();
                    try
                    {
                        UserDialogs.Instance.ShowLoading(" ");
                        await MobileNumberVerificationScreen.GetCurrentLocation();
                        UserDialogs.Instance.HideLoading();
                        SecureStorage.SetAsync("locationservice", "true");
                    }
                    catch (Exception e)
                    { e.ToString(); }

                }
                else
                {
                    LocationOn = answer;
                    // This is the last chance: refusing here calls CloseApp.
                    answer = await AlertService.ShowDisplayAlert(AppState.BankName, $"Either select Yes to turn on location orapp will Close.", "Yes", "No");
                    if (answer)
                    {
                        ProdceedBtnEnable = true;
                        LocationOn = answer;
                        var helper = DependencyService.Get<IHelper>();
                        helper.DeviceLocationOn();
                        try
                        {                         
                            await MobileNumberVerificationScreen.GetCurrentLocation();
                            SecureStorage.SetAsync("locationservice", "true");
                        }
                        catch (Exception e) { e.ToString(); }
                    }
                    else
                    {
                        LocationOn = answer;
                        var helper = DependencyService.Get<IHelper>();
                        helper.CloseApp();
                    }
                }
            }            
            UserDialogs.Instance.HideLoading();
            // Validation and both requests run only with a connection; otherwise the user gets an
            // alert and the mobile number is cleared.
            if (CrossConnectivity.Current.IsConnected)
            {
                // The checks run in order and the first match wins. For example, "C1" passes the
                // earlier checks and is caught by the length check.
                if (string.IsNullOrEmpty(CIFText))
                {
                    // Going through false before true makes the flag change even when it was
                    // already true.
                    CIFHasError = false;
                    CIFHasError = true;
                    CIFErrorText = $"Please enter a customer ID";
                }
                else if (Regex.IsMatch(CIFText, @"^[C-C]{1}[0-9]{1,8}$") == false && CIFText.Length > 12 && CIFText.Length < 5)
                {
                    CIFHasError = false;
                    CIFHasError = true;
                    CIFErrorText = $"Please enter valid customer ID";
                }
                else if (CIFText.Contains(".") || CIFText.Contains(","))
                {
                    CIFHasError = false;
                    CIFHasError = true;
                    CIFErrorText = "Customer ID should be number only";
                }
                else if (CIFText.Contains(".") || CIFText.Contains("/") || CIFText.Contains("#") || CIFText.Contains("*") || CIFText.Contains("@"))
                {
                    CIFHasError = false;
                    CIFHasError = true;
                    CIFErrorText = "Customer ID does not contain any special characters";
                }
                else if (CIFText.Length < 5)
                {
                    CIFHasError = false;
                    CIFHasError = true;
                    CIFErrorText = "Customer ID should not be less than 5";
                }
                else
                {
                    try
                    {
                        // The headers are loaded before either request reads HeaderGlobal.Headers.
                        await HeaderGlobal.LoadHeader();
                        var client = new RestClient();
                        UserDialogs.Instance.ShowLoading();
                        var imei = await SecureStorage.GetAsync("IMEI");
                        var Getaccount = new GetAccountDetailsRequest()
                        {
                            MobileNumber = MobNo,
                            CustNo = CIFText,
                            IsKYC = true,
                            isCorporate = false
                        };

                        fresponse = await client.Invoke<GetAccountDetailsRequest, FResponse>(Getaccount, HeaderGlobal.Headers, "N");
                        if (fresponse != null)
                        {
                           
                            if (fresponse != null)
                            {
                                if (fresponse.Error != null)
                                {
                                    if (fresponse.Error.Code == 0)
                                    {
                                        // A success code whose message is not exactly "Success" is
                                        // treated as a correction. The body is parsed, CIFText is
                                        // replaced with the returned customer number and the
                                        // message is shown as an info popup. A message of
                                        // "Success" keeps the typed ID.
                                        if (fresponse.Error.Message != "Success")
                                        {
                                            try
                                            {
                                                custUpdateResponse = JsonConvert.DeserializeObject<FSwitchLoginValidationsResponse>(fresponse.Body);
                                                if (custUpdateResponse != null)
                                                {
                                                    CIFText = custUpdateResponse.CustomerNumber;
                                                    UserDialogs.Instance.HideLoading();
                                                    var pop = new OblaVo.Popup.InfoPopup($"{fresponse.Error.Message}", 0);
                                                    await PopupNavigation.Instance.PushAsync(pop, true);
                                                    // Stops the MOBVAL step below from showing its own
                                                    // loading dialog, since the info popup is now on
                                                    // screen.
                                                    proceed = false;
                                                }
                                            }
                                            catch (Exception e)
                                            {

                                                var pop = new PrineRo.Popup.ErrorPopup($"{AppState.Something_Went_Wrong}", PrineRo.Popup.ErrorPopup.OKCancelButtons.OKButton);
                                                await PopupNavigation.Instance.PushAsync(pop, true);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The ID, possibly replaced above, is stored on every path that reaches
                        // here, before validation and whatever the outcome.
                        await SecureStorage.SetAsync("CustomerNumber", CIFText);
                        // Sends the MOBVAL key as a KYC check, not as part of a forgotten-password
                        // flow.
                        var validateMobileNumber = new FSwitchMobileValidationRequest()
                        {
                            Key = "MOBVAL",
                            CustNo = CIFText,
                            Iskyc = true,
                            isForgotPassword = false
                        };
                        fresponse = null;


                        if (proceed)
                        {
                            UserDialogs.Instance.ShowLoading();
                        }

                        fresponse = await client.Invoke<FSwitchMobileValidationRequest, FResponse>(validateMobileNumber, HeaderGlobal.Headers,"N");

                        if (fresponse != null)
                        {
                            // Login is cleared for any reply; only code 5053 sets it back to true.
                            Settings.IsLogin = false;

                            if (fresponse != null)
                            {
                                if (fresponse.Error != null)
                                {
                                    if (fresponse.Error.Code == 0)
                                    {
                                        flag = true;
                                        Settings.IsLogin = false;
                                        ProdceedBtnEnable = true;
                                        response = JsonConvert.DeserializeObject<ResponseStatus>(fresponse.Body);


                                        if (response != null)
                                        {
                                            UserDialogs.Instance.HideLoading();
                                            ForgetPinViewModel.Loginforgetpin = true;
                                            ForgetPinViewModel.LoginforgetTpin = true;
                                            ChangePinScreen.flag = "mobile";

                                            // The name is the first word after the first '~':
                                            // "Text~First Last" gives "First". A message without
                                            // '~' throws when parts[1] is read, and the general
                                            // catch shows the generic popup.
                                            var parts = fresponse.Error.Message.Split('~');
                                            var namePart = parts[1].Split(' ')[0];
                                            string comingname = namePart;
                                            await SecureStorage.SetAsync("UserName", comingname);
                                            // Code 0 with a parsed body opens PIN setup in MPin
                                            // mode, after the forget-PIN flags and the "mobile"
                                            // marker on ChangePinScreen have been set.
                                            await NavigationService.PushAsync(new ChangePinScreen(ChangePinMode.MPin));
                                        }
                                    }
                                    else if (fresponse.Error.Code == 5001)
                                        {
                                        flag = true;
                                        ProdceedBtnEnable = true;
                                        UserDialogs.Instance.HideLoading();
                                        var pop = new PrineRo.Popup.ErrorPopup($"Invalid customer", PrineRo.Popup.ErrorPopup.OKCancelButtons.OKButton);
                                        await PopupNavigation.Instance.PushAsync(pop, true);
                                    }
                                    else if (fresponse.Error.Code == 5051)
                                    {
                                        flag = true;
                                        Settings.IsLogin = false;
                                        ProdceedBtnEnable = true;
                                        UserDialogs.Instance.HideLoading();
                                        bool answer = await AlertService.ShowLogout("Registration", $"You are not registered for mobile banking." + Environment.NewLine + Environment.NewLine + "Do you wish to register yourself ?", "Yes", "No");
                                        if (answer)
                                        {
                                            // The third '~' segment is read as a JSON array of
                                            // CCAccountDetails, and only the first entry's
                                            // DebitCardNo is passed on. An empty array or a
                                            // missing segment throws into the general catch.
                                            var parts = fresponse.Error.Message.Split("~");
                                            var DebNumber = parts[2];
                                            var jasonjson = JsonConvert.DeserializeObject<List<CCAccountDetails>>(DebNumber);
                                            await NavigationService.PushAsync(new OnlineRegistration(jasonjson[0].DebitCardNo));


                                        }
                                        else if (!answer)
                                        {
                                            // Declining registration pops the verification page.
                                            await NavigationService.PopAsync();
                                        }
                                    }
                                    else if (fresponse.Error.Code == 5050)
                                    {
                                        flag = true;
                                        ProdceedBtnEnable = true;
                                        UserDialogs.Instance.HideLoading();
                                        ForgetPinViewModel.Loginforgetpin = true;
                                        ForgetPinViewModel.LoginforgetTpin = true;
                                        ChangePinScreen.flag = "mobile";
                                        Settings.IsLogin = false;
                                        var parts = fresponse.Error.Message.Split('~');
                                        var namePart = parts[1].Split(' ')[0];
                                        string comingname = namePart;
                                        await SecureStorage.SetAsync("UserName", comingname);
                                        var pop = new PrineRo.Popup.ErrorPopup($"{fresponse.Error.Message.Split('~')[0]}", PrineRo.Popup.ErrorPopup.OKCancelButtons.OKButton);
                                        await PopupNavigation.Instance.PushAsync(pop, true);
                                    }
                                    else if (fresponse.Error.Code == 5053)
                                    {
                                        flag = true;
                                        ProdceedBtnEnable = true;
                                        UserDialogs.Instance.HideLoading();
                                        ForgetPinViewModel.Loginforgetpin = true;
                                        ForgetPinViewModel.LoginforgetTpin = true;
                                        await SecureStorage.SetAsync("IsLoggedIn", "true");
                                        await SecureStorage.SetAsync("IsRegisteredCustomer", "true");
                                        Settings.IsRegisteredCustomer = true;
                                        Settings.IsLogin = true;
                                        var parts = fresponse.Error.Message.Split('~');
                                        var namePart = parts[1].Split(' ')[0];
                                        string comingname = namePart;
                                        await SecureStorage.SetAsync("UserName", comingname);
                                        App.Current.MainPage = new NavigationPage(new LoginScreen());
                                    }
                                    else
                                    {
                                        flag = false;
                                        ProdceedBtnEnable = true;
                                        UserDialogs.Instance.HideLoading();
                                        var pop = new PrineRo.Popup.ErrorPopup($"{fresponse.Error.Message}", PrineRo.Popup.ErrorPopup.OKCancelButtons.OKButton);
                                        await PopupNavigation.Instance.PushAsync(pop, true);

                                    }
                                }

                            }
                        }

                        else
                        {
                            ProdceedBtnEnable = true;
                            flag = false;
                            UserDialogs.Instance.HideLoading();
                            var pop = new PrineRo.Popup.ErrorPopup($"{AppState.Something_Went_Wrong}", PrineRo.Popup.ErrorPopup.OKCancelButtons.OKButton);
                            await PopupNavigation.Instance.PushAsync(pop, true);
                        }

                    }
                    catch (RestClientException ex)
                    {
                        flag = false;
                        ProdceedBtnEnable = true;
                        UserDialogs.Instance.HideLoading();
                        var pop = new PrineRo.Popup.ErrorPopup($"{AppState.Something_Went_Wrong}", PrineRo.Popup.ErrorPopup.OKCancelButtons.OKButton);
                        await PopupNavigation.Instance.PushAsync(pop, true);
                    }
                    catch (Exception ex)
                    {
                        flag = false;
                        ProdceedBtnEnable = true;
                        UserDialogs.Instance.HideLoading();
                        var pop = new PrineRo.Popup.ErrorPopup($"{AppState.Something_Went_Wrong}", PrineRo.Popup.ErrorPopup.OKCancelButtons.OKButton);
                        await PopupNavigation.Instance.PushAsync(pop, true);
                    }
                    // The button is re-enabled after the requests whatever their outcome,
                    // including paths that did not set it.
                    ProdceedBtnEnable = true;
                }
                // Also re-enables the button after a validation error, since those branches leave
                // it disabled.
                ProdceedBtnEnable = true;

            }
            else
            {
                ProdceedBtnEnable = true;
                await AlertService.ShowDisplayAlert(AppState.BankName, $"Please check your network", "OK", " ");
                MobNo = "";
            }
        }

    }
}
