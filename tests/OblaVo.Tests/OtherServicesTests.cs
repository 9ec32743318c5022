using System.Linq;
using Xamarin.Forms.TextPlatform;
using Xunit;

namespace OblaVo.Tests
{
    [Collection("Bank")]
    public class OtherServicesTests
    {
        const string Savings = "001100100000101", Current = "001100200000102";
        readonly BankFixture bank;
        public OtherServicesTests(BankFixture bank) => this.bank = bank.Reset();

        /// <summary>Asha logs in and opens the dashboard's services tab.</summary>
        TextScreen Services()
        {
            var screen = AppHarness.Login(bank);
            screen.Back();
            screen.Tap("othersevices");
            return screen;
        }

        /// <summary>Services → Calculators → the item.</summary>
        TextScreen Calculator(string item)
        {
            var screen = Services();
            Assert.Contains("== CalculatorOptionScreen", screen.Tap("Calculators"));
            screen.Tap(item);
            return screen;
        }

        /// <summary>"Add Standing Instruction" with a debit account and a monthly period on day 20 for 12 months.</summary>
        TextScreen AddStandingInstruction()
        {
            var screen = Services();
            screen.Tap("Standing Instruction");
            Assert.Contains("== StandingInstructions", screen.Tap("Add Standing\nInstruction"));
            screen.Pick("accountlist", Savings);
            screen.Type("Days", "20");
            screen.Type("period", "12");
            return screen;
        }

        /// <summary>"Apply for Loan" → Housing Loan, with the state and city of a branch picked.</summary>
        TextScreen LoanApplication()
        {
            var screen = Services();
            Assert.Contains("== ApplyForLoanScreen", screen.Tap("Apply for Loan"));
            Assert.Contains("[entry UserMob: 9876543210]", screen.Tap("housing"));
            screen.Pick("stateAtmPicker", "Maharashtra");
            Assert.Contains("items: Mumbai | Pune", screen.Render());
            screen.Pick("cityAtmPicker", "Pune");
            return screen;
        }

        [Fact]
        public void RateOfInterestOpensTheBanksDepositAndLoanRates()
        {
            var screen = Services();
            Assert.Contains("== Popup: ROIPopup", screen.Tap("Rate of Interest"));
            Assert.Contains("== RateOfIntrestDeposit", screen.Tap("Deposit Rates"));
            Assert.Contains("page=recurring_deposit", screen.Tap("Recurring Account"));
            Assert.Contains("== Opened: http://bank.example/aspl/FixedDeposit.aspx", screen.Tap("Fixed term deposit Account"));
            screen.Back();
            screen.Tap("Rate of Interest");
            Assert.Contains("== RateOfIntrest", screen.Tap("Loan Rates"));
            Assert.Contains("page=fix_deposits", screen.Tap("Against Fixed\nDeposits"));
        }

        [Fact]
        public void CalculatorsOpenTheBanksTermDepositCalculator()
            => Assert.Contains("== Opened: https://bank.example/calculators/fixed-deposit-calculator", Calculator("Term Deposit\nCalculator").Render());

        [Fact]
        public void EmiCalculatorShowsTheEmiInterestAndTotalOfALoan()
        {
            var screen = Calculator("EMI \n Calculator");
            Assert.Contains("₹1,046.00/mo", screen.Render()); // its first values: 10000 at 10% for 10 months
            screen.Type("loanAmountEntry", "500000");
            screen.Type("InterestRateEntry", "8.5");
            var result = screen.Type("TenureEntry", "60");
            Assert.Contains("₹10,258.00/mo", result);
            Assert.Contains("Interest\n₹1,15,496.00", result);
            Assert.Contains("₹6,15,496.00", result);
            Assert.Contains("₹10,258.00/mo", screen.Type("loanAmountEntry", "abc"));
        }

        [Fact]
        public void RdCalculatorShowsTheMaturityValueOfTheInstalments()
        {
            var screen = Calculator("RD\nCalculator");
            Assert.Contains("₹1,04,699.85", screen.Render()); // 10000 a month at 10% for 10 months
            string Key(string field, string text)
            {
                Assert.Contains("Value cannot be null", screen.Type(field, text)); // the page's alert as the field is cleared
                return screen.Answer("Ok");
            }
            Assert.Contains("₹52,349.92", Key("loanAmountEntry", "5000"));
            Key("InterestRateEntry", "7");
            var result = Key("TenureEntry", "24");
            Assert.Contains("₹1,29,154.19", result);
            Assert.Contains("Interest Earned\n₹9,154.00", result);
            Assert.Contains("₹1,29,154.19", Key("loanAmountEntry", "abc"));
        }

        [Fact]
        public void ApplyForAHousingLoanAtAPreferredBranch()
        {
            var screen = LoanApplication();
            screen.Pick("branchAtmPicker", "Pune Camp");
            screen.Toggle("TAndCCheckBox");
            Assert.Contains("Housing Loanhas been accepted successFully", screen.Tap("Proceed"));
            screen.Answer("OK");

            var lead = bank.Bank.LoanLeads.Single();
            Assert.Equal(("100001", "Housing Loan", "Asha Rao", "9876543210", "Pune", "Maharashtra", "Pune Camp"),
                (lead.CustNo, lead.LoanType, lead.Name, lead.Mobile, lead.City, lead.State, lead.Branch));
        }

        [Fact]
        public void EnrolInPmsbyThenTheInquirySaysEnrolled()
        {
            var screen = Services();
            screen.Tap("Social Security");
            Assert.Contains("== PMSBY", screen.Tap("PMSBY"));
            screen.Pick("accountlist", Savings);
            screen.Type("nomineename", "Kiran Rao");
            screen.Pick("nomineerel", "BROTHER");
            screen.Type("nomineeadd1", "12 MG Road");
            screen.Type("nomineeadd2", "Pune");
            screen.Pick("nomiDob", "1992-04-15");
            screen.Toggle("terms");
            Assert.Contains("Nominee Minor: N", screen.Tap("Proceed"));
            Assert.Contains($"You are enrolled in PMSBY. Premium of Rs. 20.00 debited from account {Savings}", screen.Answer("Yes"));

            var enrolment = bank.Bank.Enrolments.Single();
            Assert.Equal(("PMSBY", "100001", Savings, "Kiran Rao", "BRO", "15-04-1992"),
                (enrolment.Scheme, enrolment.CustNo, enrolment.Account, enrolment.NomineeName, enrolment.NomineeRelation, enrolment.NomineeDob));
            Assert.Equal(20, bank.Bank.Find(Savings).Account.Ledger.Last().Amount);

            screen.Tap("OK");
            Assert.Contains($"You are already enrolled in PMSBY through account {Savings}", screen.Tap("PMSBY"));
        }

        [Fact]
        public void EnrolInPmjjbyWithAMinorNomineeAndAGuardian()
        {
            var screen = Services();
            screen.Tap("Social Security");
            Assert.Contains("== PMJJBYAdd", screen.Tap("PMJJBY"));
            screen.Pick("accountlist", Current);
            screen.Type("nomineename", "Kiran Rao");
            screen.Pick("nomineerel", "SON");
            screen.Type("nomineeadd1", "12 MG Road");
            screen.Type("nomineeadd2", "Pune");
            Assert.Contains("Guardian Details", screen.Pick("nomiDob", System.DateTime.Today.AddYears(-18).AddDays(1).ToString("yyyy-MM-dd")));
            screen.Type("guardename", "Asha Rao");
            screen.Pick("guardrel", "MOTHER");
            screen.Pick("guardDob", "1980-01-01");
            screen.Toggle("terms");
            Assert.Contains("Nominee Minor: Y", screen.Tap("Proceed"));
            Assert.Contains($"You are enrolled in PMJJBY. Premium of Rs. 436.00 debited from account {Current}", screen.Answer("Yes"));

            var enrolment = bank.Bank.Enrolments.Single();
            Assert.Equal(("PMJBY", "Y", "Asha Rao"), (enrolment.Scheme, enrolment.NomineeMinor, enrolment.GuardianName));
            Assert.Equal(10000 - 436, bank.Bank.Find(Current).Account.Balance);

            screen.Tap("OK");
            Assert.Contains($"You are already enrolled in PMJJBY through account {Current}", screen.Tap("PMJJBY"));
        }

        [Fact]
        public void AddAMonthlyStandingInstructionToAnOwnAccount()
        {
            var screen = AddStandingInstruction();
            screen.Pick("transferlist", "Own Account");
            screen.Pick("creditacc", Current + "   (CAA)");
            screen.Type("BeneAmount", "2500");
            screen.Type("reamrk", "Savings");
            Assert.Contains("Credit Account Number : " + Current, screen.Tap("Proceed"));
            var done = screen.Answer("Yes");

            var si = bank.Bank.StandingInstructions.Last();
            Assert.Equal(("50002", Savings, Current, 2500.0, "M", "12", "Savings", "Active"),
                (si.SiNo, si.DebitAcctNo, si.CreditAcctNo, si.Amount, si.Frequency, si.Period, si.Remarks, si.Status));
            Assert.Equal(20, si.StartDate.Day);
            Assert.True(si.StartDate > System.DateTime.Today && si.EndDate == si.StartDate.AddMonths(12));
            Assert.Contains($"Standing instruction 50002 added successfully. First payment on {si.StartDate:dd-MM-yyyy}", done);
        }

        [Fact]
        public void ViewAndDeleteAStandingInstruction()
        {
            var screen = Services();
            screen.Tap("Standing Instruction");
            Assert.Contains("== ViewInstructionScreen", screen.Tap("Standing\nInstruction\nView"));
            var list = screen.Pick("accountlist", "Both");
            Assert.Contains("50001", list);
            Assert.Contains("5000.00", list);

            var view = screen.Tap("View");
            Assert.Contains("== ModifyStandingInstruction", view);
            Assert.Contains("[entry creditacc: " + Current + "]", view);
            Assert.Contains("(o) Monthly", view);
            Assert.Contains("[entry Executiondate: 05-01-2027]", view);
            screen.Back();

            Assert.Contains("Standing instruction 50001 deleted successfully", screen.Tap("Delete"));
            Assert.Equal("Deleted", bank.Bank.StandingInstructions.Single().Status);
            screen.Tap("OK");
            screen.Tap("Standing Instruction");
            screen.Tap("Standing\nInstruction\nView");
            Assert.Contains("No standing instructions found", screen.Pick("accountlist", "Active"));
            screen.Tap("OK");
            screen.Tap("Standing\nInstruction\nView");
            var deleted = screen.Pick("accountlist", "Deleted");
            Assert.Contains("50001", deleted);
            Assert.DoesNotContain("[Delete]", deleted);
        }

        // The rules the jobs rest on.

        [Fact]
        public void ALoanApplicationNeedsABranchAndTheConsent()
        {
            var screen = LoanApplication();
            Assert.Contains("items: Hyderabad\n", screen.Pick("stateAtmPicker", "Telangana"));
            screen.Pick("stateAtmPicker", "Maharashtra");
            screen.Pick("cityAtmPicker", "Pune");
            screen.Toggle("TAndCCheckBox");
            Assert.Contains("Please select branch", screen.Tap("Proceed"));
            screen.Toggle("TAndCCheckBox");
            screen.Pick("branchAtmPicker", "Pune Camp");
            Assert.Contains("Please accept terms and conditions", screen.Tap("Proceed"));
            screen.Answer("Ok");
            Assert.Empty(bank.Bank.LoanLeads);
        }

        [Fact]
        public void AStandingInstructionNeedsAnAmount()
        {
            var screen = AddStandingInstruction();
            screen.Pick("transferlist", "Own Account");
            screen.Pick("creditacc", Current + "   (CAA)");
            Assert.Contains("Please Enter Amount", screen.Tap("Proceed"));
            Assert.Single(bank.Bank.StandingInstructions);
        }

        [Fact]
        public void PmsbyFormAsksForTheNomineeBeforeAsking()
        {
            var screen = Services();
            screen.Tap("Social Security");
            screen.Tap("PMSBY");
            screen.Pick("accountlist", Savings);
            screen.Toggle("terms");
            Assert.Contains("Please enter Nominee Name", screen.Tap("Proceed"));
            Assert.Empty(bank.Bank.Enrolments);
        }
    }
}
