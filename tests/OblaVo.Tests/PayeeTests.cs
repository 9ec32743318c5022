using System.Linq;
using System.Threading;
using Xamarin.Forms.TextPlatform;
using Xunit;

namespace OblaVo.Tests
{
    [Collection("Bank")]
    public class PayeeTests
    {
        readonly BankFixture bank;
        public PayeeTests(BankFixture bank) => this.bank = bank.Reset();

        BankServer.Customer Asha => bank.Bank.ByCustNo("100001");

        /// <summary>Logs Asha in, closes the advertisement and opens "Manage Beneficiary".</summary>
        TextScreen ManageBeneficiary()
        {
            var screen = AppHarness.Login(bank);
            screen.Back();
            Assert.Contains("== PayeeTypeSelectionOptionScreen", screen.Tap("Manage Beneficiary"));
            return screen;
        }

        /// <summary>The app shows the bank's "details verified" for 2 s (its Task.Delay) before it asks for the OTP.</summary>
        static string OtpRequested(TextScreen screen)
        {
            for (int i = 0; i < 30; i++)
            {
                var shown = screen.Render();
                if (shown.Contains("Enter OTP") && shown.Contains("== Notification: SMS")) return shown;
                Thread.Sleep(100);
            }
            return screen.Render();
        }

        /// <summary>IMPS Beneficiary → Add Within Bank Beneficiary, filled in, up to the OTP.</summary>
        static string AddWithinBank(TextScreen screen, string name, string account, string tpin)
        {
            screen.Tap("IMPS\nBeneficiary");
            Assert.Contains("Add Within Bank Beneficiary", screen.Tap("Within Bank\nBeneficiary#1"));
            screen.Type("Enter Beneficiary Name", name);
            screen.Type("Enter Beneficiary Account Number", account);
            screen.Type("Confirm Beneficiary Account Number", account);
            screen.Pick("Account Type", "Saving Bank Account");
            screen.Type("Enter TPIN", tpin);
            screen.Tap("Add Beneficiary");
            return OtpRequested(screen);
        }

        [Fact]
        public void AWithinBankPayeeIsAddedWithTheOtpFromTheSmsAndListedNextTime()
        {
            var screen = ManageBeneficiary();
            var otp = AppHarness.Otp(AddWithinBank(screen, "Ravi Kumar", "002200100000201", "5678"));
            screen.Type("Enter OTP", otp);
            Assert.Contains("Beneficiary added successfully", screen.Tap("Submit"));

            var payee = Asha.Payees.Single(p => p.accountNumber == "002200100000201");
            Assert.Equal(("A2A", "Ravi Kumar", "OBLV0000022"), (payee.payeeSubType, payee.payeeName, payee.ifscCode));
            screen.Tap("OK");
            screen.Tap("IMPS\nBeneficiary");
            Assert.Contains("Ravi Kumar", screen.Tap("Within Bank\nBeneficiary#2"));
        }

        [Fact]
        public void AnImpsPayeeIsCheckedByIfscAndNameLookupThenAdded()
        {
            var screen = ManageBeneficiary();
            screen.Tap("IMPS\nBeneficiary");
            screen.Tap("Other Bank\nBeneficiary#1");
            screen.Type("Enter Beneficiary Account Number", "099901500123");
            screen.Type("Confirm Beneficiary Account Number", "099901500123");
            screen.Type("Enter Beneficiary IFSC Code", "ICIC0000999");
            var validated = screen.Tap("Validate Account Number");
            Assert.Contains("ICICI Bank", validated);
            Assert.Contains("Payee name as per beneficiary bank \nArjun Mehta", validated);
            screen.Type("Enter TPIN", "5678");
            screen.Tap("Add Beneficiary");
            screen.Type("Enter OTP", AppHarness.Otp(OtpRequested(screen)));
            Assert.Contains("Beneficiary added successfully", screen.Tap("Submit"));

            var payee = Asha.Payees.Single(p => p.accountNumber == "099901500123");
            Assert.Equal(("MBINTER", "P2A", "Arjun Mehta", "ICIC0000999"), (payee.payeeType, payee.payeeSubType, payee.payeeName, payee.ifscCode));
        }

        [Fact]
        public void ANeftPayeeIsAddedFromItsListWithTheOtp()
        {
            var screen = ManageBeneficiary();
            Assert.Contains("Lakshmi Nair", screen.Tap("NEFT and RTGS\nBeneficiary"));
            Assert.Contains("== AddBeneNeftRtgsScreen", screen.Tap("Add\n Beneficiary"));
            screen.Type("Accno", "50100123456789");
            screen.Type("InterconfirmAccNo", "50100123456789");
            screen.Type("ifsc", "HDFC0001234");
            Assert.Contains("Vikram Shah", screen.Tap("Validate Account Number"));
            screen.Type("address", "Koregaon Park Pune");
            screen.Type("tpin", "5678");
            screen.Tap("Add Beneficiary#2");
            screen.Type("Enter OTP", AppHarness.Otp(OtpRequested(screen)));
            Assert.Contains("Beneficiary added successfully", screen.Tap("Submit"));

            var payee = Asha.NeftPayees.Single(p => p.BenefAccNo == "50100123456789");
            Assert.Equal(("Vikram Shah", "HDFC0001234", "Koregaon Park Pune", "NEFTRTGS"), (payee.LongName, payee.IfscCode, payee.Address, payee.Type));
        }

        [Fact]
        public void PayeesAreDeletedFromTheirListsAndGoneNextTime()
        {
            var screen = ManageBeneficiary();
            screen.Tap("IMPS\nBeneficiary");
            Assert.Contains("Meera Iyer", screen.Tap("Within Bank\nBeneficiary#2"));
            Assert.Contains("Do you want to delete this beneficiary", screen.Tap("Meera Iyer > Delete Payee"));
            Assert.Contains("Payee Deleted Successfully", screen.Answer("Ok"));
            Assert.DoesNotContain(Asha.Payees, p => p.payeeName == "Meera Iyer");
            screen.Tap("OK");
            screen.Tap("IMPS\nBeneficiary");
            Assert.DoesNotContain("Meera Iyer", screen.Tap("Within Bank\nBeneficiary#2"));

            screen.Back();
            screen.Back();
            screen.Tap("NEFT and RTGS\nBeneficiary");
            screen.Tap("Delete Payee");
            screen.Answer("Ok");
            Assert.Empty(Asha.NeftPayees);
        }

        // Rules the payee jobs rest on.

        [Fact]
        public void AWrongOtpAddsNoPayee()
        {
            var screen = ManageBeneficiary();
            var otp = AppHarness.Otp(AddWithinBank(screen, "Ravi Kumar", "002200100000201", "5678"));
            screen.Type("Enter OTP", otp == "111111" ? "222222" : "111111");
            Assert.Contains("Invalid OTP", screen.Tap("Submit"));
            Assert.DoesNotContain(Asha.Payees, p => p.accountNumber == "002200100000201");
        }

        [Fact]
        public void AWrongTpinOrAnUnknownAccountIsRefusedBeforeAnyOtp()
        {
            var screen = ManageBeneficiary();
            screen.Tap("IMPS\nBeneficiary");
            screen.Tap("Within Bank\nBeneficiary#1");
            screen.Type("Enter Beneficiary Name", "Ravi Kumar");
            screen.Type("Enter Beneficiary Account Number", "002200100000201");
            screen.Type("Confirm Beneficiary Account Number", "002200100000201");
            screen.Pick("Account Type", "Saving Bank Account");
            screen.Type("Enter TPIN", "1111");
            Assert.Contains("Invalid TPIN", screen.Tap("Add Beneficiary"));

            Assert.Contains("== ManageBeneficiary", screen.Tap("OK"));
            screen.Tap("Within Bank\nBeneficiary#1");
            screen.Type("Enter Beneficiary Name", "Nobody Known");
            screen.Type("Enter Beneficiary Account Number", "009900100000999");
            screen.Type("Confirm Beneficiary Account Number", "009900100000999");
            Assert.Contains("Invalid account number", screen.Pick("Account Type", "Saving Bank Account"));
            Assert.DoesNotContain(bank.Bank.Sms, s => s.Text.Contains("beneficiary"));
            Assert.Equal(3, Asha.Payees.Count);
        }
    }
}
