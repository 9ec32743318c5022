// Stand-in for the bank's FSwitch middleware (not available here): the customer's term deposits, their opening and their closure.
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
                return Ok(new CbsFDViewDto { CustNo = customer.CustNo, RecordLists = bank.Deposits.Where(d => d.CustNo == customer.CustNo && bank.Find(d.Number).Account != null).Select(d => DepositRecord(bank, customer, d)).ToList() });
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
                var (_, account) = bank.Find(deposit.Number);
                if (repay == null || repay.Status != "Active" || account == null) return Fail(Failed, "The deposit cannot be closed online. Please visit your branch");
                deposit.PaidOut = deposit.ClosureAmount(account.Balance);
                deposit.Status = account.Status = "Closed";
                deposit.ClosedOn = DateTime.Now;
                account.Post("D", account.Balance, "Deposit closed, paid to " + repay.Number);
                repay.Post("C", deposit.PaidOut, "Closure of deposit " + deposit.Number, deposit.Number);
                return Ok(new ResponseStatus { resultCode = 0 }, $"Deposit account {deposit.Number} closed. Rs. {deposit.PaidOut:0.00} credited to account {repay.Number}");
            });

            registry.Handle<FSwitchFdCreationRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers, request.customerId);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                var from = customer.Accounts.FirstOrDefault(a => a.Number == request.TransferAccountNumber);
                if (from == null) return Fail(Failed, "Invalid debit account number");
                if (!Deposit.Schemes.ContainsKey(request.Scheme ?? "")) return Fail(Failed, "Invalid deposit scheme");
                if (!(request.Amount > 0)) return Fail(Failed, "Invalid amount");
                if (from.Balance < request.Amount) return Fail(Failed, "Insufficient balance");
                var number = from.Number.Substring(0, 4) + "007" + (customer.Accounts.Max(a => long.Parse(a.Number.Substring(7))) + 1).ToString("D8");
                var deposit = new Deposit
                {
                    CustNo = customer.CustNo, Number = number, Scheme = request.Scheme, Amount = Math.Round(request.Amount, 2), Months = request.TenureInMonths, Days = request.TenureInDays,
                    OpenDate = DateTime.Today, RepayAccount = from.Number, Nominee = request.NomineeName, AutoRenewal = request.renewalFlag == "Y" ? "Y" : "N"
                };
                deposit.Rate = Deposit.RateFor(deposit.Recurring, deposit.Months);
                var account = new BankAccount { Number = number, Type = "TDA", BranchCode = from.BranchCode, Ifsc = from.Ifsc, Product = Deposit.Schemes[deposit.Scheme], Opened = DateTime.Today, Rate = deposit.Rate };
                from.Post("D", deposit.Amount, "Deposit opened " + number, number);
                account.Post("C", deposit.Amount, "Opening deposit from " + from.Number);
                customer.Accounts.Add(account);
                bank.Deposits.Add(deposit);
                return Ok(new FSwitchFDCreationResponse { ResponseStatus = new ResponseStatus { resultCode = 0, Message = $"{(deposit.Recurring ? "RD" : "FD")} opened Successfully|Deposit Account No. {number}"
                    + $":Amount Rs. {deposit.Amount:0.00}&Rate of Interest {deposit.Rate:0.00}% p.a.&Maturity Date {deposit.MaturityDate:dd-MM-yyyy}&Maturity Value Rs. {deposit.MaturityValue:0.00}" } });
            });
        }

        /// <summary>A deposit as the FD view lists it (RecordList); amounts the advice spells out in words are whole rupees.</summary>
        static RecordList DepositRecord(Bank bank, Customer customer, Deposit d)
        {
            var account = bank.Find(d.Number).Account;
            var deposited = d.Status == "Closed" ? account.Ledger.Where(e => e.Type == "C").Sum(e => e.Amount) : account.Balance;
            var interest = d.Status == "Closed" ? d.PaidOut - deposited : d.Outstanding(deposited) - deposited;
            return new RecordList
            {
                CustNo = d.CustNo, AccNo = d.Number, LongName = customer.Name, AccountProduct = d.Scheme, FDPrdDisc = Deposit.Schemes.GetValueOrDefault(d.Scheme),
                BrchCd = account.BranchCode.ToString(), BranchName = account.BranchName, accountType = "Term Deposit",
                PricplAmt = d.Amount, DepositAmount = deposited.ToString("0"), EMIAmount = d.Recurring ? d.Amount : 0, InstallMentAmt = d.Recurring ? d.Amount.ToString("0.00") : null,
                RateOfInterest = d.Rate, ROI = d.Rate, OutStandingBal = Math.Round(d.Outstanding(deposited), 2),
                MaturityValue = d.MaturityValue, MaturityValueAmount = d.MaturityValue.ToString("0"), MaturityDate = d.MaturityDate.ToString("dd-MM-yyyy"),
                OpenDate = d.OpenDate.ToString("dd-MM-yyyy"), DepositPeriodMonths = d.Months.ToString(), DepositPeriodDays = d.Days.ToString(),
                interestProvisionAmt = Math.Round(interest, 2).ToString("0.00"), interestPaidAmt = d.Status == "Closed" ? Math.Round(interest, 2).ToString("0.00") : "0.00", overDueAmount = "0.00",
                Nominee = d.Nominee, RepayAccountNo = d.RepayAccount, AutoRenewal = d.AutoRenewal, ReceiptStatus = d.Status,
                JointHolder1 = account.JointHolders.ElementAtOrDefault(0), JointHolder2 = account.JointHolders.ElementAtOrDefault(1), JointHolder3 = account.JointHolders.ElementAtOrDefault(2)
            };
        }
    }
}
