// Stand-in for the bank's FSwitch middleware (not available here): fund transfers (own, within the bank, IMPS, NEFT/RTGS),
// the account, IFSC and NPCI name checks before them, their histories and the customer's transfer limits.
using System;
using System.Globalization;
using System.Linq;
using ElveTro.Models;
using Newtonsoft.Json.Linq;

namespace BankServer
{
    public static partial class Handlers
    {
        public const int NeftFailed = 2;

        static void Transfers(Registry registry, Bank bank)
        {
            registry.Handle<FSwitchFundTransferRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers);
                var (transfer, error) = bank.Transfer(customer, request.TxnType, request.FromAccountNumber, request.BeneficiaryAccountNumber,
                    request.Amount, request.TPin, request.IfscCode, request.ToName, request.Remark);
                if (error != null) return Fail(customer == null ? InvalidCustomer : Failed, error);
                var from = bank.Find(transfer.From).Account;
                var to = bank.Find(transfer.To).Account;
                var dto = JObject.FromObject(new FundTransferDto
                {
                    RRN = transfer.Rrn, FundTrfMode = transfer.Mode, TrnAmt = transfer.Amount, Ifsccode = transfer.Ifsc, CustName = transfer.Name,
                    DrNarration = from.Ledger.Last().Description, CrNarration = to?.Ledger.Last().Description, InstNo = transfer.Rrn,
                    SrcClrBlc = from.Balance, SrcTotalBlc = from.Balance, AvailableBalnace = from.Balance,
                    DstClrBlc = to?.Balance ?? 0, DestTotalBlc = to?.Balance ?? 0, AcctStatus = "Active"
                });
                // Read both ways: as the DTO itself (bill payments) and under "FundTransferDto" (the transfer screens).
                dto["FundTransferDto"] = dto.DeepClone();
                return Ok(dto, "Transaction Successful");
            });

            registry.Handle<FSwitchImpsTxnHistoryRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                if (!customer.Accounts.Any(a => a.Number == request.AccountNumber)) return Fail(Failed, "Invalid account number");
                return Ok(bank.Transfers.Where(t => (t.Mode == "INTRA" || t.Mode == "INTER") && (t.From == request.AccountNumber || t.To == request.AccountNumber))
                    .Reverse().Take(10).Select((t, i) => new TransactionList
                    {
                        SrNo = i + 1,
                        TrnDate = t.Date.ToString("dd-MM-yyyy"),
                        Type = t.From == request.AccountNumber ? "D " : "C ",
                        Descb = (t.From == request.AccountNumber ? "To " + t.Name : "From " + bank.ByCustNo(t.CustNo)?.Name) + " (" + (t.Mode == "INTER" ? "IMPS" : "Within bank") + ")",
                        Amount = t.Amount,
                        InstrumentNo = t.Rrn,
                        TransactionId = t.Rrn,
                        Status = t.Status
                    }).ToList());
            });

            registry.Handle<FSwitchValidateIntraAccountRequest>((request, headers) =>
            {
                var (holder, account) = bank.Find(request.AccountNumber?.Trim());
                if (account == null) return Fail(Failed, "Invalid account number");
                return Ok(new CbsValidateIntraResponse
                {
                    AccountNumber = account.Number, AccountHolderName = holder.Name, AccountType = account.Type, ProductType = account.Type,
                    IFSCCode = account.Ifsc, BranchName = "Branch " + account.BranchCode, CustomerType = "Individual",
                    ResponseStatus = new ResponseStatus { resultCode = 0, Message = "Success" }
                });
            });

            registry.Handle<FSwitchIFSCCodeValidationRequest>((request, headers) =>
            {
                var ifsc = request.IfscCode?.Trim().ToUpperInvariant();
                var name = bank.BankOf(ifsc);
                if (name == null) return Fail(Failed, "Invalid IFSC code");
                return Ok(new FSwitchIFSCCodeValidationResponse
                {
                    BankName = name, BranchName = bank.OtherBranches.FirstOrDefault(b => b.Ifsc == ifsc)?.Branch ?? "Branch " + ifsc.Substring(7),
                    Status = new ResponseStatus { resultCode = 0, Message = "Success" }
                });
            });

            registry.Handle<FSwitchBeneficiaryLookupRequestNpci>((request, headers) =>
            {
                var ifsc = request.BenefIfsc?.Trim().ToUpperInvariant();
                var (holder, account) = bank.Find(request.BenefAccountNo?.Trim());
                var name = account != null && account.Ifsc == ifsc ? holder.Name
                    : bank.OtherAccounts.FirstOrDefault(a => a.Number == request.BenefAccountNo?.Trim() && a.Ifsc == ifsc)?.Name;
                if (name == null) return Fail(Failed, "Beneficiary account not found");
                return Ok(new FSwitchBeneficiaryLookupResponseNpci { ResponseCode = "00", Description = "Success", beneName = name });
            });

            registry.Handle<NeftRtgsTransactionRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers, request.CustNo);
                var mode = request.PaymentType == 2 ? "NEFT" : request.PaymentType == 1 ? "RTGS" : null;
                if (mode == null) return Fail(NeftFailed, "Invalid payment type");
                var (transfer, error) = bank.Transfer(customer, mode, request.FromAccNo, request.ToAccNo, request.Amount, request.TPin,
                    request.Ifsc?.Trim().ToUpperInvariant(), request.ToName, request.Remarks);
                if (error != null) return Fail(NeftFailed, error);
                return Ok(new NeftRtgsDto { FundTrfMode = mode, RRN = transfer.Rrn, UTRNo = transfer.Rrn, TrnAmt = transfer.Amount, Ifsccode = transfer.Ifsc, CustName = transfer.Name, Acquirerid = mode },
                    $"{mode} transaction accepted|{transfer.Rrn}");
            });

            registry.Handle<FSwitchGetNeftRtgsStatementRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                if (!customer.Accounts.Any(a => a.Number == request.AccountNumber)) return Fail(Failed, "Invalid account number");
                return Ok(bank.Transfers.Where(t => (t.Mode == "NEFT" || t.Mode == "RTGS") && t.From == request.AccountNumber).Reverse()
                    .Select(t => new NeftRtgsStatement
                    {
                        TransactionType = t.Mode == "NEFT" ? "2" : "1", Status = t.Status, BenefAccountNumber = t.To, BenefIfscCode = t.Ifsc,
                        TransactionDate = t.Date.ToString("dd-MM-yyyy"), UtrNumber = t.Rrn, TransactionNumber = t.Rrn, Amount = t.Amount
                    }).ToList());
            });

            registry.Handle<FSwitchFundTrfSetLimitRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers, request.CustomerNumber);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                var limits = bank.LimitsOf(customer);
                if (request.RequestType == "U")
                {
                    var changes = request.productTypeFundTrfLists ?? new System.Collections.Generic.List<ProductTypeFundTrfList>();
                    foreach (var change in changes)
                    {
                        var limit = limits.FirstOrDefault(l => l.Product == change.ProductType);
                        if (limit == null) return Fail(Failed, "Invalid product " + change.ProductType);
                        if (!double.TryParse(change.NewTransactionLimit, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) || value <= 0)
                            return Fail(Failed, "Invalid limit");
                        if (value > limit.Max) return Fail(Failed, $"The limit cannot be more than the maximum limit of {limit.Max:0.00}");
                    }
                    foreach (var change in changes)
                        limits.First(l => l.Product == change.ProductType).Current = double.Parse(change.NewTransactionLimit, CultureInfo.InvariantCulture);
                    return Ok(new ResponseStatus { resultCode = 0, Message = "Success" }, "Transfer limit updated successfully");
                }
                if (request.RequestType != "G") return Fail(Failed, "Invalid request type");
                return Ok(new FSwitchFundTrfSetLimitResponse
                {
                    CustomerNumber = customer.CustNo, MobileNumber = customer.MobileNo,
                    productTypeFundTrfLists = limits.Select(l => new ProductTypeFundTrfList
                    {
                        ModuleType = "MB", ModuleDescription = "Mobile Banking", ProductType = l.Product, ProductDescription = l.Description,
                        TransactionType = "D", TransactionDescription = "Daily",
                        MaxTransactionLimit = l.Max.ToString("0.00", CultureInfo.InvariantCulture),
                        UsedTranactionLimit = bank.UsedToday(customer, l).ToString("0.00", CultureInfo.InvariantCulture),
                        PendingTransactionLimit = (l.Current - bank.UsedToday(customer, l)).ToString("0.00", CultureInfo.InvariantCulture),
                        CurrentTransactionLimit = l.Current.ToString("0.00", CultureInfo.InvariantCulture)
                    }).ToList()
                });
            });
        }
    }
}
