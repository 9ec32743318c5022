// Stand-in for the bank's FSwitch middleware (not available here): OTPs, sent by SMS to the customer's mobile and checked.
using System.Collections.Generic;
using ElveTro.Models;

namespace BankServer
{
    public static partial class Handlers
    {
        public const int InvalidOtp = 2;

        /// <summary>What each OTP request type is for, as the SMS says it.</summary>
        static readonly Dictionary<string, string> OtpPurposes = new Dictionary<string, string>
        {
            ["LOGINPIN"] = "cardless cash withdrawal",
            ["MBREGISTER"] = "mobile banking registration",
            ["FORGOTPASSREGISTER"] = "resetting your MPIN",
            ["ADDBENEFICIARY"] = "adding a beneficiary",
            ["FUNDTRANSFERPIN"] = "a fund transfer",
            ["CARDSTATUSPIN"] = "changing your card's status",
            ["CARDLIMITPIN"] = "changing your card's limit",
            ["CARDBLOCKPIN"] = "blocking or unblocking your card",
        };

        static void Otp(Registry registry, Bank bank)
        {
            registry.Handle<FSwitchOTPGenerationRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                var purpose = OtpPurposes.TryGetValue(request.RequestType, out var p) ? p : request.RequestType;
                if (!string.IsNullOrEmpty(request.variable1)) purpose += " (" + string.Join(", ", new[] { request.variable1, request.variable2, request.variable3 }).Trim(',', ' ') + ")";
                bank.IssueOtp(customer.MobileNo, request.RequestType, purpose);
                return Ok(new ResponseStatus { resultCode = 0, Message = "OTP has been sent to your registered mobile number" });
            });

            registry.Handle<FSwitchOTPValidationRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                if (!bank.CheckOtp(customer.MobileNo, request.RequestType, request.OneTimePass)) return Fail(InvalidOtp, "Invalid OTP");
                return Ok(new ResponseStatus { resultCode = 0, Message = "OTP validated successfully" });
            });
        }
    }
}
