// Stand-in for the bank's FSwitch middleware (not available here): standing instructions, added, viewed, deleted and
// listed (the pickup list "SIList").
using System;
using System.Globalization;
using System.Linq;
using ElveTro.Models;

namespace BankServer
{
    public static partial class Handlers
    {
        static void StandingInstructions(Registry registry, Bank bank)
        {
            registry.Handle<FSwitchStandingInstructionRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers, string.IsNullOrEmpty(request.CustNo) ? null : request.CustNo);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                if (request.Requesttype == "ADD") return AddInstruction(bank, customer, request);
                var si = bank.StandingInstructions.FirstOrDefault(s => s.CustNo == customer.CustNo && s.SiNo == request.SiNo?.Trim());
                if (si == null) return Fail(Failed, "Invalid standing instruction number");
                if (request.Requesttype == "INQUIRE")
                    return InstructionReply(string.Join("|", "0", "Success", si.SiNo, si.DebitAcctNo, si.Amount.ToString("0.00", CultureInfo.InvariantCulture), si.Frequency,
                        si.Period, si.NextExecutionDate.Day, si.NextExecutionDate.ToString("dd-MM-yyyy"), si.Remarks, "N", si.CreditAcctNo));
                if (request.Requesttype == "DELETE" || request.Requesttype == null && request.Type == 3)
                {
                    if (si.Status != "Active") return Fail(Failed, $"Standing instruction {si.SiNo} is already deleted");
                    si.Status = "Deleted";
                    return InstructionReply($"Standing instruction {si.SiNo} deleted successfully");
                }
                return Fail(Failed, "Invalid request type");
            });

            registry.Handle<FSwitchPickupRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers, request.Variable1);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                if (request.Key != "SIList") return Fail(Failed, "Invalid request");
                var list = bank.StandingInstructions.Where(s => s.CustNo == customer.CustNo
                    && (request.Variable2 == "Y" ? s.Status == "Active" : request.Variable2 == "N" ? s.Status != "Active" : true)).ToList();
                if (list.Count == 0) return Fail(Failed, "No standing instructions found");
                var records = new CbsSICustomerListResponse
                {
                    NoofRecords = list.Count, RecordsFlag = "Y", ResponseStatus = new ResponseStatus { resultCode = 0, Message = "Success" },
                    SICustomerlist = list.Select(s => new SICustomerlist { SINO = s.SiNo, SIAmount = s.Amount.ToString("0.00", CultureInfo.InvariantCulture), Remarks = s.Remarks, Status = s.Status }).ToList()
                };
                return Ok(new CbsPickupListResponse { responseobject = records, ResponseStatus = new ResponseStatus { resultCode = 0, Message = "Success" } });
            });
        }

        static FResponse InstructionReply(string message) =>
            Ok(new CbsStandingInstructionResponse { ResponseStatus = new ResponseStatus { resultCode = 0, Message = message } }, message);

        static FResponse AddInstruction(Bank bank, Customer customer, FSwitchStandingInstructionRequest request)
        {
            if (!customer.Accounts.Any(a => a.Number == request.DebitAcctNo)) return Fail(Failed, "Invalid debit account number");
            if (bank.Find(request.CreditAcctNo).Account == null) return Fail(Failed, "Invalid credit account number");
            if (request.CreditAcctNo == request.DebitAcctNo) return Fail(Failed, "Debit and credit account cannot be the same");
            if (!(request.Amount > 0)) return Fail(Failed, "Invalid amount");
            if (!new[] { "D", "M", "Q", "H", "Y" }.Contains(request.Frequency)) return Fail(Failed, "Invalid frequency");
            var start = Dates.Parse(request.StartDate);
            var end = Dates.Parse(request.EndDate);
            if (start == null || end == null) return Fail(Failed, "Invalid start or end date");
            if (start < DateTime.Today) return Fail(Failed, "Start date cannot be in the past");
            if (end < start) return Fail(Failed, "End date cannot be before start date");
            var si = new StandingInstruction
            {
                SiNo = (bank.StandingInstructions.Select(s => int.TryParse(s.SiNo, out var n) ? n : 0).DefaultIfEmpty(50000).Max() + 1).ToString(),
                CustNo = customer.CustNo, DebitAcctNo = request.DebitAcctNo, CreditAcctNo = request.CreditAcctNo, Amount = request.Amount, Frequency = request.Frequency,
                StartDate = start.Value, EndDate = end.Value, NextExecutionDate = Dates.Parse(request.NextExecutionDate) ?? start.Value, Period = request.SIPeriod,
                Remarks = request.Remarks, Created = DateTime.Now
            };
            bank.StandingInstructions.Add(si);
            return InstructionReply($"Standing instruction {si.SiNo} added successfully. First payment on {si.NextExecutionDate:dd-MM-yyyy}");
        }
    }
}
