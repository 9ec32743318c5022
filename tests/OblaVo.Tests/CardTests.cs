using System.Linq;
using BankServer;
using Xamarin.Forms.TextPlatform;
using Xunit;

namespace OblaVo.Tests
{
    [Collection("Bank")]
    public class CardTests
    {
        readonly BankFixture bank;
        public CardTests(BankFixture bank) => this.bank = bank.Reset();

        Customer Asha => bank.Bank.ByCustNo("100001");
        Card Card => Asha.Cards[0];

        /// <summary>Asha logs in, closes the advertisement and opens a service of the dashboard's Services tab.</summary>
        TextScreen Open(string service)
        {
            var screen = AppHarness.Login(bank);
            screen.Back();
            screen.Tap("othersevices");
            screen.Tap(service);
            return screen;
        }

        /// <summary>The card controller's page of Asha's card, then one of its actions.</summary>
        TextScreen OpenCard(string action)
        {
            var screen = Open("Card Controller");
            Assert.Contains("459156XXXXXX1001", screen.Render());
            screen.Tap(action);
            return screen;
        }

        static string BlockCard(TextScreen screen, bool rightOtp = true)
        {
            screen.Tap("Proceed");
            var sms = screen.Answer("Yes");
            screen.Type("Enter OTP", rightOtp ? AppHarness.Otp(sms) : "111111");
            return screen.Tap("Submit OTP");
        }

        static string SetGreenPin(TextScreen screen, string expiry)
        {
            screen.Type("Expiry Date (MM/YY)", expiry);
            screen.Type("Enter New  Pin", "4321");
            screen.Type("Confirm New Pin", "4321");
            return screen.Tap("Change Pin");
        }

        static string Withdraw(TextScreen screen, string amount, string tpin)
        {
            screen.Pick("accountlist", "001100100000101");
            screen.Type("Amount", amount);
            screen.Type("Enter TPIN", tpin);
            var sms = screen.Tap("Submit");
            screen.Type("Enter OTP", AppHarness.Otp(sms));
            return screen.Tap("Submit");
        }

        [Fact]
        public void BlockingTheCardHotListsIt()
        {
            var screen = OpenCard("Block Card");

            Assert.Contains("Your card 459156XXXXXX1001 is blocked", BlockCard(screen));
            Assert.True(Card.Blocked);
            screen.Tap("OK");
            screen.Tap("othersevices");
            Assert.Contains("001100100000101\nBLOCKED\n", screen.Tap("Card Controller").Replace("\r", ""));
        }

        [Fact]
        public void DeactivatingTheCardAfterItsOtp()
        {
            var screen = OpenCard("Card Status");
            screen.Type("Expiry Date (MM/YY)", "08/29");
            screen.Type("CVV", "123");
            var sms = screen.Tap("Inactivate");
            screen.Type("Enter OTP", AppHarness.Otp(sms));

            var result = screen.Tap("Submit OTP");

            Assert.Contains("Your card status has been changed successfully", result);
            Assert.Contains("[Activate]", result);
            Assert.Equal("Inactive", Card.Status);
        }

        [Fact]
        public void TurningTheAtmChannelOff()
        {
            var screen = OpenCard("Enable / Disable Channels");
            screen.Toggle("atmChange");
            screen.Toggle("atmOn");
            screen.Type("Expiry Date (MM/YY)", "08/29");
            screen.Type("CVV", "123");
            var sms = screen.Tap("Update");
            screen.Type("Enter OTP", AppHarness.Otp(sms));

            Assert.Contains("Updated: ATM disabled", screen.Tap("Submit OTP"));
            Assert.False(Card.AtmOn);
            Assert.True(Card.PosOn && Card.EcomOn);
        }

        [Fact]
        public void ChangingTheAtmLimit()
        {
            var screen = OpenCard("Card Limit");
            screen.Tap("ATM Limit");
            screen.Type("ATM Limit", "30000");
            var sms = screen.Tap("Change Limit");
            screen.Type("Enter OTP", AppHarness.Otp(sms));

            var result = screen.Tap("Submit");

            Assert.Contains("Updated: ATM limit Rs. 30000", result);
            Assert.Contains("Current Limit: ₹30,000.00", result);
            Assert.Equal(30000, Card.AtmLimit);
        }

        [Fact]
        public void SettingTheGreenPinOfTheCardFoundByMobileValidation()
        {
            var screen = Open("Set Green PIN");
            Assert.Contains("[entry maskcardnumber: 4591XXXXXXXX1001]", screen.Render());
            var sms = SetGreenPin(screen, "08/29");
            screen.Type("Enter OTP", AppHarness.Otp(sms));

            var result = screen.Tap("Submit");

            Assert.Contains("The PIN of your card 459156XXXXXX1001 is set", result);
            Assert.Equal(Bank.Hash("4321"), Card.PinHash);
        }

        [Fact]
        public void CardTransactionsAreThoseOfTheCardsAccount()
        {
            var screen = OpenCard("Card Transactions");

            var list = screen.Render();
            Assert.Contains("== CardTransactionsScreen", list);
            Assert.Contains("Salary January", list);
            Assert.Contains("₹32,000.00", list);
            Assert.Equal("001100100000101", Card.Account);
        }

        [Fact]
        public void DebitCardRequestIsRegistered()
        {
            var screen = Open("Debit Card Request");
            screen.Pick("Select Account Number", "001100100000101");
            screen.Pick("Reason", "Card lost");
            screen.Toggle("Deliver to the Registered Address");
            screen.Toggle("termscheck");

            var result = screen.Tap("Submit");

            var request = Assert.Single(Asha.Accounts[0].DebitCardRequests);
            Assert.Equal("Card lost", request.Reason);
            Assert.StartsWith("12 MG Road, Pune", request.DeliveryAddress);
            Assert.Contains($"Your debit card request (Card lost) for account 001100100000101 is registered, reference {request.Reference}", result);
        }

        [Fact]
        public void CardlessCashDebitsTheAccountAndIsListed()
        {
            var before = Asha.Accounts[0].Balance;
            var screen = Open("Cardless Cash");

            Assert.Contains("OTP validated successfully", Withdraw(screen, "2000", "5678"));
            Assert.Equal(before - 2000, Asha.Accounts[0].Balance);
            Assert.Equal("Cardless cash withdrawal", Asha.Accounts[0].Ledger.Last().Description);
            screen.Answer("OK");
            var history = screen.Tap("refres");
            Assert.Contains("== Popup: CardlessCashWithdrawalPopup", history);
            Assert.Contains("001100100000101\n  Transaction Status: Approved\n  2000", history.Replace("\r", ""));
        }

        // The rules the card jobs rest on.

        [Fact]
        public void AWrongOtpDoesNotBlockTheCard()
        {
            var result = BlockCard(OpenCard("Block Card"), rightOtp: false);

            Assert.Contains("Invalid OTP", result);
            Assert.False(Card.Blocked);
        }

        [Fact]
        public void AWrongCvvDoesNotChangeTheCardStatus()
        {
            var screen = OpenCard("Card Status");
            screen.Type("Expiry Date (MM/YY)", "08/29");
            screen.Type("CVV", "999");
            var sms = screen.Tap("Inactivate");
            screen.Type("Enter OTP", AppHarness.Otp(sms));

            Assert.Contains("Invalid card details", screen.Tap("Submit OTP"));
            Assert.Equal("Active", Card.Status);
        }

        [Fact]
        public void ALimitOverTheMaximumIsNotSent()
        {
            var screen = OpenCard("Card Limit");
            screen.Tap("ATM Limit");

            var result = screen.Type("ATM Limit", "60000");
            Assert.Contains("Limit should not exceed 50000", result);
            Assert.DoesNotContain("Enter OTP", screen.Tap("Change Limit"));
            Assert.Equal(20000, Card.AtmLimit);
        }

        [Fact]
        public void AGreenPinNeedsTheCardsExpiry()
        {
            Assert.Contains("Invalid card expiry date", SetGreenPin(Open("Set Green PIN"), "09/29"));
            Assert.DoesNotContain(bank.Bank.Sms, m => m.Text.Contains("setting the PIN"));
            Assert.Null(Card.PinHash);
        }

        [Fact]
        public void CardlessCashWithAWrongTpinIsRefused()
        {
            var before = Asha.Accounts[0].Balance;

            Assert.Contains("Invalid TPIN", Withdraw(Open("Cardless Cash"), "2000", "1111"));
            Assert.Equal(before, Asha.Accounts[0].Balance);
            Assert.Empty(Asha.CardlessWithdrawals);
        }
    }
}
