// Stand-in for the bank's FSwitch middleware (not available here): enrolment in PMSBY and PMJJBY (RequestType "PMJBY").
using System;
using System.Linq;
using ElveTro.Models;

namespace BankServer
{
    public static partial class Handlers
    {
        static void SocialSecurity(Registry registry, Bank bank)
        {
            registry.Handle<FSwitchSocialServiceInqRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers, request.CustId);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                if (!Enrolment.Premiums.TryGetValue(request.RequestType ?? "", out var premium)) return Fail(Failed, "Invalid scheme");
                var scheme = request.RequestType == "PMJBY" ? "PMJJBY" : request.RequestType;
                var enrolled = bank.Enrolments.FirstOrDefault(e => e.CustNo == customer.CustNo && e.Scheme == request.RequestType);
                switch (request.Key)
                {
                    case "INQUIRE":
                        return enrolled != null
                            ? Ok(null, $"You are already enrolled in {scheme} through account {enrolled.Account} since {enrolled.Date:dd-MM-yyyy}")
                            : Fail(Failed, $"You are not enrolled in {scheme}");
                    case "ADD":
                        if (enrolled != null) return Fail(Failed, $"You are already enrolled in {scheme} through account {enrolled.Account}");
                        var account = customer.Accounts.FirstOrDefault(a => a.Number == request.AcctNo);
                        if (account == null) return Fail(Failed, "Invalid account number");
                        if (string.IsNullOrWhiteSpace(request.NomName)) return Fail(Failed, "Nominee name is required");
                        if (request.NomMinorFlag == "Y" && string.IsNullOrWhiteSpace(request.GuardianName)) return Fail(Failed, "Guardian name is required for a minor nominee");
                        if (account.Balance < premium) return Fail(Failed, "Insufficient balance to pay the premium");
                        account.Post("D", premium, scheme + " premium", "");
                        bank.Enrolments.Add(new Enrolment
                        {
                            Scheme = request.RequestType, CustNo = customer.CustNo, Account = account.Number, NomineeName = request.NomName, NomineeRelation = request.NomType,
                            NomineeDob = request.NomDOB, NomineeMinor = request.NomMinorFlag, GuardianName = request.GuardianName, Premium = premium, Date = DateTime.Now
                        });
                        return Ok(null, $"You are enrolled in {scheme}. Premium of Rs. {premium:0.00} debited from account {account.Number}");
                    default:
                        return Fail(Failed, "Invalid request");
                }
            });
        }
    }
}
