// Stand-in for the bank's FSwitch middleware (not available here): the customer's term deposits and their closure.
using System;
using System.Collections.Generic;
using System.Linq;
using ElveTro.Models;

namespace BankServer
{
    public static partial class Handlers
    {
        static void Deposits(Registry registry, Bank bank)
        {
            registry.Handle<FSwitchFdViewRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers, request.CustNo);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                return Ok(new CbsFDViewDto { CustNo = customer.CustNo, RecordLists = bank.Deposits.Where(d => d.CustNo == customer.CustNo).Select(d => DepositRecord(bank, customer, d)).ToList() });
            });

            registry.Handle<FSwitchDepClosureRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                if (request.RequestType != "ACCTCLOSURE") return Fail(Failed, "Invalid request type");
                var deposit = bank.Deposits.FirstOrDefault(d => d.CustNo == customer.CustNo && d.Number == request.DepositAcctNo);
                if (deposit == null) return Fail(Failed, "Invalid deposit account number");
                if (deposit.Status == "Closed") return Fail(Failed, $"Deposit account {deposit.Number} is already closed");
                var (_, repay) = bank.Find(deposit.RepayAccount);
                if (repay == null) return Fail(Failed, "The deposit's repayment account is not open. Please visit your branch");
                deposit.PaidOut = deposit.ClosureAmount;
                deposit.Status = "Closed";
                deposit.ClosedOn = DateTime.Now;
                repay.Post("C", deposit.PaidOut, "Closure of deposit " + deposit.Number, deposit.Number);
                return Ok(new ResponseStatus { resultCode = 0 }, $"Deposit account {deposit.Number} closed. Rs. {deposit.PaidOut:0.00} credited to account {repay.Number}");
            });
        }

        /// <summary>A deposit as the FD view lists it (RecordList); amounts the advice spells out in words are whole rupees.</summary>
        static RecordList DepositRecord(Bank bank, Customer customer, Deposit d)
        {
            var interest = d.Status == "Closed" ? d.PaidOut - d.Deposited : d.Outstanding - d.Deposited;
            return new RecordList
            {
                CustNo = d.CustNo, AccNo = d.Number, LongName = customer.Name, AccountProduct = d.Scheme, FDPrdDisc = Deposit.Schemes.GetValueOrDefault(d.Scheme),
                BrchCd = bank.Find(d.RepayAccount).Account?.BranchCode.ToString(), accountType = "Term Deposit",
                PricplAmt = d.Amount, DepositAmount = d.Deposited.ToString("0"), EMIAmount = d.Recurring ? d.Amount : 0, InstallMentAmt = d.Recurring ? d.Amount.ToString("0.00") : null,
                RateOfInterest = d.Rate, ROI = d.Rate, OutStandingBal = Math.Round(d.Outstanding, 2),
                MaturityValue = d.MaturityValue, MaturityValueAmount = d.MaturityValue.ToString("0"), MaturityDate = d.MaturityDate.ToString("dd-MM-yyyy"),
                OpenDate = d.OpenDate.ToString("dd-MM-yyyy"), DepositPeriodMonths = d.Months.ToString(), DepositPeriodDays = d.Days.ToString(),
                interestProvisionAmt = Math.Round(interest, 2).ToString("0.00"), interestPaidAmt = d.Status == "Closed" ? Math.Round(interest, 2).ToString("0.00") : "0.00", overDueAmount = "0.00",
                Nominee = d.Nominee, RepayAccountNo = d.RepayAccount, AutoRenewal = d.AutoRenewal, ReceiptStatus = d.Status
            };
        }
    }
}
