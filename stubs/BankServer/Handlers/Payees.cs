// Stand-in for the bank's FSwitch middleware (not available here): payees — list, add (checked, then added once the OTP
// sent by SMS comes back with it) and delete; IMPS and within-bank payees, and NEFT/RTGS payees.
using System.Linq;
using ElveTro.Models;

namespace BankServer
{
    public static partial class Handlers
    {
        static void Payees(Registry registry, Bank bank)
        {
            // The TPIN comes hashed, or in plain (the IMPS mobile-number path).
            bool TpinOk(Customer c, string tpin) => c.TpinHash != null && (tpin == c.TpinHash || Bank.Hash(tpin) == c.TpinHash);
            // The name of the holder of an account with that IFSC, at this bank or another; null if there is none.
            string Holder(string number, string ifsc)
            {
                var (holder, account) = bank.Find(number);
                if (account != null && (string.IsNullOrEmpty(ifsc) || ifsc == "NA" || account.Ifsc == ifsc)) return holder.Name;
                return bank.OtherAccounts.FirstOrDefault(a => a.Number == number && a.Ifsc == ifsc)?.Name;
            }

            registry.Handle<FSwitchManagePayeeRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers, request.customerNumber);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                bool Same(FSwitchPayeeRecord p) => p.payeeSubType == request.payeeSubType &&
                    (p.payeeSubType == "P2P" ? p.payeeMobileNumber == request.payeeMobileNumber && p.payeeMmid == request.payeeMmid : p.accountNumber == request.accountNumber);
                switch (request.requestType)
                {
                    case "VIEW": // MBINTRA lists every kind; the app sorts them out by payeeSubType
                        return Ok(customer.Payees.Where(p => request.payeeType == "MBINTRA" || p.payeeType == request.payeeType).ToList());
                    case "DELETE":
                        var payee = customer.Payees.FirstOrDefault(Same);
                        if (payee == null) return Fail(Failed, "Beneficiary not found");
                        customer.Payees.Remove(payee);
                        return Ok(new ResponseStatus { resultCode = 0, Message = "Beneficiary deleted successfully" });
                    case "ADD":
                        if (!TpinOk(customer, request.TPin)) return Fail(Failed, "Invalid TPIN");
                        var ifsc = request.ifscCode?.Trim().ToUpperInvariant();
                        if (request.payeeSubType == "P2P")
                        {
                            if (!bank.Customers.Any(c => c.MobileNo == request.payeeMobileNumber && c.Accounts.Any(a => a.Mmid == request.payeeMmid)))
                                return Fail(Failed, "Invalid mobile number or MMID");
                        }
                        else if (customer.Accounts.Any(a => a.Number == request.accountNumber)) return Fail(Failed, "You cannot add your own account as a beneficiary");
                        else if (request.payeeSubType == "A2A" && bank.Find(request.accountNumber).Account == null) return Fail(Failed, "Invalid account number");
                        else if (request.payeeSubType != "A2A" && bank.BankOf(ifsc) == null) return Fail(Failed, "Invalid IFSC code");
                        else if (request.payeeSubType != "A2A" && Holder(request.accountNumber, ifsc) == null) return Fail(Failed, "Invalid account number");
                        var listed = request.payeeSubType == "NEFTRTGS" ? customer.NeftPayees.Any(p => p.BenefAccNo == request.accountNumber && p.IfscCode == ifsc) : customer.Payees.Any(Same);
                        if (string.IsNullOrEmpty(request.otp))
                            return listed ? Fail(Failed, "Beneficiary already exists") : Ok(new ResponseStatus { resultCode = 0, Message = "Beneficiary details verified" }, "Beneficiary details verified");
                        if (!bank.UseOtp(customer.MobileNo, "ADDBENEFICIARY", request.otp)) return Fail(InvalidOtp, "Invalid OTP");
                        if (!listed && request.payeeSubType == "NEFTRTGS")
                            customer.NeftPayees.Add(new NeftRtgsList { LongName = request.payeeName, BenefAccNo = request.accountNumber, IfscCode = ifsc, BankName = bank.BankOf(ifsc), Address = request.PayeeAdd, Type = "NEFTRTGS", statusFlag = "A" });
                        else if (!listed)
                            customer.Payees.Add(new FSwitchPayeeRecord
                            {
                                payeeType = request.payeeType, payeeSubType = request.payeeSubType, payeeName = request.payeeName,
                                payeeMobileNumber = request.payeeMobileNumber, payeeMmid = request.payeeMmid, accountNumber = request.accountNumber,
                                ifscCode = request.payeeSubType == "A2A" ? bank.Find(request.accountNumber).Account?.Ifsc : ifsc
                            });
                        return Ok(new ResponseStatus { resultCode = 0, Message = "Beneficiary added successfully" }, "Beneficiary added successfully");
                    default:
                        return Fail(Failed, "Invalid request type");
                }
            });

            registry.Handle<FSwitchAddNeftRtgsPayeeRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers, request.CustNo);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                var ifsc = request.Ifsc?.Trim().ToUpperInvariant();
                var payee = customer.NeftPayees.FirstOrDefault(p => p.BenefAccNo == request.AcNo && p.IfscCode == ifsc);
                switch (request.Type)
                {
                    case "2":
                        return Ok(customer.NeftPayees);
                    case "3":
                        if (payee == null) return Fail(Failed, "Beneficiary not found");
                        customer.NeftPayees.Remove(payee);
                        return Ok(new ResponseStatus { resultCode = 0, Message = "Beneficiary deleted successfully" });
                    case "1":
                        if (!TpinOk(customer, request.Tpin)) return Fail(Failed, "Invalid TPIN");
                        if (bank.BankOf(ifsc) == null) return Fail(Failed, "Invalid IFSC code");
                        if (customer.Accounts.Any(a => a.Number == request.AcNo)) return Fail(Failed, "You cannot add your own account as a beneficiary");
                        if (Holder(request.AcNo, ifsc) == null) return Fail(Failed, "Invalid account number");
                        if (string.IsNullOrEmpty(request.otp))
                            return payee != null ? Fail(Failed, "Beneficiary already exists") : Ok(new ResponseStatus { resultCode = 0, Message = "Beneficiary details verified" }, "Beneficiary details verified");
                        if (!bank.UseOtp(customer.MobileNo, "ADDBENEFICIARY", request.otp)) return Fail(InvalidOtp, "Invalid OTP");
                        if (payee == null)
                            customer.NeftPayees.Add(new NeftRtgsList
                            {
                                LongName = request.BenefName, BenefAccNo = request.AcNo, IfscCode = ifsc, BankName = bank.BankOf(ifsc), Address = request.Address,
                                Type = "NEFTRTGS", statusFlag = "A", requestDate = System.DateTime.Now.ToString("dd-MM-yyyy"), ActivationDate = System.DateTime.Now.ToString("dd-MM-yyyy")
                            });
                        return Ok(new ResponseStatus { resultCode = 0, Message = "Beneficiary added successfully" }, "Beneficiary added successfully");
                    default:
                        return Fail(Failed, "Invalid request type");
                }
            });
        }
    }
}
