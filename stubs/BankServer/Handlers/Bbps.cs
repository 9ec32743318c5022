// Stand-in for the bank's FSwitch middleware (not available here): BBPS — biller catalogue, bill fetch, payments (the debit
// itself is a fund transfer to the BBPS GL account), saved billers, payment status and history, complaints.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ElveTro.Models;
using ElveTro.Models.BillDesk;

namespace BankServer
{
    public static partial class Handlers
    {
        static bool TryMoney(string text, out double amount) =>
            double.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out amount) && amount > 0;

        static DateTime? Day(string text, string format) =>
            DateTime.TryParseExact(text, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out var day) ? day : null;

        /// <summary>Why the customer parameters don't suit the biller, or null: one value per parameter, in the biller's order.</summary>
        static string ParamsError(BbpsBiller biller, IList<string> values)
        {
            for (int i = 0; i < biller.Params.Count; i++)
            {
                var param = biller.Params[i];
                var name = param.name.Split('|')[0];
                var value = i < values.Count ? values[i]?.Trim() : null;
                if (string.IsNullOrEmpty(value))
                {
                    if (param.IsMandatory) return "Please enter " + name;
                    continue;
                }
                if (value.Length < param.MinLength || (param.MaxLength > 0 && value.Length > param.MaxLength)
                    || (param.FieldType == "NUMERIC" && !value.All(char.IsDigit)))
                    return "Invalid " + name + " " + value;
            }
            return null;
        }

        /// <summary>"Exact", "Exact and above", "Exact and below", "Any": may amount pay a bill of billAmount?</summary>
        static bool Exact(string exactness, double amount, double billAmount) => exactness switch
        {
            "Exact and above" => amount >= billAmount,
            "Exact and below" => amount <= billAmount,
            "Any" => true,
            _ => Math.Abs(amount - billAmount) < 0.005
        };

        static TransactionDetail Detail(BbpsPayment p) => new TransactionDetail
        {
            TransactionRefId = p.TransactionRefId,
            AgentID = p.PaymentRefId,
            BillerId = p.BillerId,
            Amount = Money(p.Amount),
            TransactionDate = p.Date.ToString("dd/MM/yyyy HH:mm"),
            Status = p.Status
        };

        static void Bbps(Registry registry, Bank bank)
        {
            bool Mine(BbpsPayment p, Customer c) => p.CustNo == c.CustNo;
            bool Refers(BbpsPayment p, string id) => !string.IsNullOrWhiteSpace(id) && new[] { p.TransactionRefId, p.PaymentRefId, p.TransactionId }.Contains(id.Trim());

            registry.Handle<FSwitchBBPSAccountDetailsRequest>((request, headers) =>
                bank.Caller(headers) == null ? Fail(InvalidCustomer, "Invalid customer") : Ok(bank.Bbps.Accounts));

            registry.Handle<FSwitchBillerCategoryRequest>((request, headers) =>
                request.Key != "BILLERCATEGORY" ? Fail(Failed, "Invalid Key") : Ok(bank.Bbps.Categories));

            registry.Handle<FSwitchGetBillersByCategoryRequest>((request, headers) =>
            {
                var billers = bank.Bbps.Billers.Where(b => b.CategoryId.ToString(CultureInfo.InvariantCulture) == request.CategoryId?.Trim()
                    && (string.IsNullOrEmpty(request.BillerName) || b.Name.Contains(request.BillerName, StringComparison.OrdinalIgnoreCase)));
                return Ok(billers.Select((b, i) => new Biller
                {
                    Id = i + 1,
                    BillerId = b.BillerId,
                    BillerName = b.Name,
                    BillerCategory = b.Category,
                    BillerCategoryDesc = b.Category,
                    BillerMode = b.Fetch == "MANDATORY" ? "ONLINE" : "OFFLINE",
                    BillerFetchRequiremet = b.Fetch,
                    BillerSupportBillValidation = b.Fetch == "MANDATORY" ? "MANDATORY" : "NOT_SUPPORTED",
                    PaymentAmtExactness = b.Exactness,
                    AcceptAdHocPayment = b.Fetch != "MANDATORY",
                    isBillerBbps = "Y"
                }).ToList());
            });

            registry.Handle<BillDeskRetrieveBillerByBillerIdRequest>((request, headers) =>
            {
                var biller = bank.Bbps.Biller(request.BillerId);
                if (biller == null) return Fail(Failed, "Invalid biller id");
                return Ok(new BillDeskRetrieveBillerByBillerIdResponse
                {
                    objectid = biller.BillerId,
                    billerid = biller.BillerId,
                    biller_name = biller.Name,
                    biller_legal_name = biller.Name,
                    biller_category = biller.Category,
                    biller_location = biller.City,
                    biller_reg_city = biller.City,
                    biller_status = biller.Status,
                    biller_type = "BILLER",
                    isbillerbbps = "Y",
                    online_validation = biller.Fetch == "MANDATORY" ? "Y" : "N",
                    bill_presentment = biller.Fetch == "MANDATORY" ? "Y" : "N",
                    paymentamount_validation = biller.Exactness,
                    parameter_name = biller.Params.FirstOrDefault()?.name,
                    authenticators = biller.Params.Select((p, i) => new Authenticator_BillerId
                    {
                        seq = (i + 1).ToString(),
                        parameter_name = p.name,
                        data_type = p.FieldType,
                        optional = p.IsMandatory ? "N" : "Y",
                        regex = $"^.{{{p.MinLength},{p.MaxLength}}}$",
                        error_message = "Invalid " + p.name
                    }).ToList()
                });
            });

            registry.Handle<FSwitchGetCustomerParamsByBillerIdRequest>((request, headers) =>
            {
                var biller = bank.Bbps.Biller(request.billerId);
                return biller == null ? Fail(Failed, "Invalid biller id") : Ok(biller.Params);
            });

            registry.Handle<FSwitchGetPaymentAmountExactnessByBillerIdRequest>((request, headers) =>
            {
                var biller = bank.Bbps.Biller(request.BillerId);
                return biller == null ? Fail(Failed, "Invalid biller id")
                    : Ok(new PaymentExactnessByBillerIdDto { BillerId = biller.BillerId, PaymentAmtExactness = biller.Exactness });
            });

            registry.Handle<BillFetchAppRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                var biller = bank.Bbps.Biller(request.BillerId);
                if (biller == null) return Fail(Failed, "Invalid biller id");
                if (biller.Status != "ACTIVE") return Fail(Failed, biller.Name + " is not active");
                var auth = request.auth ?? new List<BillDeskAuthenticator>();
                var values = biller.Params.Select((p, i) => (auth.FirstOrDefault(a => a.authenticatorName?.Trim() == p.name.Split('|')[0].Trim())
                    ?? (i < auth.Count ? auth[i] : null))?.authenticatorValue?.Trim()).ToList();
                var error = ParamsError(biller, values);
                if (error != null) return Fail(Failed, error);
                var key = string.Join("|", values);
                var bill = biller.Bills.FirstOrDefault(b => b.Params == key && b.PaidBy == null);
                if (biller.Fetch == "MANDATORY" && bill == null)
                    return Fail(Failed, $"No bill is due with {biller.Name} for {biller.Params[0].name.Split('|')[0]} {values[0]}");
                var fetch = new BbpsFetch { ValidationId = Bank.Reference("OBV", 12), BillerId = biller.BillerId, Params = key, BillNumber = bill?.BillNumber, CustNo = customer.CustNo, Date = DateTime.Now };
                bank.Bbps.Fetches.Add(fetch);
                var authenticators = biller.Params.Select((p, i) => new AuthenticatorsBillFetch { seq = (i + 1).ToString(), parameter_name = p.name.Split('|')[0], value = values[i] }).ToList();
                return Ok(new BillFetchResponse
                {
                    objectid = fetch.ValidationId,
                    validationid = fetch.ValidationId,
                    validation_date = fetch.Date.ToString("yyyy-MM-dd"),
                    valid_until = fetch.Date.AddDays(1).ToString("yyyy-MM-dd"),
                    customerid = key,
                    billerid = biller.BillerId,
                    biller_name = biller.Name,
                    biller_category = biller.Category,
                    currency = "356",
                    pay_multiple_bills = "N",
                    authenticators = authenticators,
                    additional_validation_details = new List<AdditionalValidationDetailBillFetch>(),
                    additional_info = new List<AdditionalInfoBillFetch>(),
                    billlist = bill == null ? new List<BilllistBillFetch>() : new List<BilllistBillFetch>
                    {
                        new BilllistBillFetch
                        {
                            objectid = bill.BillNumber, billid = bill.BillNumber, billerid = biller.BillerId, billnumber = bill.BillNumber,
                            billdate = bill.BillDate, billduedate = bill.DueDate, billamount = Money(bill.Amount), early_billamount = Money(bill.Amount),
                            net_billamount = Money(bill.Amount), customer_name = bill.CustomerName, currency = "356", billstatus = "UNPAID",
                            description = bill.Period, Billauthenticators = authenticators
                        }
                    },
                    errorDetails = new ErrordetailsBillFetch { status = "SUCCESS", ResponseCode = "000", message = "Bill fetched" }
                });
            });

            // The BillDesk path: the bill fetched (validationid) is paid with what the preceding transfer put in the BBPS GL account.
            registry.Handle<MobileMakePaymentReqResp>((request, headers) =>
            {
                var customer = bank.Caller(headers);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                var fetch = bank.Bbps.Fetches.FirstOrDefault(f => f.ValidationId == request.validationid && f.CustNo == customer.CustNo);
                if (fetch == null) return Fail(Failed, "Invalid validation id: please fetch the bill again");
                var biller = bank.Bbps.Biller(fetch.BillerId);
                var bill = biller.Bills.FirstOrDefault(b => b.BillNumber == fetch.BillNumber && b.Params == fetch.Params);
                if (bill?.PaidBy != null) return Fail(Failed, $"Bill {bill.BillNumber} is already paid");
                if (!TryMoney(request.payment_amount, out var amount)) return Fail(Failed, "Invalid payment amount");
                if (bill != null && !Exact(biller.Exactness, amount, bill.Amount))
                    return Fail(Failed, $"Payment amount {Money(amount)} does not suit the bill amount {Money(bill.Amount)} ({biller.Exactness})");
                TryMoney(request.debit_amount, out var debit);
                double.TryParse(request.bou_conv_fee, NumberStyles.Number, CultureInfo.InvariantCulture, out var fee);
                var from = request.Mobpayment_account?.account_number;
                if (!customer.Accounts.Any(a => a.Number == from)) return Fail(Failed, "Invalid account number");
                var rrn = bank.BbpsDebit(customer, from, debit);
                if (rrn == null) return Fail(Failed, $"No debit of {Money(debit)} from {from} to the BBPS account for this payment");
                var payment = new BbpsPayment
                {
                    TransactionRefId = Bank.Reference("OB", 12), PaymentRefId = Bank.Reference("PID", 10), TransactionId = fetch.ValidationId,
                    CustNo = customer.CustNo, Mobile = customer.MobileNo, CustomerMobile = request.Mobcustomer?.mobile, FromAccount = from,
                    BillerId = biller.BillerId, BillerName = biller.Name, Category = biller.Category, Params = fetch.Params,
                    CustomerName = bill?.CustomerName ?? customer.Name, BillNumber = bill?.BillNumber, BillDate = bill?.BillDate, DueDate = bill?.DueDate,
                    Period = bill?.Period, BillAmount = bill?.Amount ?? amount, Amount = amount, Fee = fee, Channel = "MOBB", Mode = request.payment_type,
                    Rrn = rrn, Date = DateTime.Now
                };
                bank.Bbps.Payments.Add(payment);
                if (bill != null) bill.PaidBy = payment.TransactionRefId;
                return Ok(new MobMakePaymentRespMakePayment
                {
                    paymentid = payment.PaymentRefId, objectid = payment.PaymentRefId, bbps_ref_no = payment.TransactionRefId, customerid = payment.Params,
                    billerid = biller.BillerId, biller_name = biller.Name, biller_category = biller.Category, validationid = fetch.ValidationId,
                    Mobbilllist = bill == null ? new List<BilllistMakePayment>() : new List<BilllistMakePayment>
                    {
                        new BilllistMakePayment
                        {
                            billid = bill.BillNumber, billerid = biller.BillerId, billnumber = bill.BillNumber, billperiod = bill.Period, billdate = bill.BillDate,
                            billduedate = bill.DueDate, billamount = Money(bill.Amount), net_billamount = Money(bill.Amount), customer_name = bill.CustomerName,
                            validationid = fetch.ValidationId, billstatus = "PAID"
                        }
                    },
                    currency = "356", payment_amount = Money(amount), cou_conv_fee = "0.00", bou_conv_fee = Money(fee), debit_amount = Money(debit),
                    payment_type = request.payment_type, txn_date_time = payment.Date.ToString("dd/MM/yyyy HH:mm:ss"), payment_status = payment.Status,
                    PaymentAccount = new PaymentAccountMakePayment { payment_method = "BankAccount", account_number = from }
                });
            });

            // The offline path, step 2: the GL posting of what the transfer (RRN) put in the BBPS GL account.
            registry.Handle<FSwitchImpsBillPaymentRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                if (request.FromPrdAcctId != bank.Bbps.Accounts.GetValueOrDefault("BBPSFROMACC") || request.ToPrdAcctId != bank.Bbps.Accounts.GetValueOrDefault("BBPSTOACCNUM"))
                    return Fail(Failed, "Invalid BBPS GL account");
                if (!TryMoney(request.VcrAmt, out var amount)) return Fail(Failed, "Invalid amount");
                if (!bank.BbpsCredited(customer, request.RRN, amount))
                    return Fail(Failed, $"No transfer {request.RRN} of {Money(amount)} to the BBPS account to post");
                bank.BbpsPost(request.RRN, amount, request.Narration);
                var posting = new BbpsPosting { PaymentRefId = Bank.Reference("PR", 12), Rrn = request.RRN, Amount = amount, CustNo = customer.CustNo };
                bank.Bbps.Postings.Add(posting);
                return Ok(new ImpsBillPaymentDto { PaymentRefId = posting.PaymentRefId, CbsResponse = "SUCCESS" });
            });

            // The offline path, step 3: the payment, sent to the biller with the GL posting's reference.
            registry.Handle<FSwitchSendBillPaymentRequestOfflineCBSRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                var posting = bank.Bbps.Postings.FirstOrDefault(p => p.PaymentRefId == request.ReferenceId && p.CustNo == customer.CustNo);
                if (posting == null) return Fail(Failed, "Invalid payment reference id");
                if (posting.UsedBy != null) return Fail(Failed, $"Payment {posting.PaymentRefId} is already sent to the biller");
                var biller = bank.Bbps.Biller(request.BillerId);
                if (biller == null) return Fail(Failed, "Invalid biller id");
                var values = (request.CustomerParameters ?? "").Split('|');
                var error = ParamsError(biller, values);
                if (error != null) return Fail(Failed, error);
                if (!TryMoney(request.Amount, out var amount) || Math.Abs(amount - posting.Amount) > 0.005)
                    return Fail(Failed, $"Amount {request.Amount} differs from the amount debited ({Money(posting.Amount)})");
                var key = string.Join("|", values.Take(biller.Params.Count).Select(v => v.Trim()));
                var bill = biller.Bills.FirstOrDefault(b => b.Params == key && b.PaidBy == null && Exact(biller.Exactness, amount, b.Amount));
                double.TryParse(request.ConvFees, NumberStyles.Number, CultureInfo.InvariantCulture, out var fee);
                var payment = new BbpsPayment
                {
                    TransactionRefId = Bank.Reference("OB", 12), PaymentRefId = posting.PaymentRefId, TransactionId = Bank.Reference("TXN", 10),
                    CustNo = customer.CustNo, Mobile = customer.MobileNo, CustomerMobile = request.CustomerMobileNumber, BillerId = biller.BillerId,
                    BillerName = biller.Name, Category = biller.Category, Params = key, CustomerName = bill?.CustomerName ?? customer.Name,
                    BillNumber = bill?.BillNumber, BillDate = bill?.BillDate, DueDate = bill?.DueDate, Period = bill?.Period, BillAmount = bill?.Amount ?? amount,
                    Amount = amount, Fee = fee, Channel = request.PaymentChannel, Mode = request.PaymentMode, Rrn = posting.Rrn, Date = DateTime.Now
                };
                bank.Bbps.Payments.Add(payment);
                posting.UsedBy = payment.TransactionRefId;
                if (bill != null) bill.PaidBy = payment.TransactionRefId;
                return Ok(new BBPSSendBillPaymentRequestOfflineCBSResponse
                {
                    ResponseCode = "000", ResponseMessage = "Successful", TransactionRefId = payment.TransactionRefId, PaymentRefId = payment.PaymentRefId,
                    TransactionId = payment.TransactionId, CustomerName = payment.CustomerName, CustomerMobileNo = payment.CustomerMobile, ConsumerNumber = key,
                    AgentId = request.AgentId, BillerCategory = biller.Category, BillerId = biller.BillerId, BillerName = biller.Name, BillNumber = payment.BillNumber,
                    BillPeriod = payment.Period, BillDate = payment.BillDate, BillDueDate = payment.DueDate, BillAmount = Money(payment.BillAmount),
                    PaymentChannel = payment.Channel, PaymentMode = payment.Mode, PaymentStatus = payment.Status, ConvFees = Money(fee),
                    TotalBillAmount = Money(amount + fee), BillPayDateTime = payment.Date.ToString("dd/MM/yyyy HH:mm:ss")
                });
            });

            registry.Handle<FSwitchSaveBeneficiaryDetailsRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                var saved = bank.Bbps.Saved.FirstOrDefault(b => b.CustNo == customer.CustNo && b.Name == request.BeneficiaryName.Trim());
                if (saved == null) bank.Bbps.Saved.Add(saved = new BbpsSaved { CustNo = customer.CustNo, Name = request.BeneficiaryName.Trim() });
                saved.Json = request.Json;
                saved.Date = DateTime.Now;
                return Ok(new ResponseStatus { resultCode = 0, Message = saved.Name + " is saved to your billers" });
            });

            registry.Handle<FSwitchGetBeneficiaryDetailsRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                return Ok(bank.Bbps.Saved.Where(b => b.CustNo == customer.CustNo).Select(b => new BeneficiaryDetails
                {
                    BeneficiaryName = b.Name, MobileNo = customer.MobileNo, JsonUrl = b.Json, LogDateTime = b.Date.ToString("dd/MM/yyyy HH:mm:ss")
                }).ToList());
            });

            registry.Handle<FSwitchDeleteBeneficiaryRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                var saved = bank.Bbps.Saved.FirstOrDefault(b => b.CustNo == customer.CustNo && b.Name == request.BeneficiaryName.Trim());
                if (saved == null) return Fail(Failed, "No saved biller " + request.BeneficiaryName);
                bank.Bbps.Saved.Remove(saved);
                return Ok(new ResponseStatus { resultCode = 0, Message = saved.Name + " is deleted" });
            });

            // StatusBy "1": by a payment's reference; "2": by mobile (the payer's or the one given for SMS), dates yyyy-MM-dd.
            registry.Handle<FSwitchGetTransactionStatusRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                List<BbpsPayment> found;
                if (request.StatusBy == "1")
                    found = bank.Bbps.Payments.Where(p => Mine(p, customer) && Refers(p, request.StatusParameter)).ToList();
                else if (request.StatusBy == "2")
                {
                    var from = Day(request.FromDate, "yyyy-MM-dd");
                    var to = Day(request.ToDate, "yyyy-MM-dd");
                    if (from == null || to == null || from > to) return Fail(Failed, "Invalid date range");
                    found = bank.Bbps.Payments.Where(p => Mine(p, customer) && (p.Mobile == request.StatusParameter || p.CustomerMobile == request.StatusParameter)
                        && p.Date.Date >= from && p.Date.Date <= to).ToList();
                }
                else return Fail(Failed, "Invalid search type");
                if (found.Count == 0) return Fail(Failed, "No transaction found for " + request.StatusParameter);
                return Ok(new SendTransactionStatusDto { TransactionDetails = found.Select(Detail).ToList() });
            });

            // By a payment's reference (AgentId) and biller (CustomerMobileNumber), or by dates dd/MM/yyyy.
            registry.Handle<FSwitchGetTransactionHistoryRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                var from = string.IsNullOrEmpty(request.FromDate) ? DateTime.MinValue : Day(request.FromDate, "dd/MM/yyyy");
                var to = string.IsNullOrEmpty(request.ToDate) ? DateTime.MaxValue : Day(request.ToDate, "dd/MM/yyyy");
                if (from == null || to == null) return Fail(Failed, "Invalid date");
                var found = bank.Bbps.Payments.Where(p => Mine(p, customer) && p.Date.Date >= from && p.Date.Date <= to
                    && (string.IsNullOrEmpty(request.AgentId) || Refers(p, request.AgentId))
                    && (string.IsNullOrEmpty(request.CustomerMobileNumber) || p.BillerId == request.CustomerMobileNumber.Trim() || p.CustomerMobile == request.CustomerMobileNumber.Trim()))
                    .OrderByDescending(p => p.Date).ToList();
                if (found.Count == 0) return Fail(Failed, "No Transaction Found");
                return Ok(found.Select(p => new PaymentHistory
                {
                    BillerId = p.BillerId, BillerName = p.BillerName, BillDate = p.BillDate, PaymentDate = p.Date.ToString("dd/MM/yyyy HH:mm"),
                    Amount = Money(p.Amount), ConvFees = Money(p.Fee), PaymentMode = p.Mode, TxnRefId = p.TransactionRefId, RefId = p.PaymentRefId,
                    Rrn = p.Rrn, ResponseCode = p.Status
                }).ToList());
            });

            registry.Handle<FSwitchRegisterTxnComplaintRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                var payment = bank.Bbps.Payments.FirstOrDefault(p => Mine(p, customer) && Refers(p, request.TransactionRefId));
                if (payment == null) return Fail(Failed, "Invalid transaction reference id " + request.TransactionRefId);
                if (string.IsNullOrWhiteSpace(request.Disposition)) return Fail(Failed, "Please select the complaint reason");
                return Ok(bank.BbpsComplain("Transaction", customer, payment.TransactionRefId, null, request.Disposition, request.Description));
            });

            registry.Handle<FSwitchRegisterServiceComplaintRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                if (string.IsNullOrWhiteSpace(request.Description) || string.IsNullOrWhiteSpace(request.ServiceReson)) return Fail(Failed, "Please describe the complaint");
                var against = request.ParticipationType == "AGENT" ? "AGENT" : "BILLER";
                return Ok(bank.BbpsComplain("Service", customer, null, against, request.Description, request.ServiceReson));
            });

            registry.Handle<FSwitchGetComplaintStatusRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                var complaint = bank.Bbps.Complaints.FirstOrDefault(c => c.CustNo == customer.CustNo && c.ComplaintId == request.ComplaintId?.Trim()
                    && (string.IsNullOrEmpty(request.ComplaintType) || string.Equals(c.Type, request.ComplaintType.Trim(), StringComparison.OrdinalIgnoreCase)));
                if (complaint == null) return Fail(Failed, $"No {request.ComplaintType?.ToLower()} complaint {request.ComplaintId}".Replace("  ", " "));
                return Ok(new Complaint { ComplaintId = complaint.ComplaintId, ComplaintStatus = complaint.Status, OpenComplaint = complaint.Status == "RESOLVED" ? "N" : "Y" });
            });
        }
    }
}
