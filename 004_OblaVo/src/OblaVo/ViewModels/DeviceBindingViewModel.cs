/*
 * Binds the device to a mobile number in four steps. It reads the phone's SIMs through a platform
 * service, gets a binding GUID from the server, has the user send an SMS carrying a key, the
 * stored IMEI and that GUID from a chosen SIM, and then asks the server which number sent it.
 * Single-SIM binding loads the SIM list itself, while the first-SIM and second-SIM handlers rely
 * on SimList and the display names that an earlier GetSimInfo call filled in. GetGuid fills the
 * shared GuidData field that each handler checks next; GetIccid finds the chosen SIM's details by
 * display name; GetMobileNumber saves the verified number and moves on. Cellular data is required:
 * airplane mode, Wi-Fi or no connection stops the flow with a prompt.
 */
using PrineRo.FHttpClient;
using PrineRo.Interfaces;
using PrineRo.FHttpClient.AppState;
using PrineRo.Views;
using OblaVo.DependencyServices;
using ElveTro.Models;
using OblaVo.Globals;
using OblaVo.Models;
using Xamarin.Essentials;
using Newtonsoft.Json;
using System;
using Xamarin.Forms;
using Plugin.Connectivity;
using System.Linq;
using System.Collections.Generic;
using Plugin.Connectivity.Abstractions;
using System.Threading.Tasks;
using ElveTro;
using Acr.UserDialogs;
using OblaVo.Interfaces;
using OblaVo.Views;
using DeviceInfo = OblaVo.Models.DeviceInfo;

namespace OblaVo.ViewModels
{
    class DeviceBindingViewModel : BaseViewModel
    {
        /// <summary>
        /// Deserialized body of the device-initialization call; GetGuid copies its
        /// DeviceBindingGuid into GuidData.
        /// </summary>
        InitializeDeviceResponse deviceresponse;
        /// <summary>
        /// Deserialized body of the phone-number lookup made by GetMobileNumber.
        /// </summary>
        FSwitchGetPhoneNumberResponse phonenummberresponse;
        /// <summary>
        /// Envelope of the latest server call, shared by GetGuid and GetMobileNumber; each call
        /// overwrites it.
        /// </summary>
        FResponse fresponse;
        bool SimOne;
        bool SimTwo;
        /// <summary>
        /// Filled by OnClickDeviceBinding, both from the "IMEI" secure-storage key, and then placed
        /// in the SMS token and the GUID request.
        /// </summary>
        string Imei, DeviceId;
        /// <summary>
        /// Replaced by GetSimInfo. GetIccid searches it by display name, so the SIM-selection
        /// handlers need a prior GetSimInfo call to find anything.
        /// </summary>
        public List<DeviceInfo> SimList = new List<DeviceInfo>();
        /// <summary>
        /// Binding GUID from the server. Callers treat an empty value as a failed lookup. GetGuid
        /// does not clear it before a new request, so a value from an earlier successful call
        /// remains after a later failure.
        /// </summary>
        public string GuidData = "";
        /// <summary>
        /// GetMobileNumber goes on only while this is non-null; this class sets it to "1" and never
        /// changes it.
        /// </summary>
        string check = "1";
        public bool _isdual;
        public bool _dualsimbuttonenable;
        /// <summary>
        /// Static, so the numbers GetSimInfo reads for each SIM outlive this view model instance.
        /// </summary>
        public static string Sim1MobNo;
        public static string Sim2MobNo;
        public bool _firstsimbuttonenable;
        public bool _secondsimbuttonenable;
        public bool _singlesimbuttonenable;
        public string _SimOne;
        public string _SimTwo;
        /// <summary>
        /// State of the SIM-selection handlers: SimMode holds the chosen display name, which must
        /// equal a SimList entry for GetIccid to find it.
        /// </summary>
        string SimMode, SmsImei, SmsDeviceId, SmsImeiTwo;
        public Command OnDeviceBinding { get; }
        public Command SimSelection { get; }
        public Command FirstSim { get; }
        public Command SecondSim { get; }

        /// <summary>
        /// Set by CheckDual; it raises a change notification so bound views update.
        /// </summary>
        public bool IsDual
        {
            get => _isdual;
            set
            {
                _isdual = value;
                OnPropertyChanged("IsDual");
            }
        }

        /// <summary>
        /// This setter and the other button-enable setters store the value without raising
        /// PropertyChanged, so a bound view sees the change only when it reads the property again.
        /// </summary>
        public bool DualSimButtonEnable
        {
            get => _dualsimbuttonenable;
            set
            {
                _dualsimbuttonenable = value;
            }
        }

        public bool FirstSimButtonEnable
        {
            get => _firstsimbuttonenable;
            set
            {
                _firstsimbuttonenable = value;
            }
        }
        public bool SecondSimButtonEnable
        {
            get => _secondsimbuttonenable;
            set
            {
                _secondsimbuttonenable = value;
            }
        }

        public bool SingleSimButtonEnable
        {
            get => _singlesimbuttonenable;
            set
            {
                _singlesimbuttonenable = value;
            }
        }

        /// <summary>
        /// First SIM's display name from GetSimInfo, or "No Sim" / "Send with Sim1" in the fallback
        /// cases; the first-SIM and single-SIM paths use it as the key for GetIccid.
        /// </summary>
        public string SimOneDisplayName
        {
            get => _SimOne;
            set
            {
                _SimOne = value;
                OnPropertyChanged("SimOneDisplayName");
            }
        }
        /// <summary>
        /// Second SIM's display name, or "No Sim" / "Send with Sim2"; SecondSimSelected uses it as
        /// the key for GetIccid.
        /// </summary>
        public string SimtwoDisplayName
        {
            get => _SimTwo;
            set
            {
                _SimTwo = value;
                OnPropertyChanged("SimtwoDisplayName");
            }
        }

        /// <summary>
        /// Each command calls an async void handler, so the command returns at the handler's first
        /// await, and the handler's own try/catch blocks are its only error handling.
        /// </summary>
        public DeviceBindingViewModel()
        {
            OnDeviceBinding = new Command(OnClickDeviceBinding);
            SimSelection = new Command(SimSelectionClicked);
            FirstSim = new Command(FirstSimSelected);
            SecondSim = new Command(SecondSimSelected);
        }

        /// <summary>
        /// Runs the SMS verification with the second SIM: checks the network, gets a GUID, sends
        /// the token SMS, confirms it is in the sent items, then looks up the number and stores
        /// that SIM's details. Most failure paths re-enable both SIM buttons.
        /// </summary>
        private async void SecondSimSelected(object obj)
        {
            // Read before the try, so an exception from this platform call is not caught by this
            // handler.
            bool aerplanecheck = DependencyService.Get<AerplaneMode>().IsAirplaneModeOn();
            SecondSimButtonEnable = false;
            try
            {
                // Both values come from the same "IMEI" key, so with IMEI "123" and GUID "abc" the
                // token is SMSKEY + "123-123-abc".
                SmsImei = await SecureStorage.GetAsync("IMEI");
                SmsDeviceId = await SecureStorage.GetAsync("IMEI");
                SimTwo = true;
                SimMode = SimtwoDisplayName;
                var configuredConnectionTypes = CrossConnectivity.Current.ConnectionTypes;
                var cellularType = ConnectionType.Cellular;
                var wifitype = ConnectionType.WiFi;
                var connectivity = CrossConnectivity.Current;
                // The checks run in order: airplane mode first, then Wi-Fi, then cellular. Because
                // Wi-Fi is tested before cellular, a device reporting both types takes the Wi-Fi
                // branch.
                if (aerplanecheck)
                {
                    await UserDialogs.Instance.ConfirmAsync("Please Switch it of to continue", "You are connected to Aeroplane mode", "OK", "Cancel");
                    return;
                }
                else if (connectivity.IsConnected && configuredConnectionTypes.Contains(wifitype))
                {
                    await UserDialogs.Instance.ConfirmAsync("Please change connection Type to Cellular ", "You are connected to Wifi Network.", "OK", "Cancel");
                    FirstSimButtonEnable = true;
                    SecondSimButtonEnable = true;
                    return;
                }
                else if (connectivity.IsConnected && configuredConnectionTypes.Contains(cellularType))
                {
                    // GetGuid repeats the connectivity check and may prompt for location; its only
                    // result is whatever GuidData holds afterwards.
                    await GetGuid(SmsImei, SmsDeviceId);
                    if (!string.IsNullOrEmpty(GuidData))
                    {

                        // Reset before a new SMS is sent; this class does not read it.
                        AppState.smsDelivered = false;
                        bool sent = false;
                        if (await UserDialogs.Instance.ConfirmAsync("We need to send an SMS from your phone to verify your Mobile Number.", "Verification", "Send SMS", "Cancel"))
                        {
                            UserDialogs.Instance.ShowLoading("");
                            // GetSimInfo gives "No Sim" when there is no SIM in this slot or when
                            // reading the SIMs failed.
                            if (!SimMode.Equals("No Sim"))
                            {
                                // Returns null when no SimList entry has this display name; the
                                // slot id and ICCID reads further down would then throw into the
                                // outer catch.
                                DeviceInfo Objectinfo = GetIccid(SimMode);
                                UserDialogs.Instance.HideLoading();
                                // The platform send returns text. Convert.ToBoolean reads
                                // "True"/"False" in any case, gives false for null, and throws
                                // FormatException on any other text, which lands in the outer
                                // catch.
                                string smsresult = await DependencyService.Get<SendSmsInterface>().composeMmsMessage(AppState.SMSKEY + SmsDeviceId + "-" + SmsImei + "-" + GuidData);
                                sent = Convert.ToBoolean(smsresult);
                                UserDialogs.Instance.ShowLoading("");
                                // The two fixed waits total 9 s before and after
                                // SentItemVerification1 checks for the exact token sent to
                                // MSG_RECEIPENT.
                                await Task.Delay(6000);
                                var SentItemVerificationCheck = DependencyService.Get<ISmsVerificationCheck>().SentItemVerification1(AppState.MSG_RECEIPENT, AppState.SMSKEY + SmsDeviceId + "-" + SmsImei + "-" + GuidData);
                                await Task.Delay(3000);
                                UserDialogs.Instance.HideLoading();
                                // Success needs both the send result and the sent-items check;
                                // each failure has its own message.
                                if (sent)
                                {

                                    if (SentItemVerificationCheck)
                                    {
                                        UserDialogs.Instance.ShowLoading("");
                                        if (!string.IsNullOrEmpty(Objectinfo.slodid.ToString()))
                                        {
                                            // "SendSMSSettings" receives the slot id of the SIM
                                            // that sent the SMS.
                                            await SecureStorage.SetAsync("SendSMSSettings", Objectinfo.slodid.ToString());
                                        }
                                        // A fixed 10 s wait runs between the sent-items check and
                                        // the server lookup by GUID.
                                        await Task.Delay(10000);
                                        await GetMobileNumber(GuidData);
                                        // The SIM details are stored after GetMobileNumber
                                        // returns, whether it reported "true" or "false".
                                        await SecureStorage.SetAsync("slodid", Objectinfo.slodid.ToString());
                                        await SecureStorage.SetAsync("Iccid", Objectinfo.Iccid.ToString());
                                        await SecureStorage.SetAsync("imei", Objectinfo.imei.ToString());
                                        await SecureStorage.SetAsync("subscriptionid", Convert.ToString(Objectinfo.subscriptionid));
                                    }
                                    else
                                    {
                                        FirstSimButtonEnable = true;
                                        SecondSimButtonEnable = true;
                                        await UserDialogs.Instance.AlertAsync("SMS token mismatch. Please ensure that signature is disabled in the Messages App.", AppState.BankName, "OK");
                                    }
                                }
                                else
                                {
                                    await UserDialogs.Instance.AlertAsync("SMS was not delieverd, please try again", AppState.BankName, "OK");
                                    FirstSimButtonEnable = true;
                                    SecondSimButtonEnable = true;
                                }
                            }
                            else
                            {
                                // A "No Sim" slot shows a toast instead of sending.
                                UserDialogs.Instance.HideLoading();
                                UserDialogs.Instance.Toast("This sim is not activated or some thing went wrong");
                                FirstSimButtonEnable = true;
                                SecondSimButtonEnable = true;
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.Toast("This sim is not activated or some thing went wrong");
                            FirstSimButtonEnable = true;
                            SecondSimButtonEnable = true;
                        }
                    }
                    else
                    {
                        // GetGuid produced no GUID; the SIM buttons keep their current state.
                        await UserDialogs.Instance.AlertAsync("Poor network connectivity issue" + Environment.NewLine + "Please try again after sometime", AppState.BankName, "OK");
                    }
                }
                else
                {
                    // Connected without Wi-Fi or cellular, or not connected at all.
                    UserDialogs.Instance.HideLoading();
                    await AlertService.ShowDisplayAlert(AppState.BankName, AppState.NETWORK_ERROR, "Try Again", " ");
                    FirstSimButtonEnable = true;
                    SecondSimButtonEnable = true;

                }
            }
            catch (Exception)
            {
                // Only the second SIM's button is re-enabled here.
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                Acr.UserDialogs.UserDialogs.Instance.Toast("Problem occured while device registration. Please try again. 2");
                SecondSimButtonEnable = true;
            }
        }

        /// <summary>
        /// Same flow as SecondSimSelected but with the first SIM's display name. Declining the SMS
        /// prompt re-enables both buttons without a toast, and the catch block re-enables only the
        /// first SIM's button.
        /// </summary>
        private async void FirstSimSelected(object obj)
        {
            bool aerplanecheck = DependencyService.Get<AerplaneMode>().IsAirplaneModeOn();
            FirstSimButtonEnable = false;
            try
            {
                // Both values are read from the same "IMEI" key, as in the second-SIM flow.
                SmsImei = await SecureStorage.GetAsync("IMEI");
                SmsDeviceId = await SecureStorage.GetAsync("IMEI");
                SimOne = true;
                SimMode = SimOneDisplayName;
                var configuredConnectionTypes = CrossConnectivity.Current.ConnectionTypes;
                var cellularType = ConnectionType.Cellular;
                var wifitype = ConnectionType.WiFi;
                var connectivity = CrossConnectivity.Current;
                if (aerplanecheck)
                {
                    await UserDialogs.Instance.ConfirmAsync("Please Switch it of to continue", "You are connected to Aeroplane mode", "OK", "Cancel");
                    return;
                }
                else if (connectivity.IsConnected && configuredConnectionTypes.Contains(wifitype))
                {
                    await UserDialogs.Instance.ConfirmAsync(" Please change connection Type to Cellular ", "You are connected to Wifi Network.", "OK", "Cancel");
                    FirstSimButtonEnable = true;
                    SecondSimButtonEnable = true;
                    return;
                }
                else if (connectivity.IsConnected && configuredConnectionTypes.Contains(cellularType))
                {
                    await GetGuid(SmsImei, SmsDeviceId);
                    if (!string.IsNullOrEmpty(GuidData))
                    {

                        bool sent = false;
                        AppState.smsDelivered = false;
                        if (await UserDialogs.Instance.ConfirmAsync("We need to send an SMS from your phone to verify your Mobile Number.", "Verification", "Send SMS", "Cancel"))
                        {
                            UserDialogs.Instance.ShowLoading("");
                            if (!SimMode.Equals("No Sim"))
                            {
                                // A null result when the display name is missing from SimList
                                // makes the slot id read below throw into the outer catch.
                                DeviceInfo Objectinfo = GetIccid(SimMode);
                                UserDialogs.Instance.HideLoading();
                                string smsresult = await DependencyService.Get<SendSmsInterface>().composeMmsMessage(AppState.SMSKEY + SmsDeviceId + "-" + SmsImei + "-" + GuidData);
                                // Any text other than "True"/"False" throws here, and the outer
                                // catch handles it.
                                sent = Convert.ToBoolean(smsresult);
                                UserDialogs.Instance.ShowLoading("");
                                // The same 6 s + 3 s waits around the sent-items check as in the
                                // second-SIM flow.
                                await Task.Delay(6000);
                                var SentItemVerificationCheck = DependencyService.Get<ISmsVerificationCheck>().SentItemVerification1(AppState.MSG_RECEIPENT, AppState.SMSKEY + SmsDeviceId + "-" + SmsImei + "-" + GuidData);
                                await Task.Delay(3000);
                                UserDialogs.Instance.HideLoading();
                                if (sent)
                                {

                                    if (SentItemVerificationCheck)
                                    {
                                        UserDialogs.Instance.ShowLoading("");
                                        if (!string.IsNullOrEmpty(Objectinfo.slodid.ToString()))
                                        {
                                            await SecureStorage.SetAsync("SendSMSSettings", Objectinfo.slodid.ToString());
                                        }
                                        // The same fixed 10 s wait before the number lookup by
                                        // GUID.
                                        await Task.Delay(10000);
                                        await GetMobileNumber(GuidData);
                                        // The SIM details are stored regardless of
                                        // GetMobileNumber's returned string.
                                        await SecureStorage.SetAsync("slodid", Objectinfo.slodid.ToString());
                                        await SecureStorage.SetAsync("Iccid", Objectinfo.Iccid.ToString());
                                        await SecureStorage.SetAsync("imei", Objectinfo.imei.ToString());
                                        await SecureStorage.SetAsync("subscriptionid", Convert.ToString(Objectinfo.subscriptionid));
                                    }
                                    else
                                    {
                                        FirstSimButtonEnable = true;
                                        SecondSimButtonEnable = true;
                                        await UserDialogs.Instance.AlertAsync("SMS token mismatch. Please ensure that signature is disabled in the Messages App.", AppState.BankName, "OK");
                                    }
                                }
                                else
                                {
                                    await UserDialogs.Instance.AlertAsync("SMS was not delieverd, please try again", AppState.BankName, "OK");
                                    FirstSimButtonEnable = true;
                                    SecondSimButtonEnable = true;
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                UserDialogs.Instance.Toast("This sim is not activated or some thing went wrong");
                                FirstSimButtonEnable = true;
                                SecondSimButtonEnable = true;
                            }
                        }
                        else
                        {
                            FirstSimButtonEnable = true;
                            SecondSimButtonEnable = true;
                        }
                    }
                    else
                    {
                        await UserDialogs.Instance.AlertAsync("Poor network connectivity issue" + Environment.NewLine + "Please try again after sometime", AppState.BankName, "OK");
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    await AlertService.ShowDisplayAlert(AppState.BankName, AppState.NETWORK_ERROR, "Try Again", " ");
                    FirstSimButtonEnable = true;
                    SecondSimButtonEnable = true;

                }
            }
            catch (Exception)
            {
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                Acr.UserDialogs.UserDialogs.Instance.Toast("Problem occured while device registration. Please try again. 2");
                FirstSimButtonEnable = true;
            }
        }

        /// <summary>
        /// Marks the session as dual-SIM before pushing the dual-SIM screen. The button is
        /// re-enabled once PushAsync completes, that is, after navigation and not when the screen
        /// closes.
        /// </summary>
        private async void SimSelectionClicked(object obj)
        {
            DualSimButtonEnable = false;
            AppState.IsDual = true;
            await NavigationService.PushAsync(new DualSimScreen());
            DualSimButtonEnable = true;
        }
        /// <summary>
        /// Single-SIM binding: clears the dual flag, loads the SIMs, requires at least one, and
        /// runs the SMS verification with the first SIM's display name. It waits 7 s instead of 6 s
        /// before the sent-items check. The button is re-enabled at the end of every path that gets
        /// past the airplane-mode read.
        /// </summary>
        async void OnClickDeviceBinding(object obj)
        {
            // Read before the try block, so a failure here skips the final re-enable.
            bool aerplanecheck = DependencyService.Get<AerplaneMode>().IsAirplaneModeOn();
            SingleSimButtonEnable = false;
            try
            {
                AppState.IsDual = false;
                var configuredConnectionTypes = CrossConnectivity.Current.ConnectionTypes;
                var cellularType = ConnectionType.Cellular;
                var wifitype = ConnectionType.WiFi;
                var connectivity = CrossConnectivity.Current;
                if (aerplanecheck)
                {
                    await UserDialogs.Instance.ConfirmAsync("Please Switch it of to continue", "You are connected to Aeroplane mode", "OK", "Cancel");
                }
                else if (connectivity.IsConnected && configuredConnectionTypes.Contains(wifitype))
                {
                    await UserDialogs.Instance.ConfirmAsync("Please change connection Type to Cellular ", "You are connected to Wifi Network.", "OK", "Cancel");
                }
                else if (connectivity.IsConnected && configuredConnectionTypes.Contains(cellularType))
                {
                    // Refreshes SimList and the display names; if the platform returned null,
                    // SimList is null and the Count check below throws into the outer catch.
                    await GetSimInfo();
                    // Captured once so the whole flow uses the same display name for GetIccid.
                    var singlesimname = SimOneDisplayName;
                    if (SimList.Count != 0)
                    {
                        Imei = await SecureStorage.GetAsync("IMEI");
                        // Both values come from the "IMEI" key, so the token's device-id part and
                        // IMEI part are equal.
                        DeviceId = await SecureStorage.GetAsync("IMEI");
                        await GetGuid(Imei, DeviceId);
                        if (!string.IsNullOrEmpty(GuidData))
                        {
                            bool sent = false;
                            AppState.smsDelivered = false;

                            if (await UserDialogs.Instance.ConfirmAsync("We need to send an SMS from your phone to verify your Mobile Number.", "Verification", "Send SMS", "Cancel"))
                            {
                                // Inner try so a failure while sending shows an SMS-specific
                                // toast, and control still reaches the final re-enable.
                                try
                                {
                                    // Null when the first display name matches no entry, for
                                    // example when GetSimInfo's switch failed; the slot id read
                                    // after a successful check would then throw into the inner
                                    // catch.
                                    DeviceInfo Objectinfo = GetIccid(singlesimname);
                                    UserDialogs.Instance.ShowLoading("");
                                    string smsresult = await DependencyService.Get<SendSmsInterface>().composeMmsMessage(AppState.SMSKEY + DeviceId + "-" + Imei + "-" + GuidData);
                                    sent = Convert.ToBoolean(smsresult);
                                    UserDialogs.Instance.ShowLoading("");
                                    // Fixed waits of 7 s and 3 s around the sent-items check.
                                    await Task.Delay(7000);
                                    var SentItemVerificationCheck = DependencyService.Get<ISmsVerificationCheck>().SentItemVerification1(AppState.MSG_RECEIPENT, AppState.SMSKEY + DeviceId  + "-" + Imei + "-" + GuidData);
                                    await Task.Delay(3000);
                                    UserDialogs.Instance.HideLoading();
                                    if (sent)
                                    {
                                        if (SentItemVerificationCheck)
                                        {
                                            UserDialogs.Instance.ShowLoading("");
                                            if (!string.IsNullOrEmpty(Objectinfo.slodid.ToString()))
                                            {
                                                await SecureStorage.SetAsync("SendSMSSettings", Objectinfo.slodid.ToString());
                                            }
                                            GetMobileNumber(GuidData);
                                            // Reset again after the number lookup is started.
                                            AppState.smsDelivered = false;
                                            await SecureStorage.SetAsync("slodid", Objectinfo.slodid.ToString());
                                            await SecureStorage.SetAsync("Iccid", Objectinfo.Iccid.ToString());
                                            await SecureStorage.SetAsync("imei", Objectinfo.imei.ToString());
                                            await SecureStorage.SetAsync("subscriptionid", Convert.ToString(Objectinfo.subscriptionid));
                                        }
                                        else
                                        {
                                            await UserDialogs.Instance.AlertAsync("SMS token mismatch. Please ensure that signature is disabled in the Messages App.", AppState.BankName, "OK");
                                        }
                                    }
                                    else
                                    {
                                        await UserDialogs.Instance.AlertAsync("SMS was not delieverd, please try again", AppState.BankName, "OK");
                                    }
                                }
                                catch (Exception ex)
                                {
                                    ex.ToString();
                                    UserDialogs.Instance.Toast("Problem occured while sending SMS to the server. Please try again.");
                                }
                            }
                        }
                        else
                        {
                            await UserDialogs.Instance.AlertAsync("Poor network connectivity issue" + Environment.NewLine + "Please try again after sometime", "Error", "OK");
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.Toast("Sim not found. Please Insert a SIM");
                    }
                }
                else
                {
                    await AlertService.ShowDisplayAlert("Error", AppState.NETWORK_ERROR, "Try Again", " ");
                }
            }
            catch (Exception)
            {
                // Catches failures outside the SMS stage, such as a null SimList, the
                // secure-storage reads or GetGuid errors that escape it.
                UserDialogs.Instance.Toast("Problem occured while device registration. Please try again.");
            }
            // Outside the try, so every path through the handler re-enables the single-SIM button.
            SingleSimButtonEnable = true;
        }

        /// <summary>
        /// Replaces SimList with the platform's SIM list and sets the display names. Example: two
        /// SIMs give both names and numbers; one SIM gives its name and "No Sim" for the second. A
        /// null list gives "Send with Sim1"/"Send with Sim2"; any other count gives "No Sim" for
        /// both.
        /// </summary>
        public async Task GetSimInfo()
        {
            // Clears the list first, so if the platform call throws, SimList stays empty and the
            // switch below takes the default branch.
            SimList.Clear();
            try
            {
                SimList = await Xamarin.Forms.DependencyService.Get<ITelePhoney>().SimCollecInfo();
            }
            catch (Exception)
            {
            }
            // A null list from the platform takes the else branch with the generic labels.
            if (SimList != null)
            {
                try
                {
                    // Counts of zero, three or more fall to the default, so only one or two SIMs
                    // are named.
                    switch (SimList.Count)
                    {
                        case 1:
                            SimOneDisplayName = SimList[0].displayName;
                            Sim1MobNo = SimList[0].mobileno;
                            // Sim2MobNo is not reset in this case and keeps any earlier value.
                            SimtwoDisplayName = "No Sim";
                            break;
                        case 2:
                            SimOneDisplayName = SimList[0].displayName;
                            Sim1MobNo = SimList[0].mobileno;
                            SimtwoDisplayName = SimList[1].displayName;
                            Sim2MobNo = SimList[1].mobileno;
                            break;
                        default:
                            SimOneDisplayName = "No Sim";
                            SimtwoDisplayName = "No Sim";
                            break;

                    }
                }
                catch (Exception)
                {
                    SimOneDisplayName = "No Sim";
                    SimtwoDisplayName = "No Sim";

                }


            }
            else
            {
                SimOneDisplayName = "Send with Sim1";
                SimtwoDisplayName = "Send with Sim2";
            }
        }

        /// <summary>
        /// Asks the platform whether the phone is dual-SIM and stores the answer in IsDual, which
        /// raises a change notification. If the platform call throws, the previous IsDual value is
        /// returned unchanged.
        /// </summary>
        public bool CheckDual()
        {
            try
            {
                var isDualSim = DependencyService.Get<ITelePhoney>().CheckIsDual();
                if (isDualSim)
                {
                    IsDual = true;
                }
                else
                {
                    IsDual = false;
                }
            }
            catch (Exception)
            {
            }
            return IsDual;
        }

        /// <summary>
        /// Requests a device-binding GUID from the server and stores it in GuidData. It acts only
        /// on cellular: Wi-Fi shows a prompt, and no connection does nothing, so GuidData keeps its
        /// old value in both cases. Only deviceid goes into the request; the imei parameter is not
        /// used. It also makes sure a location fix exists before calling the server.
        /// </summary>
        public async Task GetGuid(string imei, string deviceid)
        {
            var configuredConnectionTypes = CrossConnectivity.Current.ConnectionTypes;
            var cellularType = ConnectionType.Cellular;
            var wifitype = ConnectionType.WiFi;
            var connectivity = CrossConnectivity.Current;

            if (connectivity.IsConnected && configuredConnectionTypes.Contains(wifitype))
            {
                UserDialogs.Instance.HideLoading();
                await UserDialogs.Instance.ConfirmAsync(" Please change connection Type to Cellular ", "You are connected to Wifi Network.", "OK", "Cancel");
            }
            else if (connectivity.IsConnected && configuredConnectionTypes.Contains(cellularType))
            {
                try
                {
                    // The loading indicator opened here is hidden on every later branch, including
                    // both catch blocks.
                    UserDialogs.Instance.ShowLoading("");
                    await DeviceBindingScreen.GetCurrentLocation();
                    // A fix of exactly 0,0 counts as no location, which starts the prompts to turn
                    // location on.
                    if ((DeviceBindingScreen.Latitude == 0 && DeviceBindingScreen.Longitude == 0) || (DeviceBindingScreen.Latitude == 0 && DeviceBindingScreen.Longitude == 0))
                    {
                        UserDialogs.Instance.HideLoading();
                        if (await AlertService.ShowDisplayAlert(AppState.BankName, "To continue , let your device turn on location using Google's Location Service.", "Yes", "No"))
                        {
                            DependencyService.Get<IHelper>().DeviceLocationOn();
                            try
                            {
                                await DeviceBindingScreen.GetCurrentLocation();
                                await SecureStorage.SetAsync("locationservice", "true");
                            }
                            catch (Exception ex) { ex.ToString(); }
                        }
                        else
                        {
                            // A second refusal closes the app through the platform helper.
                            if (await AlertService.ShowDisplayAlert(AppState.BankName, "Either Select Yes to Turn on Location or App will Close.", "Yes", "No"))
                            {
                                DependencyService.Get<IHelper>().DeviceLocationOn();
                                try
                                {
                                    await DeviceBindingScreen.GetCurrentLocation();
                                    await SecureStorage.SetAsync("locationservice", "true");
                                }
                                catch (Exception ex) { ex.ToString(); }
                            }
                            else
                            {
                                DependencyService.Get<IHelper>().CloseApp();
                            }
                        }
                    }
                    // The fixed 3 s wait runs whether or not location had to be turned on.
                    await Task.Delay(3000);
                    RestClient client = new RestClient();
                    // The headers are loaded before the request, then the mobile-number header is
                    // set to a fixed value just for this call.
                    await HeaderGlobal.LoadHeader();
                    FSwitchInitDeviceRequest initdevicerequest = new FSwitchInitDeviceRequest()
                    {
                        DeviceId = deviceid,
                    };
                    // Every exit path below, including both catch blocks, sets the header's
                    // MobileNo back to null.
                    HeaderGlobal.Headers.MobileNo = "9999999999";
                    fresponse = await client.Invoke<FSwitchInitDeviceRequest, FResponse>(initdevicerequest, HeaderGlobal.Headers, "N");
                    if (fresponse != null)
                    {
                        if (fresponse.Error != null)
                        {
                            // An error code of 0 means success; only then is the body
                            // deserialized.
                            if (fresponse.Error.Code == 0)
                            {
                                deviceresponse = JsonConvert.DeserializeObject<InitializeDeviceResponse>(fresponse.Body);
                                if (deviceresponse != null)
                                {
                                    // The only place GuidData receives a new value.
                                    GuidData = deviceresponse.DeviceBindingGuid;
                                    UserDialogs.Instance.HideLoading();
                                    HeaderGlobal.Headers.MobileNo = null;
                                }
                                else
                                {
                                    HeaderGlobal.Headers.MobileNo = null;
                                    UserDialogs.Instance.HideLoading();
                                    await AlertService.ShowErrorAlert(fresponse.Error.Message);
                                }
                            }
                            else
                            {
                                HeaderGlobal.Headers.MobileNo = null;
                                UserDialogs.Instance.HideLoading();
                                await AlertService.ShowErrorAlert(fresponse.Error.Message);
                            }
                        }
                        else
                        {
                            HeaderGlobal.Headers.MobileNo = null;
                            UserDialogs.Instance.HideLoading();
                            await AlertService.ShowErrorAlert(fresponse.Error.Message);
                        }
                    }
                    else
                    {

                        HeaderGlobal.Headers.MobileNo = null;
                        UserDialogs.Instance.HideLoading();
                        await AlertService.ShowErrorAlert(fresponse.Error.Message);
                    }
                }
                catch (RestClientException)
                {
                    HeaderGlobal.Headers.MobileNo = null;
                    UserDialogs.Instance.HideLoading();
                }
                catch (Exception ex)
                {
                    HeaderGlobal.Headers.MobileNo = null;
                    ex.ToString();
                    UserDialogs.Instance.HideLoading();
                }

            }
        }

        /// <summary>
        /// Returns the first SimList entry whose displayName equals the given name, or null if none
        /// does; when two SIMs share a display name, the first one is always returned.
        /// </summary>
        public DeviceInfo GetIccid(string _displayname)
        {
            return SimList.FirstOrDefault(x => x.displayName == _displayname);
        }

        /// <summary>
        /// Asks the server for the mobile number tied to the GUID and returns "true" or "false" as
        /// text. On success it sets the header MobileNo, saves the number under "MobileNumber",
        /// reloads the headers, shows the number and, if the user confirms, opens the registration
        /// screen. Every failure hides the loading indicator, shows an alert and returns "false".
        /// Callers in this class do not read the result.
        /// </summary>
        public async Task<String> GetMobileNumber(string GuidData)
        {
            try
            {
                var configuredConnectionTypes = CrossConnectivity.Current.ConnectionTypes;
                var cellularType = ConnectionType.Cellular;
                var wifitype = ConnectionType.WiFi;
                var connectivity = CrossConnectivity.Current;
                // Wi-Fi ends the lookup at once with "false".
                if (connectivity.IsConnected && configuredConnectionTypes.Contains(wifitype))
                {
                    await UserDialogs.Instance.ConfirmAsync(" Please change connection Type to Cellular ", "You are connected to Wifi Network.", "OK", null);
                    return "false";
                }
                // The check field is "1" throughout this class, so the else branch returning
                // "false" is taken only if it is set to null elsewhere.
                if (check != null)
                {
                    if (connectivity.IsConnected && configuredConnectionTypes.Contains(cellularType))
                    {
                        try
                        {
                            RestClient Service = new RestClient();
                            FSwitchGetPhoneNumberRequest GetPhonenumberrequest = new FSwitchGetPhoneNumberRequest()
                            {
                                Guid = GuidData,
                            };
                            // The header's mobile number is set to the same fixed value as in
                            // GetGuid for this lookup; unlike GetGuid, it is not cleared
                            // afterwards, and success replaces it with the returned number.
                            HeaderGlobal.Headers.MobileNo = "9999999999";
                            fresponse = await Service.Invoke<FSwitchGetPhoneNumberRequest, FResponse>(GetPhonenumberrequest, HeaderGlobal.Headers, "N");
                            if (fresponse != null)
                            {
                                if (fresponse.Error != null)
                                {
                                    // An error code of 0 means success, as in GetGuid.
                                    if (fresponse.Error.Code == 0)
                                    {
                                        phonenummberresponse = JsonConvert.DeserializeObject<FSwitchGetPhoneNumberResponse>(fresponse.Body);
                                        if (phonenummberresponse != null)
                                        {
                                            // An empty number in a successful response counts as
                                            // "not found".
                                            if (!string.IsNullOrEmpty(phonenummberresponse.MobileNo))
                                            {
                                                UserDialogs.Instance.HideLoading();
                                                // The header gets the returned number before it is
                                                // stored and before LoadHeader runs.
                                                HeaderGlobal.Headers.MobileNo = phonenummberresponse.MobileNo;
                                                await SecureStorage.SetAsync("MobileNumber", phonenummberresponse.MobileNo);
                                                await HeaderGlobal.LoadHeader();
                                                // Both choices in this dialog reach the final "true"
                                                // return; only OK navigates.
                                                if (await AlertService.ShowLogout("Success", "Your Mobile Number is " + phonenummberresponse.MobileNo + " is successfully validated", "OK", "Cancel"))
                                                {
                                                    await NavigationService.PushAsync(new MobileNumberVerificationScreen("User Registration"));
                                                }
                                                else
                                                {
                                                    UserDialogs.Instance.HideLoading();
                                                }
                                            }
                                            else
                                            {
                                                UserDialogs.Instance.HideLoading();
                                                await AlertService.ShowAsync("Failure", "Mobile number not found for this device", "Ok");
                                                return "false";
                                            }
                                        }
                                        else
                                        {
                                            UserDialogs.Instance.HideLoading();
                                            await AlertService.ShowErrorAlert(fresponse.Error.Message);
                                            return "false";
                                        }
                                    }
                                    else
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        await AlertService.ShowErrorAlert(fresponse.Error.Message);
                                        return "false";
                                    }
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await AlertService.ShowAsync("Error", "Problem while device registration. Please try again.", "OK");
                                    return "false";
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await AlertService.ShowAsync("Error", "Problem while device registration. Please try again.", "OK");
                                return "false";
                            }
                        }
                        catch (Exception ex)
                        {
                            UserDialogs.Instance.HideLoading();
                            await AlertService.ShowAsync("Error", "Problem while device registration. Please try again.", "OK");
                            ex.ToString();
                            return "false";
                        }

                    }
                    else
                    {
                        // Reached when connected without Wi-Fi or cellular, or when not connected
                        // at all.
                        UserDialogs.Instance.HideLoading();
                        UserDialogs.Instance.HideLoading();
                        await AlertService.ShowAsync("Error", "Problem while device registration. Please try again.", "OK");
                        return "false";
                    }
                }
                else
                {
                    return "false";
                }
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowAsync("Error", "Problem while device registration. Please try again.", "OK");
                ex.ToString();
                return "false";
            }
            // Reached only from the successful lookup, whether the user chose OK or Cancel in the
            // success dialog.
            return "true";
        }
    }
}
