// Stand-in for the bank's FSwitch middleware (not available here): balance enquiry, mini statement, account and customer
// details, the accounts summary, loan view, e-statement, e-mailed statement and TDS certificate.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ElveTro.Models;

namespace BankServer
{
    public static partial class Handlers
    {
        static void Accounts(Registry registry, Bank bank)
        {
            registry.Handle<FSwitchBalanceEnqRequest>((request, headers) =>
            {
                var (customer, account) = bank.Find(request.AccountNumber);
                if (account == null) return Fail(Failed, "Invalid account number");
                return Ok(new AccountBalanceDto
                {
                    Account = new Account { AccountNumber = account.Number, AccountType = account.Type, CustomerNumber = customer.CustNo, CustomerName = customer.Name },
                    CustomerName = customer.Name,
                    ClearBalance = account.Balance,
                    TotalBalance = account.Balance,
                    TotalCredit = account.Credits,
                    TotalDebit = account.Debits
                });
            });

            registry.Handle<FSwitchMiniStatementRequest>((request, headers) =>
            {
                var (customer, account) = bank.Find(request.AccountNumber);
                if (account == null) return Fail(Failed, "Invalid account number");
                var last = Enumerable.Reverse(account.Ledger).Take(10);
                return Ok(new MiniStatementDto
                {
                    ClearBalance = account.Balance,
                    TotalBalance = account.Balance,
                    TransactionLists = last.Select((e, i) => new TransactionList
                    {
                        SrNo = i + 1,
                        TrnDate = e.Date.ToString("dd-MM-yyyy"),
                        Descb = e.Description,
                        Type = e.Type,
                        Amount = e.Amount,
                        InstrumentNo = e.InstrumentNo
                    }).ToList()
                });
            });

            registry.Handle<FSwitchCustApiDetailsRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers, request.customerNumber);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                var lines = AddressLines(customer);
                if (string.IsNullOrEmpty(request.AccountNo))
                    return Ok(new CbsCustomerEnquiryResponse { Add1 = lines[0], Add2 = lines[1], Add3 = lines[2], City = customer.City, State = customer.State, PinCode = customer.PinCode, Country = "India" });
                var account = customer.Accounts.FirstOrDefault(a => a.Number == request.AccountNo);
                if (account == null) return Fail(Failed, "Invalid account number");
                return Ok(new CbsCustApiDetailsResponse
                {
                    AccountNo = account.Number, AccountType = account.Type, AccountName = customer.Name, FullName = customer.Name, customerId = customer.CustNo,
                    AccountProduct = account.Product, AccountStatus = account.Status, ModeofOperationCode = account.ModeOfOperation,
                    AccountOpenDate = Opened(account).ToString("yyyyMMdd"), AccountSolID = account.BranchCode.ToString("0000"), SolId = account.BranchCode.ToString("0000"),
                    BranchId = account.BranchCode.ToString(), BranchName = account.BranchName, Balance = Money(account.Balance), LienAmount = Money(account.Lien),
                    DrawingPower = Money(Math.Max(0, account.Balance - account.Lien)),
                    JointHolder1 = account.JointHolders.ElementAtOrDefault(0), JointHolder2 = account.JointHolders.ElementAtOrDefault(1), JointHolder3 = account.JointHolders.ElementAtOrDefault(2),
                    panNo = customer.Pan, Email = customer.EmailId, MobileNo = customer.MobileNo, Add1 = lines[0], Add2 = lines[1], Add3 = lines[2],
                    City = customer.City, State = customer.State, PinCode = customer.PinCode, Country = "India", AcctcurCode = "INR",
                    ResponseStatus = new ResponseStatus { resultCode = 0, Message = "Success" }
                });
            });

            registry.Handle<CbsGetAccountNoOnMobileRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers, request.CustNo);
                if (customer == null || customer.MobileNo != request.MobileNo) return Fail(InvalidCustomer, "Invalid customer");
                var lines = AddressLines(customer);
                return Ok(new CbsGetAccountNoOnMobileResponse
                {
                    ResponseStatus = new ResponseStatus { resultCode = 0, Message = "Success" },
                    accountList = customer.Accounts.Where(a => a.Status == "Active").Select(a => new AccountList
                    {
                        ResponseAccountNumber = a.Number, ResponseAccountNumber15Dig = a.Number, ResponseBRcode = a.BranchCode, ResponseCustomerNumber = customer.CustNo,
                        CustomerName = customer.Name, AccountType = a.Type, Add1 = lines[0], Add2 = lines[1], Add3 = lines[2], City = customer.City, PinCode = customer.PinCode
                    }).ToList()
                });
            });

            registry.Handle<FSwitchLoanViewRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers, request.CustNo);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                var loans = customer.Accounts.Where(a => a.Type == "LAA" && a.Loan != null && (string.IsNullOrEmpty(request.AcctNo) || a.Number == request.AcctNo));
                return Ok(new CbsLoanViewDto { CustNo = customer.CustNo, LoanRecordList = loans.Select(a => LoanRecord(customer, a)).ToList() });
            });

            registry.Handle<FSwitchEStatementRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers, request.CustNo);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                var account = customer.Accounts.FirstOrDefault(a => a.Number == request.AccountNumber);
                if (account == null) return Fail(Failed, "Invalid account number");
                DateTime? from = Dates.Parse(request.FromDate), to = Dates.Parse(request.ToDate);
                if (from == null || to == null) return Fail(Failed, "Invalid date");
                if (from > to) return Fail(Failed, "From date should not be greater than To date");
                double balance = account.BalanceOn(from.Value.AddDays(-1)), opening = balance;
                var lines = AddressLines(customer);
                var entries = account.Between(from.Value, to.Value);
                return Ok(new EStatementDto
                {
                    AccountNumber = account.Number, AccountNo15Dig = account.Number, AcountType = account.Type, AcctType = account.Type, Name = customer.Name,
                    Address1 = lines[0], Address2 = lines[1], Address3 = lines[2], City = customer.City, State = customer.State, PinCode = customer.PinCode, Country = "India",
                    MobileNo = customer.MobileNo, Email = customer.EmailId, PanNo = customer.Pan, OpenDate = Opened(account).ToString("dd-MM-yyyy"),
                    IFSCCode = account.Ifsc, BranchCode = account.BranchCode.ToString(), BranchName = account.BranchName, AccountStatus = account.Status,
                    OpeningBalance = Money(opening), ClosingBalance = Money(account.BalanceOn(to.Value)),
                    totalcreditcount = entries.Count(e => e.Type == "C").ToString(), totaldebitcount = entries.Count(e => e.Type == "D").ToString(),
                    totalcreditamount = Money(entries.Where(e => e.Type == "C").Sum(e => e.Amount)), totaldebitamount = Money(entries.Where(e => e.Type == "D").Sum(e => e.Amount)),
                    EStmtTransactions = entries.Select((e, i) => new EStmtTransaction
                    {
                        SrNo = i + 1, EntryDate = e.Date.ToString("yyyyMMdd"), ValueDate = e.Date.ToString("yyyyMMdd"), Particular = e.Description, DrCr = e.Type,
                        Amount = Money(e.Amount), Balance = Money(balance += e.Type == "C" ? e.Amount : -e.Amount),
                        InstrNo = string.IsNullOrEmpty(e.InstrumentNo) ? "0" : e.InstrumentNo, ChqNo = e.InstrumentNo
                    }).ToList()
                });
            });

            // The app packs the account and the range into the mail's Body: "account|from|till".
            registry.Handle<FSwitchEmailStatementRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                var parts = (request.Body ?? "").Split('|');
                var account = customer.Accounts.FirstOrDefault(a => a.Number == parts[0]);
                if (account == null) return Fail(Failed, "Invalid account number");
                DateTime? from = Dates.Parse(parts.ElementAtOrDefault(1)), to = Dates.Parse(parts.ElementAtOrDefault(2));
                if (from == null || to == null) return Fail(Failed, "Invalid date");
                if (string.IsNullOrEmpty(customer.EmailId)) return Fail(Failed, "E-mail ID is not registered. Please update your e-mail ID");
                var entries = account.Between(from.Value, to.Value);
                if (entries.Count == 0) return Fail(Failed, "No transactions found for the selected period");
                var text = $"Statement of account {account.Number} from {from:dd-MM-yyyy} to {to:dd-MM-yyyy}\n"
                    + $"Opening balance {Money(account.BalanceOn(from.Value.AddDays(-1)))}\n"
                    + string.Concat(entries.Select(e => $"{e.Date:dd-MM-yyyy} {e.Description} {(e.Type == "C" ? "Cr" : "Dr")} {Money(e.Amount)}\n"))
                    + $"Closing balance {Money(account.BalanceOn(to.Value))}";
                bank.Mails.Add(new Mail(customer.EmailId, request.Subject ?? "Account statement", text, DateTime.Now));
                return Ok(new ResponseStatus { resultCode = 0, Message = "Send Successfully" });
            });

            registry.Handle<FSwitchTDSCertificateRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers, request.CustomerNo);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                var account = customer.Accounts.FirstOrDefault(a => a.Number == request.AccountNo);
                if (account == null) return Fail(Failed, "Invalid account number");
                DateTime? from = Dates.Parse(request.FinancialYearStartDate), to = Dates.Parse(request.FinancialYearEndDate);
                if (from == null || to == null || from > to) return Fail(Failed, "Invalid period");
                // Tax is deducted on a term deposit's interest, at 10% with a PAN on record, else 20%; savings interest is exempt.
                var taxRate = account.Type != "TDA" ? 0 : string.IsNullOrEmpty(customer.Pan) ? 20 : 10;
                var records = new List<TDSCertResp>();
                for (var month = new DateTime(from.Value.Year, from.Value.Month, 1); month <= to.Value; month = month.AddMonths(1))
                {
                    var end = month.AddMonths(1).AddDays(-1);
                    if (end > to.Value) end = to.Value;
                    var interest = account.InterestBetween(month < from.Value ? from.Value : month, end);
                    if (interest <= 0) continue;
                    records.Add(new TDSCertResp
                    {
                        DeductorTAN = bank.Tan, AccountID = account.Number, IntrestAmount = Money(interest), TDSAmount = Money(interest * taxRate / 100),
                        TaxRate = taxRate.ToString(), TranDate = end.ToString("dd-MM-yyyy"), TotalTaxrefunded = "0.00", Shortfall = "0.00", TDSRefund = "0.00"
                    });
                }
                if (records.Count == 0) return Fail(Failed, "No interest or TDS for the account in the selected quarter");
                return Ok(new CbsTDSCertificateResponse
                {
                    ResponseCode = "000", ResponseMessage = "Success", ListOfTDSRecords = records, NoOfRow = records.Count.ToString(), ReqInd = "N",
                    ResponseDateTime = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"), LedgerBalance = Money(account.Balance), AvailableBalance = Money(account.Balance)
                });
            });
        }

        static string Money(double amount) => amount.ToString("0.00", CultureInfo.InvariantCulture);

        static DateTime Opened(BankAccount account) => account.Opened != default ? account.Opened : account.Ledger.Select(e => e.Date).DefaultIfEmpty(DateTime.Today).Min();

        /// <summary>The street lines of the customer's address (what comes before the city), as three lines.</summary>
        static string[] AddressLines(Customer customer)
        {
            var parts = (customer.Address ?? "").Split(',').Select(p => p.Trim())
                .TakeWhile(p => p != customer.City && !(customer.State != null && p.StartsWith(customer.State))).ToList();
            return new[] { parts.ElementAtOrDefault(0) ?? "", parts.ElementAtOrDefault(1) ?? "", string.Join(", ", parts.Skip(2)) };
        }

        /// <summary>A loan as the bank's loan view answers it: outstanding from the ledger, EMIs due to date against repayments.</summary>
        static LoanRecordList LoanRecord(Customer customer, BankAccount account)
        {
            var terms = account.Loan;
            var emi = terms.Emi(account.Rate);
            var disbursed = account.Debits;
            var outstanding = Math.Round(account.Debits - account.Credits, 2);
            var due = terms.EmiDates().Count(d => d <= DateTime.Today) * emi;
            var overdue = Math.Round(Math.Max(0, Math.Min(outstanding, due - account.Credits)), 2);
            var lastPayment = account.Ledger.Where(e => e.Type == "C").OrderBy(e => e.Date).LastOrDefault();
            var next = terms.EmiDates().FirstOrDefault(d => d > DateTime.Today);
            return new LoanRecordList
            {
                CustomerId = customer.CustNo, AccountHolderName = customer.Name, AccNo = account.Number, digit15AccNo = account.Number, accountType = account.Type,
                BrchCd = account.BranchCode.ToString(), BranchName = account.BranchName, LoanProductCode = account.Product, PrdDisc = account.Product,
                PricplAmt = terms.Sanctioned, SationLimit = terms.Sanctioned, sanctionLimit = Money(terms.Sanctioned), DisburseAmount = disbursed, DisburstAmount = Money(disbursed),
                EMIAmount = emi, emiAmountField = Money(emi), RateOfInterest = account.Rate,
                OutStandingBal = outstanding, outstandingBalanceAmount = Money(outstanding), LedgerBalance = Money(outstanding), OverdueAmt = overdue, overDueAmount = Money(overdue),
                LoanPeriod = ((int)(terms.Expiry - terms.SanctionDate).TotalDays).ToString(), LoanPeriodMonths = terms.Months.ToString(),
                SanctionDate = terms.SanctionDate.ToString("dd-MM-yyyy"), AccOpeningDate = Opened(account).ToString("dd-MM-yyyy"), DisburseDate = terms.SanctionDate.ToString("dd-MM-yyyy"),
                ExpiraryDate = terms.Expiry.ToString("dd-MM-yyyy"), LastPaymentDate = lastPayment?.Date.ToString("dd-MM-yyyy"), LastPaymentAmount = lastPayment == null ? null : Money(lastPayment.Amount),
                NextEmiDate = next == default ? null : next.ToString("dd-MM-yyyy"), NextEmiAmount = next == default ? null : Money(emi),
                JointHolder1 = account.JointHolders.ElementAtOrDefault(0), JointHolder2 = account.JointHolders.ElementAtOrDefault(1), JointHolder3 = account.JointHolders.ElementAtOrDefault(2),
                Currency = "INR", ModeOfOp = account.ModeOfOperation, AccNo32Dig = account.Number.PadLeft(32, '0')
            };
        }
    }
}
