// Stand-in for the bank's FSwitch middleware (not available here): loan applications (leads).
using System;
using System.Linq;
using ElveTro.Models;

namespace BankServer
{
    public static partial class Handlers
    {
        static void Loans(Registry registry, Bank bank)
        {
            // Key = "<LoanType>|<CustomerName>|<MobileNo>||<City>|<State>|<Branch>" (ApplyForLoanViewModel).
            registry.Handle<FSwitchLoanEnquiryRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                var key = (request.Key ?? "").Split('|');
                if (key.Length < 7 || key.Take(3).Concat(key.Skip(4)).Any(string.IsNullOrWhiteSpace)) return Fail(Failed, "Incomplete loan application");
                if (key[2] != customer.MobileNo) return Fail(Failed, "The mobile number is not registered for the customer");
                if (!bank.Branches.Any(b => b.BranchName == key[6] && b.City == key[4] && b.State == key[5])) return Fail(Failed, "Invalid branch");
                var lead = new LoanLead
                {
                    AppNo = "LN" + (1001 + bank.LoanLeads.Count), CustNo = customer.CustNo, LoanType = key[0].Trim(), Name = key[1], Mobile = key[2],
                    City = key[4], State = key[5], Branch = key[6], Date = DateTime.Now
                };
                bank.LoanLeads.Add(lead);
                var message = $"Your application {lead.AppNo} has been received. Our {lead.Branch} branch will call you";
                return Ok(new LoanEnquiryResponse { AppNo = lead.AppNo, ResponseStatus = new ResponseStatus { resultCode = 0, Message = message } }, message);
            });
        }
    }
}
