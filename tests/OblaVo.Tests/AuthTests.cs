using System;
using System.Collections.Generic;
using BankServer;
using Xamarin.Essentials;
using Xamarin.Forms.TextPlatform;
using Xunit;

namespace OblaVo.Tests
{
    [Collection("Bank")]
    public class AuthTests
    {
        readonly BankFixture bank;
        public AuthTests(BankFixture bank) => this.bank = bank.Reset();

        Customer Asha => bank.Bank.ByCustNo("100001");

        // A fresh phone from the welcome screen to device binding's SMS, open in the messaging app.
        static TextScreen ToBindingSms(string sim)
        {
            AppHarness.FreshDevice();
            var screen = AppHarness.Start();
            screen.Toggle("termsnconditionCheck");
            screen.Tap("Proceed");
            screen.Tap("Let me choose my SIM");
            screen.Tap(sim.Replace(" SIM", "  SIM"));
            Assert.Contains("== Messages: To 9000000000", screen.Answer("Send SMS"));
            return screen;
        }

        // Device binding sent from the SIM and accepted: MobileNumberVerificationScreen.
        static TextScreen Bind(string sim)
        {
            var screen = ToBindingSms(sim);
            Assert.Contains("successfully validated", screen.Answer("Send from " + sim));
            Assert.Contains("== MobileNumberVerificationScreen", screen.Answer("OK"));
            return screen;
        }

        static string SetPin(TextScreen screen, string current, string pin)
        {
            screen.Type("currentPin", current);
            screen.Type("newPin", pin);
            screen.Type("confirmPin", pin);
            return screen.Tap("Submit");
        }

        static string WrongOtp(string otp) => ((int.Parse(otp) + 1) % 1000000).ToString("D6");

        [Fact]
        public void DeviceBindingSendsTheSmsFromTheChosenSimAndTheBankAnswersItsNumber()
        {
            var screen = ToBindingSms("Jio SIM 2");
            Assert.Contains("Your Mobile Number is 9123456780 is successfully validated", screen.Answer("Send from Jio SIM 2"));
            Assert.Contains("== MobileNumberVerificationScreen", screen.Answer("OK"));

            var guid = Assert.Single(bank.Bank.Devices.Values);
            Assert.Contains(bank.Bank.Sms, s => s.Sender == "9123456780" && s.Recipient == Bank.Gateway && s.Text.EndsWith("-" + guid));
            Assert.Equal("9123456780", SecureStorage.GetAsync("MobileNumber").Result);
        }

        [Fact]
        public void RegisteredCustomerSetsMpinAndTpinThenLogsIn()
        {
            var screen = Bind("Airtel SIM 1");
            screen.Type("Enter Customer ID", "100004");
            Assert.Contains("Set M-PIN", screen.Tap("Proceed"));
            Assert.Contains("MPIN changed successfully", SetPin(screen, "0000", "2468"));
            screen.Tap("OK");
            Assert.Contains("Set T-PIN", screen.Render());
            var login = SetPin(screen, "0000", "1357");
            Assert.Contains("TPIN changed successfully", login);
            Assert.Contains("== LoginScreen", login);
            screen.Tap("OK");

            var kiran = bank.Bank.ByCustNo("100004");
            Assert.Equal("Active", kiran.Registration);
            Assert.Equal(Bank.Hash("2468"), kiran.MpinHash);
            Assert.Equal(Bank.Hash("1357"), kiran.TpinHash);
            screen.Type("mpinOne", "2468");
            Assert.Contains("001100100000401", screen.Render());
            Assert.NotNull(kiran.AccessToken);
        }

        [Fact]
        public void UnregisteredCustomerRegistersOnlineWithDebitCardAndOtp()
        {
            var screen = Bind("Jio SIM 2");
            screen.Type("Enter Customer ID", "100002");
            Assert.Contains("You are not registered for mobile banking", screen.Tap("Proceed"));
            Assert.Contains("== OnlineRegistration", screen.Answer("Yes"));
            screen.Type("Enter your debit card no.", "4591560000002001");
            screen.Type("Expiry Date (MM/YY)", "11/28");
            screen.Type("Enter OTP", AppHarness.Otp(screen.Tap("Submit")));
            Assert.Contains("You are registered for mobile banking", screen.Tap("Submit OTP"));
            Assert.Contains("Set M-PIN", screen.Answer("Ok"));

            var ravi = bank.Bank.ByCustNo("100002");
            Assert.Equal("Registered", ravi.Registration);
            Assert.Null(ravi.MpinHash);
        }

        [Fact]
        public void MpinAndTpinAreChangedFromTheDashboardAndTheFlyout()
        {
            var screen = AppHarness.Login(bank);
            screen.Back();
            screen.Tap("profilepage");
            screen.Tap("Change MPIN");
            Assert.Contains("MPIN changed successfully", SetPin(screen, "1234", "2468"));
            Assert.Equal(Bank.Hash("2468"), Asha.MpinHash);

            screen = AppHarness.Login(bank, mpin: "2468");
            screen.Back();
            screen.Tap("Menu");
            screen.Tap("Change PIN");
            Assert.Contains("Set T-PIN", screen.Tap("Change TPIN"));
            Assert.Contains("TPIN changed successfully", SetPin(screen, "5678", "1357"));
            Assert.Equal(Bank.Hash("1357"), Asha.TpinHash);
        }

        [Fact]
        public void ForgottenPinIsResetWithDebitCardAndOtp()
        {
            var screen = AppHarness.Login(bank, mpin: null);
            Assert.Contains("== ForgetPinScreen", screen.Tap("Forgot M-PIN / T-PIN ?"));
            screen.Type("Enter Customer ID", "100001");
            screen.Type("Enter your debit card no.", "4591560000001001");
            screen.Type("Expiry Date (MM/YY)", "08/29");
            screen.Type("Enter OTP", AppHarness.Otp(screen.Tap("Submit")));
            Assert.Contains("Your details are verified", screen.Tap("Submit OTP"));
            Assert.Contains("Set M-PIN", screen.Answer("Ok"));
            Assert.Null(Asha.MpinHash);
            SetPin(screen, "0000", "2468");
            screen.Tap("OK");
            Assert.Contains("== LoginScreen", SetPin(screen, "0000", "1357"));

            Assert.Equal(Bank.Hash("2468"), Asha.MpinHash);
            Assert.Equal(Bank.Hash("1357"), Asha.TpinHash);
        }

        [Fact]
        public void LoginWithMpinOpensTheDashboardWithTheCustomersAccounts()
        {
            var dashboard = AppHarness.Login(bank).Render();

            Assert.Contains("== DashboardScreen", dashboard);
            Assert.Contains("100001", dashboard);
            Assert.Contains(Asha.Primary.Number, dashboard);
            Assert.NotNull(Asha.LastLogin);
            Assert.Equal(Asha.AccessToken, SecureStorage.GetAsync("accessToken").Result);
        }

        [Fact]
        public void LoginWithFingerprintOpensTheDashboard()
        {
            var screen = AppHarness.Login(bank, mpin: null);
            Assert.Contains("== Fingerprint: Mobile Banking", screen.Tap("fingerprint.png"));
            var dashboard = screen.Answer("Touch the sensor");

            Assert.Contains("== DashboardScreen", dashboard);
            Assert.Contains(Asha.Primary.Number, dashboard);
            Assert.NotNull(Asha.AccessToken);
        }

        [Fact]
        public void LogoutFromTheFlyoutTheBackButtonAndTheProfileReturnsToLogin()
        {
            var screen = AppHarness.Login(bank);
            screen.Back();
            screen.Tap("Menu");
            screen.Tap("Logout");
            Assert.Contains("== LoginScreen", screen.Answer("Ok"));
            var first = Asha.AccessToken;

            screen.Type("mpinOne", "1234");
            screen.Back();
            Assert.Contains("Do you want to logout?", screen.Back());
            Assert.Contains("== LoginScreen", screen.Answer("Ok"));

            screen.Type("mpinOne", "1234");
            screen.Back();
            screen.Tap("profilepage");
            screen.Tap("Logout");
            Assert.Contains("== LoginScreen", screen.Answer("OK"));
            Assert.NotEqual(first, Asha.AccessToken);
        }

        // Rules and error paths of the jobs above.

        [Fact]
        public void UnsentBindingSmsLeavesTheDeviceUnbound()
        {
            var screen = ToBindingSms("Airtel SIM 1");
            Assert.Contains("SMS token mismatch", screen.Answer("Cancel"));

            Assert.Null(bank.Bank.BoundMobile(Assert.Single(bank.Bank.Devices.Values)));
            Assert.DoesNotContain(bank.Bank.Sms, s => s.Recipient == Bank.Gateway);
        }

        [Fact]
        public void CustomerIdIsCheckedByThePageAndByTheBank()
        {
            var screen = Bind("Airtel SIM 1");
            screen.Type("Enter Customer ID", "123");
            Assert.Contains("Customer ID should not be less than 5", screen.Tap("Proceed"));
            screen.Type("Enter Customer ID", "999999");
            var invalid = screen.Tap("Proceed");
            Assert.Contains("== Popup: ErrorPopup", invalid);
            Assert.Contains("Invalid customer", invalid);
            screen.Tap("OK");

            screen.Type("Enter Customer ID", "100001");
            Assert.Contains("== LoginScreen", screen.Tap("Proceed"));
            Assert.Equal(Bank.Hash("1234"), Asha.MpinHash);
        }

        [Fact]
        public void RegistrationChecksTheCardTheBranchTokenAndTheOtp()
        {
            var screen = Bind("Jio SIM 2");
            screen.Type("Enter Customer ID", "100002");
            screen.Tap("Proceed");
            screen.Answer("Yes");
            screen.Type("Enter your debit card no.", "4591560000002001");
            screen.Type("Expiry Date (MM/YY)", "12/28");
            Assert.Contains("Invalid debit card details", screen.Tap("Submit"));
            screen.Tap("OK");

            screen.Pick("optionList", "Branch Token");
            screen.Type("Enter Branch Token", "999999");
            Assert.Contains("Invalid branch token", screen.Tap("Submit"));
            screen.Tap("OK");
            screen.Type("Enter Branch Token", "220045");
            screen.Type("Enter OTP", WrongOtp(AppHarness.Otp(screen.Tap("Submit"))));
            Assert.Contains("Invalid OTP", screen.Tap("Submit OTP"));

            Assert.Equal("Unregistered", bank.Bank.ByCustNo("100002").Registration);
        }

        [Fact]
        public void PinChangeNeedsEveryBoxMatchingNewPinsAndTheCurrentPin()
        {
            var screen = AppHarness.Login(bank);
            screen.Back();
            screen.Tap("profilepage");
            screen.Tap("Change MPIN");
            Assert.Contains("Please enter the current MPIN", screen.Tap("Submit"));
            screen.Answer("OK");
            screen.Type("currentPin", "1234");
            screen.Type("newPin", "2468");
            screen.Type("confirmPin", "2469");
            Assert.Contains("new MPIN and confirm MPIN mismatch", screen.Tap("Submit"));
            screen.Answer("OK");
            Assert.Contains("Invalid current MPIN", SetPin(screen, "1111", "2468"));

            Assert.Equal(Bank.Hash("1234"), Asha.MpinHash);
        }

        [Fact]
        public void PinResetRefusesACardNotLinkedAndAWrongOtp()
        {
            var screen = AppHarness.Login(bank, mpin: null);
            screen.Tap("Forgot M-PIN / T-PIN ?");
            screen.Type("Enter Customer ID", "100001");
            screen.Type("Enter your debit card no.", "4591560000009999");
            screen.Type("Expiry Date (MM/YY)", "08/29");
            Assert.Contains("Debit Card not linked to Customer ID.", screen.Tap("Submit"));
            screen.Tap("OK");
            screen.Type("Enter your debit card no.", "4591560000001001");
            screen.Type("Enter OTP", WrongOtp(AppHarness.Otp(screen.Tap("Submit"))));
            Assert.Contains("Invalid OTP", screen.Tap("Submit OTP"));

            Assert.Equal(Bank.Hash("1234"), Asha.MpinHash);
        }

        [Fact]
        public void WrongMpinIsRefusedAndTheBoxesAreCleared()
        {
            var screen = AppHarness.Login(bank, mpin: "9999").Render();

            Assert.Contains("== Popup: ErrorPopup", screen);
            Assert.Contains("Invalid MPIN", screen);
            Assert.Contains("[entry mpinFour: ]", screen);
            Assert.Null(Asha.AccessToken);
        }

        [Fact]
        public void OutdatedAppIsRefusedAtLogin()
        {
            bank.Bank.AppVersions = new List<string> { "2.0.0" };
            var screen = AppHarness.Login(bank).Render();

            Assert.Contains("You are using an outdated application", screen);
            Assert.Contains("== LoginScreen", screen);
            Assert.Null(Asha.AccessToken);
        }

        [Fact]
        public void CancelledFingerprintLeavesTheUserOnLogin()
        {
            var screen = AppHarness.Login(bank, mpin: null);
            screen.Tap("fingerprint.png");

            Assert.Contains("== LoginScreen", screen.Answer("Cancel"));
            Assert.Null(Asha.AccessToken);
        }

        [Fact]
        public void SessionEndsAfterTwentyMinutesWithoutInteraction()
        {
            var screen = AppHarness.Login(bank);
            screen.Back();
            screen.Wait(TimeSpan.FromMinutes(19));
            screen.Tap("profilepage");
            Assert.Contains("== DashboardScreen", screen.Wait(TimeSpan.FromMinutes(19)));

            var expired = screen.Wait(TimeSpan.FromMinutes(2));
            Assert.Contains("== LoginScreen", expired);
            Assert.Contains("Your session has expired", expired);
        }
    }
}
