// Stand-in for the bank's FSwitch middleware (not available here): debit cards (details, hot-listing, status, channels and
// limits, green PIN), debit-card requests and cardless cash withdrawals.
using System;
using System.Collections.Generic;
using System.Linq;
using ElveTro.Models;

namespace BankServer
{
    public static partial class Handlers
    {
        /// <summary>OTP types the card requests use besides the app's own FSwitchOTPGenerationRequest types.</summary>
        const string CardOtp = "CARDOTP", GreenPinOtp = "GREENPIN";

        static void Cards(Registry registry, Bank bank)
        {
            registry.Handle<GetCardDetailsRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers, string.IsNullOrEmpty(request.CustNo) ? null : request.CustNo);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                var cards = customer.Cards.Where(c => c.Account == request.AccountNo || c.Account == request.AccountNo15Dig).ToList();
                if (cards.Count == 0) return Fail(Failed, "No debit card is linked to the account");
                return Ok(cards.Select(c => CardDetails(customer, c)).ToList());
            });

            registry.Handle<FSwitchOverallCardLimitRequest>((request, headers) =>
            {
                var card = bank.Caller(headers, string.IsNullOrEmpty(request.CustNo) ? null : request.CustNo)?.FindCard(request.cardNumber);
                if (card == null) return Fail(Failed, "Invalid card number");
                return Ok(new CardLimitDto
                {
                    AtmMaxLimit = card.AtmMax.ToString(), POSMaxLimit = card.PosMax.ToString(), EcomMaxLimit = card.EcomMax.ToString(),
                    ContactlessMaxLimit = card.ContactlessMax.ToString(), CardType = "RUPAY"
                });
            });

            registry.Handle<FSwitchAtmHotMarkingRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers, string.IsNullOrEmpty(request.CustNo) ? null : request.CustNo);
                var card = customer?.FindCard(request.CardNo);
                if (card == null) return Fail(Failed, "Invalid card number");
                // The app validated the CARDBLOCKPIN OTP just before; hot-marking uses it up, and without one it is refused.
                if (!bank.Otps.Remove(customer.MobileNo + "|CARDBLOCKPIN")) return Fail(InvalidOtp, "Please validate the OTP first");
                var block = request.Status == "1";
                if (block == card.Blocked) return Fail(Failed, block ? "The card is already blocked" : "The card is not blocked");
                card.Blocked = block;
                return Ok(new ResponseStatus { resultCode = 0, Message = $"Your card {card.Masked} is {(block ? "blocked" : "unblocked")}" });
            });

            registry.Handle<FSwicthGetOTPReq>((request, headers) =>
            {
                var customer = bank.Caller(headers);
                var card = customer?.FindCard(request.CardNo);
                if (card == null) return Fail(Failed, "Invalid card number");
                if (request.ExpDt != card.Expiry) return Fail(Failed, "Invalid card expiry date");
                bank.IssueOtp(customer.MobileNo, CardOtp, "changing your card's status (" + card.Masked + ")");
                return Ok(new ResponseStatus { resultCode = 0, Message = "OTP has been sent to your registered mobile number" });
            });

            registry.Handle<FSwitchUpdateCardStatusRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers, string.IsNullOrEmpty(request.CustNo) ? null : request.CustNo);
                var card = customer?.FindCard(request.CardNo);
                if (card == null) return Fail(Failed, "Invalid card number");
                if (request.ExpDt != card.Expiry || request.COffSet != card.Cvv) return Fail(Failed, "Invalid card details");
                if (!bank.UseOtp(customer.MobileNo, CardOtp, request.OTP)) return Fail(InvalidOtp, "Invalid OTP");
                if (card.Blocked) return Fail(Failed, "The card is blocked");
                card.Status = request.Status == "1" ? "Inactive" : "Active";
                return Ok(new ResponseStatus { resultCode = 0, Message = $"Your card {card.Masked} is {card.Status.ToLowerInvariant()}" });
            });

            registry.Handle<FSwitchUpdateAllCardDetailsRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers, string.IsNullOrEmpty(request.CustNo) ? null : request.CustNo);
                var card = customer?.FindCard(request.CardNo);
                if (card == null) return Fail(Failed, "Invalid card number");
                var limits = request.Status == "LimitChangeStatus";
                // The channel screen sends the expiry and CVV the user typed; the limit screen asks for neither.
                if (!limits && (request.ExpDt != card.Expiry || request.COffSet != card.Cvv)) return Fail(Failed, "Invalid card details");
                if (card.State != "ACTIVE") return Fail(Failed, "The card is not active");
                var changes = new List<string>();
                var errors = new[]
                {
                    Channel("ATM", request.ATMStatus, request.ATMLimit, card.AtmMax, card.AtmOn, card.AtmLimit, changes, out var atmOn, out var atmLimit),
                    Channel("POS", request.POSStatus, request.POSLimit, card.PosMax, card.PosOn, card.PosLimit, changes, out var posOn, out var posLimit),
                    Channel("E-commerce", request.ECOMStatus, request.ECOMLimit, card.EcomMax, card.EcomOn, card.EcomLimit, changes, out var ecomOn, out var ecomLimit)
                }.Where(e => e != null).ToList();
                if (errors.Count > 0) return Fail(Failed, errors[0]);
                if (!bank.UseOtp(customer.MobileNo, limits ? "CARDLIMITPIN" : "CARDSTATUSPIN", request.OTP)) return Fail(InvalidOtp, "Invalid OTP");
                (card.AtmOn, card.AtmLimit, card.PosOn, card.PosLimit, card.EcomOn, card.EcomLimit) = (atmOn, atmLimit, posOn, posLimit, ecomOn, ecomLimit);
                return Ok(new ResponseStatus { resultCode = 0, Message = changes.Count == 0 ? "No change to your card" : "Updated: " + string.Join(", ", changes) });
            });

            registry.Handle<FSwitchGreenPinRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers);
                var card = customer?.FindCard(request.cardNo);
                if (card == null) return Fail(Failed, "Invalid card number");
                if (request.expiryDt != card.Expiry) return Fail(Failed, "Invalid card expiry date");
                if (card.State != "ACTIVE") return Fail(Failed, "The card is not active");
                switch (request.RequestType)
                {
                    case "OTPGENERATE":
                        card.PinOtpValidated = false;
                        bank.IssueOtp(customer.MobileNo, GreenPinOtp, "setting the PIN of your card " + card.Masked);
                        return Ok(new ResponseStatus { resultCode = 0, Message = "OTP has been sent to your registered mobile number" });
                    case "OTPVALIDATE":
                        if (!bank.UseOtp(customer.MobileNo, GreenPinOtp, request.OTP)) return Fail(InvalidOtp, "Invalid OTP");
                        card.PinOtpValidated = true;
                        return Ok(new ResponseStatus { resultCode = 0, Message = "OTP validated successfully" });
                    case "GREENPIN":
                        if (!card.PinOtpValidated) return Fail(InvalidOtp, "Please validate the OTP first");
                        if (request.newPin?.Length != 4 || !request.newPin.All(char.IsDigit)) return Fail(Failed, "The PIN should be 4 digits");
                        card.PinHash = Bank.Hash(request.newPin);
                        card.PinOtpValidated = false;
                        return Ok(new ResponseStatus { resultCode = 0, Message = $"The PIN of your card {card.Masked} is set" });
                }
                return Fail(Failed, "Invalid request type");
            });

            registry.Handle<FSwitchDebitCardReqRequest>((request, headers) =>
            {
                var (customer, account) = OwnAccount(bank, headers, request.AccountNumber);
                if (account == null) return Fail(Failed, "Invalid account number");
                if (request.ReqType == "INSERT") return Ok(Addresses(customer, account));
                if (request.ReqType != "GET") return Fail(Failed, "Invalid request type");
                var address = Plain(request.CustAddress);
                if (address == "") return Fail(Failed, "Please select the delivery address");
                var entry = new DebitCardRequest { Reference = "DC" + DateTime.Now.ToString("yyMMddHHmmssfff"), Reason = request.Remarks, DeliveryAddress = address, Date = DateTime.Now };
                account.DebitCardRequests.Add(entry);
                return Ok(new ResponseStatus { resultCode = 0 },
                    $"Your debit card request ({entry.Reason}) for account {account.Number} is registered, reference {entry.Reference}. The card will be delivered to {address}");
            });

            registry.Handle<FSwitchCardLessCashWithdrawlRequest>((request, headers) =>
            {
                var (customer, account) = OwnAccount(bank, headers, request.TransaferAccountNumber);
                if (account == null) return Fail(Failed, "Invalid account number");
                if (Bank.Hash(request.TransactionPin) != customer.TpinHash) return Fail(Failed, "Invalid TPIN");
                if (request.Amount % 100 != 0) return Fail(Failed, "The amount should be in multiples of 100");
                if (request.Amount > 10000) return Fail(Failed, "The amount should not exceed Rs. 10000");
                if (request.Amount > account.Balance) return Fail(Failed, "Insufficient balance");
                // The app validated the LOGINPIN OTP just before; the withdrawal uses it up, and without one it is refused.
                if (!bank.Otps.Remove(customer.MobileNo + "|LOGINPIN")) return Fail(InvalidOtp, "Please validate the OTP first");
                account.Post("D", request.Amount, "Cardless cash withdrawal");
                customer.CardlessWithdrawals.Add(new CardlessWithdrawal { Account = account.Number, Amount = request.Amount, Date = DateTime.Now, Status = "Approved" });
                return Ok(new ResponseStatus { resultCode = 0, Message = $"Rs. {request.Amount:0} is ready for cardless withdrawal from account {account.Number}" });
            });

            registry.Handle<FSwitchCardlessCashHistRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                return Ok(Enumerable.Reverse(customer.CardlessWithdrawals).Select(w => new CardlessCashWithdrawlTxn
                {
                    MobileNumber = customer.MobileNo, PrdAcctId = w.Account, TransactionAmount = w.Amount,
                    RequestDate = w.Date.ToString("dd-MM-yyyy HH:mm"), TransactionStatus = w.Status, Flag = "D",
                    LbrCode = customer.Accounts.FirstOrDefault(a => a.Number == w.Account)?.BranchCode.ToString()
                }).ToList());
            });
        }

        /// <summary>A card as GetCardDetailsRequest answers it (number masked, as the bank shows it).</summary>
        static CCCardDetails CardDetails(Customer customer, Card card)
        {
            var account = customer.Accounts.FirstOrDefault(a => a.Number == card.Account);
            string OnOff(bool on) => on ? "Active" : "Inactive";
            return new CCCardDetails
            {
                CardHolderName = customer.Name, CardNo = card.Masked, AccountNo = card.Account, PrdAccountNumber = card.Account,
                CardStatus = card.State, ATMStatus = OnOff(card.AtmOn), POSStatus = OnOff(card.PosOn), ECOMStatus = OnOff(card.EcomOn),
                ContactlessStatus = OnOff(card.ContactlessOn), ATMLimit = card.AtmLimit.ToString(), POSLimit = card.PosLimit.ToString(),
                ECOMLimit = card.EcomLimit.ToString(), ContactlessLimit = card.ContactlessLimit.ToString(), Expirydate = card.Expiry,
                EnrollmentId = card.EnrollmentId, LbrCode = account?.BranchCode ?? 0, BranchName = $"Branch {account?.BranchCode:000}",
                AccountType = account?.Type, CardType = "RUPAY", blockStatus = card.Blocked ? "Y" : "N"
            };
        }

        /// <summary>A channel's new status and limit from the request (null: unchanged); an error when the limit is over the maximum.</summary>
        static string Channel(string name, string status, string limit, int max, bool on, int current, List<string> changes, out bool newOn, out int newLimit)
        {
            newOn = string.IsNullOrEmpty(status) ? on : status.ToUpperInvariant() == "ACTIVE";
            newLimit = current;
            if (!string.IsNullOrEmpty(limit))
            {
                if (!int.TryParse(limit, out newLimit) || newLimit < 0) return $"Invalid {name} limit";
                if (newLimit > max) return $"The {name} limit should not exceed Rs. {max}";
            }
            if (newOn != on) changes.Add($"{name} {(newOn ? "enabled" : "disabled")}");
            if (newLimit != current) changes.Add($"{name} limit Rs. {newLimit}");
            return null;
        }
    }
}
