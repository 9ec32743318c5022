// Stand-in for the bank's FSwitch middleware (not available here): cheque books, stop cheque, fate of a cheque and Positive Pay.
using System;
using System.Linq;
using ElveTro.Models;

namespace BankServer
{
    public static partial class Handlers
    {
        static readonly string[] StopReasons = { "", "INSTRUMENT REPORTED LOST", "PAYMENT STOPPED BY DRAWER" };

        static void Cheques(Registry registry, Bank bank)
        {
            registry.Handle<FSwitchChequeBookReqRequest>((request, headers) =>
            {
                var (customer, account) = OwnAccount(bank, headers, request.AccountNumber, request.CustNo);
                if (account == null) return Fail(Failed, "Invalid account number");
                if (request.ReqType == "INSERT") return Ok(Addresses(customer, account));
                if (request.ReqType != "GET") return Fail(Failed, "Invalid request type");
                if (Bank.Hash(request.TPIN) != customer.TpinHash) return Fail(Failed, "Invalid TPIN");
                if (request.NoofBooks <= 0) return Fail(Failed, "Please select the number of leaves");
                var address = Plain(request.CustAddress);
                if (address == "") return Fail(Failed, "Please select the delivery address");
                var entry = new ChequeBookRequest { Reference = "CB" + DateTime.Now.ToString("yyMMddHHmmssfff"), Leaves = request.NoofBooks, DeliveryAddress = address, Date = DateTime.Now };
                account.ChequeBookRequests.Add(entry);
                return Ok(new ResponseStatus { resultCode = 0 },
                    $"Your request for a cheque book of {entry.Leaves} leaves is registered, reference {entry.Reference}. It will be delivered to {address}");
            });

            registry.Handle<FSwitchStopChequeRequest>((request, headers) =>
            {
                var (customer, account) = OwnAccount(bank, headers, request.AccountNumber, request.CustNo);
                if (account == null) return Fail(Failed, "Invalid account number");
                if (Bank.Hash(request.TPIN) != customer.TpinHash) return Fail(Failed, "Invalid TPIN");
                var no = request.InstrumentNo;
                if (!account.Issued(no)) return Fail(Failed, $"Cheque {no} is not issued to account {account.Number}");
                if (account.Stopped(no) != null) return Fail(Failed, $"Cheque {no} is already stopped");
                if (account.PaidCheque(no) != null) return Fail(Failed, $"Cheque {no} is already paid and cannot be stopped");
                var reason = int.TryParse(request.Remark, out var r) && r > 0 && r < StopReasons.Length ? StopReasons[r] : "STOPPED BY CUSTOMER";
                account.StoppedCheques.Add(new StoppedCheque { ChequeNo = no, Reason = reason, Date = DateTime.Now });
                return Ok(new CbsStopChequeResponse
                {
                    ChkNum = no,
                    Reason = reason,
                    InstrumentStatusDescription = "Stopped",
                    ResponseStatus = new ResponseStatus { resultCode = 0, Message = $"Payment of cheque {no} is stopped ({reason})" }
                });
            });

            registry.Handle<FSwitchFateOfChqRequest>((request, headers) =>
            {
                var (_, account) = OwnAccount(bank, headers, request.AccountNumber, request.CustNo);
                if (account == null) return Fail(Failed, "Invalid account number");
                var no = request.InstrumentNo;
                if (!account.Issued(no)) return Fail(Failed, $"Cheque {no} is not issued to account {account.Number}");
                var stopped = account.Stopped(no);
                var paid = account.PaidCheque(no);
                var status = stopped != null ? $"Cheque {no} is stopped since {stopped.Date:dd-MM-yyyy} ({stopped.Reason})"
                    : paid != null ? $"Cheque {no} is paid on {paid.Date:dd-MM-yyyy} for Rs. {paid.Amount:0.00}"
                    : $"Cheque {no} is unpaid";
                return Ok(new CbsFateOfChqResponse
                {
                    ResponseStatus = new ResponseStatus { resultCode = 0, Message = "Success" },
                    FateOfChqDto = new FateOfChqDto
                    {
                        AccountNumber = account.Number,
                        BranchCode = account.BranchCode,
                        InstrumentNo = no,
                        InstrumentStatus = status,
                        InstrumentStatusDescription = stopped != null ? "STOPPED" : paid != null ? "PAID" : "UNPAID",
                        StopDate = stopped?.Date.ToString("dd-MM-yyyy"),
                        EncashDate = paid?.Date.ToString("dd-MM-yyyy"),
                        Amount = paid?.Amount.ToString("0.00")
                    }
                });
            });

            registry.Handle<FSwitchPositvePayRequest>((request, headers) =>
            {
                var (_, account) = OwnAccount(bank, headers, request.AccountNumber, request.CustomerNumber);
                if (account == null) return Fail(Failed, "Invalid account number");
                var no = request.InstrumentNo;
                if (!account.Issued(no)) return Fail(Failed, $"Cheque {no} is not issued to account {account.Number}");
                if (account.Stopped(no) != null) return Fail(Failed, $"Cheque {no} is stopped");
                if (account.PaidCheque(no) != null) return Fail(Failed, $"Cheque {no} is already paid");
                if (account.PositivePay.Any(p => p.ChequeNo == no)) return Fail(Failed, $"Positive Pay details of cheque {no} are already registered");
                if (request.Amount <= 0) return Fail(Failed, "Invalid amount");
                var entry = new PositivePayEntry
                {
                    Reference = "PP" + DateTime.Now.ToString("yyMMddHHmmssfff"), ChequeNo = no, ChequeDate = request.InstrumentDate,
                    Amount = request.Amount, Payee = request.BeneficiaryName, Remarks = request.Remarks, CreatedOn = DateTime.Now
                };
                account.PositivePay.Add(entry);
                return Ok(new CbsPositivePayResponse
                {
                    Reference = entry.Reference, ChequeNumber = no, Amount = entry.Amount.ToString("0.00"), PayeeName = entry.Payee, Status = "Registered",
                    ResponseStatus = new ResponseStatus { resultCode = 0, Message = $"Positive Pay details of cheque {no} for Rs. {entry.Amount:0.00} are registered, reference {entry.Reference}" }
                });
            });

            registry.Handle<FSwitchPositivePayStatementRequest>((request, headers) =>
            {
                var (_, account) = OwnAccount(bank, headers, request.AccountNumber, request.CustomerNo);
                if (account == null) return Fail(Failed, "Invalid account number");
                return Ok(account.PositivePay.Select(p => new PositivePayStatementRecord
                {
                    ChequeNumber = p.ChequeNo, ChequeDate = p.ChequeDate, ChequeAmount = p.Amount, BeneficiaryName = p.Payee,
                    Status = "Registered", Reference = p.Reference, Account = account.Number, CreatedOn = p.CreatedOn.ToString("dd-MM-yyyy")
                }).ToList());
            });
        }

        /// <summary>The calling customer and their account of that number (nulls when either is unknown).</summary>
        static (Customer, BankAccount) OwnAccount(Bank bank, FSwitchInputHeaders headers, string accountNumber, string custNo = null)
        {
            var customer = bank.Caller(headers, string.IsNullOrEmpty(custNo) ? null : custNo);
            return (customer, customer?.Accounts.FirstOrDefault(a => a.Number == accountNumber));
        }

        /// <summary>The customer's registered address and the account's branch, as the cheque-book and debit-card requests read them.</summary>
        static CbsChequeBookReqResponse Addresses(Customer customer, BankAccount account) => new CbsChequeBookReqResponse
        {
            FullName = customer.Name, customerId = customer.CustNo, MobileNo = customer.MobileNo, Email = customer.EmailId, panNo = customer.Pan,
            accountNumber = account.Number, accountType = account.Type, AccountStatus = "Active",
            Add1 = customer.Address?.Split(',')[0], City = customer.City, State = customer.State, PinCode = customer.PinCode, Country = "India",
            BranchId = account.BranchCode.ToString(), BranchName = $"Branch {account.BranchCode:000}", IFSCCode = account.Ifsc,
            BranchAddress1 = $"OblaVo Bank, Branch {account.BranchCode:000}", BranchCity = customer.City, BranchState = customer.State
        };

        /// <summary>An address the app sends with '|' between its parts, as one line.</summary>
        static string Plain(string address) =>
            string.Join(", ", (address ?? "").Split('|').Select(p => p.Trim()).Where(p => p != "" && p != "null"));
    }
}
