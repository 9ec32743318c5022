// Stand-in for the bank's FSwitch middleware (not available here): balance enquiry and mini statement.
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
        }
    }
}
