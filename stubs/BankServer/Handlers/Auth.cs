// Stand-in for the bank's FSwitch middleware (not available here): login and the customer's data as at login.
using System;
using System.Linq;
using ElveTro.Models;

namespace BankServer
{
    public static partial class Handlers
    {
        public const int OutdatedApp = 3008, InvalidCustomer = 5001;

        static void Auth(Registry registry, Bank bank)
        {
            registry.Handle<FSwitchLoginValidationsRequest>((request, headers) =>
            {
                var customer = request.CustNo == null ? bank.Caller(headers) : bank.ByCustNo(request.CustNo);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                if (customer.MobileNo != headers.MobileNo) return Fail(Failed, "This device is not registered for the customer");
                if (bank.AppVersions.Count > 0 && !bank.AppVersions.Contains(request.LoginVersion))
                    return Fail(OutdatedApp, "You are using an outdated application. Please update it");
                if (customer.Registration != "Active" || customer.MpinHash == null) return Fail(Failed, "Mobile banking is not activated for the customer");
                if (request.LoginWithFingurePrint != "Y" && request.LoginMpin != customer.MpinHash) return Fail(Failed, "Invalid MPIN");
                customer.AccessToken = Guid.NewGuid().ToString("N");
                var response = LoginData(customer);
                customer.LastLogin = DateTime.Now;
                return Ok(response);
            });

            registry.Handle<FSwitchRefreshAccountDetailsRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers, request.CustomerNo);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                return Ok(LoginData(customer));
            });
        }

        /// <summary>The customer and accounts as the login answers them.</summary>
        static FSwitchLoginValidationsResponse LoginData(Customer customer) => new FSwitchLoginValidationsResponse
        {
            CustomerNumber = customer.CustNo,
            CustomerName = customer.Name,
            CustomerAddress = customer.Address,
            EmailId = customer.EmailId,
            MobileNo = customer.MobileNo,
            AccountType = customer.Primary?.Type,
            AccessToken = customer.AccessToken,
            LastLoginDate = customer.LastLogin?.ToString("dd-MM-yyyy hh:mm tt"),
            AccountDetailslst = customer.Accounts.Select(a => new FSwitchValidationAccountDetails
            {
                PrimaryFlag = a.Primary ? "P" : "N",
                BranchCode = a.BranchCode,
                PrdAcctId15Digit = a.Number,
                PrdAcctIdShort = a.Number.TrimStart('0'),
                PrdAcctId32Digit = a.Number.PadLeft(32, '0'),
                Mmid = a.Mmid,
                AcctCode = a.Type,
                AcctType = a.Type,
                AccountType = a.Type,
                Masked15DigAccNo = "XXXXXXXXXXX" + a.Number.Substring(a.Number.Length - 4),
                IFSC = a.Ifsc,
                CustName = customer.Name,
                CustNo = customer.CustNo,
                ModeOfOpr = "SELF",
                Status = "Active"
            }).ToList()
        };
    }
}
