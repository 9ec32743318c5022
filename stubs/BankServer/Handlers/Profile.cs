// Stand-in for the bank's FSwitch middleware (not available here): the customer's profile (e-mail ID).
using System.Text.RegularExpressions;
using ElveTro.Models;

namespace BankServer
{
    public static partial class Handlers
    {
        static void Profile(Registry registry, Bank bank)
        {
            registry.Handle<CustomerProfileRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers, request.customerNumber);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                if (request.UpdateFlag != "Y") return Ok(new ResponseStatus { resultCode = 0, Message = customer.EmailId });
                var email = request.updateEmailId?.Trim();
                if (string.IsNullOrEmpty(email) || !Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[A-Za-z]{2,}$"))
                    return Fail(Failed, "Please enter a valid Email-ID");
                if (string.Equals(email, customer.EmailId, System.StringComparison.OrdinalIgnoreCase))
                    return Fail(Failed, "The new Email-ID is the same as the existing one");
                customer.EmailId = email;
                bank.Notify(customer, $"Your Email-ID has been updated to {email}.");
                return Ok(new ResponseStatus { resultCode = 0, Message = "Email-ID updated successfully" });
            });
        }
    }
}
