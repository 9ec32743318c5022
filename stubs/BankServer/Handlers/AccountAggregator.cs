// Stand-in for the bank's FSwitch middleware (not available here): Account Aggregator — the AA login session, the AA list,
// the consent (approved or rejected by the customer on the AA's consent page, served here), and the FI data fetched under it.
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using ElveTro.Models;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace BankServer
{
    public static partial class Handlers
    {
        public const int ConsentPending = 3002, ConsentAborted = 3003;
        static string Now => DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");

        static void AccountAggregator(Registry registry, Bank bank)
        {
            // The customer of an AA login session, if the session is the caller's.
            Customer Of(string sessionId, FSwitchInputHeaders headers) =>
                sessionId != null && bank.AaSessions.TryGetValue(sessionId, out var custNo) ? bank.Caller(headers, custNo) : null;

            registry.Handle<LoginSessionRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers);
                if (customer == null || customer.MobileNo != request.MobileNo) return Fail(InvalidCustomer, "Invalid customer");
                var id = Guid.NewGuid().ToString("N");
                bank.AaSessions[id] = customer.CustNo;
                return Ok(new LoginSession
                {
                    _id = id, ver = "1.0", txnid = Guid.NewGuid().ToString(), timestamp = Now, userid = customer.CustNo, loginSessionId = id,
                    loginSessionExpiry = DateTime.UtcNow.AddMinutes(15).ToString("yyyy-MM-ddTHH:mm:ss.fffZ"),
                    FetchDataTime = bank.AaFetchDataSeconds.ToString(), FetchDetailTime = bank.AaFetchDataSeconds.ToString()
                });
            });

            registry.Handle<FSwitchGetAAListRequest>((request, headers) =>
            {
                if (Of(request.LoginId, headers) == null) return Fail(Failed, "Your session has expired. Please try again");
                return Ok(bank.Aggregators.Select(a => new Entityinfo
                {
                    name = a.name, id = a.id, code = a.code, entityhandle = a.entityhandle, fitypes = a.fitypes,
                    baseurl = bank.BaseUrl + "aa/" + a.id, webviewurl = bank.BaseUrl + "aa/" + a.id
                }).ToList());
            });

            registry.Handle<FSwitchConsentRequest>((request, headers) =>
            {
                var customer = Of(request.SessionId, headers);
                if (customer == null) return Fail(Failed, "Your session has expired. Please try again");
                var aa = bank.Aggregators.FirstOrDefault(a => a.id == request.AAId);
                if (aa == null) return Fail(Failed, "Please select your Account aggregator");
                if (request.CustomerVUA != customer.MobileNo + aa.entityhandle) return Fail(Failed, "Invalid customer VUA");
                if (!DateTime.TryParse(request.FIStartDate, out var from) || !DateTime.TryParse(request.FIEndDate, out var to) || from > to)
                    return Fail(Failed, "Invalid FI date range");
                var consent = new AaConsent
                {
                    Handle = Guid.NewGuid().ToString(), CustNo = customer.CustNo, AaId = aa.id, Vua = request.CustomerVUA,
                    TxnId = request.TransactionId, SessionId = request.SessionId, FiStart = request.FIStartDate, FiEnd = request.FIEndDate
                };
                bank.AaConsents.Add(consent);
                return Ok(new FSwitchConsentResponse
                {
                    webRedirectionUrl = bank.BaseUrl + "aa/consent/" + consent.Handle,
                    response = new Response { ver = "1.1.2", timestamp = Now, txnId = request.TransactionId, consentHandle = consent.Handle, customer = new ElveTro.Models.Customer { id = consent.Vua } }
                });
            });

            registry.Handle<FSwitchFetchDetailsRequest>((request, headers) =>
            {
                var customer = Of(request.LoginSessionid, headers);
                var consent = bank.AaConsents.FirstOrDefault(c => c.TxnId == request.txnid && c.SessionId == request.LoginSessionid && c.CustNo == customer?.CustNo);
                if (consent == null) return Fail(ConsentAborted, "No consent request was found. Please try again");
                if (consent.Status == "REJECTED") return Fail(ConsentAborted, "You have rejected the consent request");
                if (consent.Status != "APPROVED") return Fail(ConsentPending, "Consent approval is pending");
                return Ok(new FSwitchFetchDetailsResponse
                {
                    customerVUA = consent.Vua, transactionid = consent.TxnId, sessionId = consent.SessionId, consentHandle = consent.Handle,
                    acceptedConsentHandle = consent.Handle, aaId = consent.AaId, status = consent.Status, employeeId = consent.CustNo, responseDate = Now
                });
            });

            registry.Handle<FSwitchGetConsentIdByHandleRequest>((request, headers) =>
            {
                var customer = Of(request.SessionId, headers);
                var consent = bank.ConsentByHandle(request.AcceptedConsentHandle);
                if (customer == null || consent == null || consent.CustNo != customer.CustNo) return Fail(Failed, "Invalid consent handle");
                if (consent.Status != "APPROVED") return Fail(Failed, "The consent has not been approved");
                return Ok(new FSwitchGetConsentIdByHandleResponse { consentId = consent.Id });
            });

            registry.Handle<FIRequestSubmissionRequest>((request, headers) =>
            {
                var customer = Of(request.LoginSessionId, headers);
                var consent = bank.AaConsents.FirstOrDefault(c => c.Id != null && c.Id == request.consent?.id && c.CustNo == customer?.CustNo);
                if (consent == null || consent.Status != "APPROVED") return Fail(Failed, "Invalid consent");
                if (!DateTime.TryParse(request.fiDataRange?.from, out var from) || !DateTime.TryParse(request.fiDataRange?.to, out var to) || from > to
                    || from < DateTime.Parse(consent.FiStart).AddMinutes(-1) || to > DateTime.Parse(consent.FiEnd).AddMinutes(1))
                    return Fail(Failed, "The FI date range is outside the consent");
                consent.FiSessionId = Guid.NewGuid().ToString();
                consent.FiFrom = request.fiDataRange.from;
                consent.FiTo = request.fiDataRange.to;
                return Ok(new ElveTro.Models.AccountAggregator.FIRequestSubmissionResponse { sessionId = consent.FiSessionId });
            });

            registry.Handle<FSwitchFetchDataRequest>((request, headers) =>
            {
                var consent = bank.AaConsents.FirstOrDefault(c => c.FiSessionId != null && c.FiSessionId == request.SessionId);
                var customer = consent == null ? null : bank.Caller(headers, consent.CustNo);
                if (customer == null) return Fail(Failed, "Invalid FI session");
                DateTime from = DateTime.Parse(consent.FiFrom), to = DateTime.Parse(consent.FiTo);
                return Ok(customer.Accounts.Select(a =>
                {
                    double running = 0;
                    var lines = a.Ledger.Select(e => (Entry: e, Balance: running += e.Type == "C" ? e.Amount : -e.Amount)).ToList();
                    return new FSwitchFIFetchDataResponse
                    {
                        type = "deposit", version = "1.1", linkedAccRef = consent.Handle + "-" + a.Number.Substring(a.Number.Length - 4),
                        maskedAccNumber = "XXXXXXXXXXX" + a.Number.Substring(a.Number.Length - 4),
                        Profile = new Profile_FetchData { Holders = new Holders { type = "SINGLE", Holder = new Holder { name = customer.Name, mobile = customer.MobileNo, email = customer.EmailId, address = customer.Address, pan = customer.Pan } } },
                        Summary = new Summary
                        {
                            currentBalance = a.Balance.ToString("0.00", CultureInfo.InvariantCulture), currency = "INR", balanceDateTime = DateTime.Now,
                            type = a.Type == "CAA" ? "CURRENT" : "SAVINGS", ifscCode = a.Ifsc, branch = a.BranchCode, status = "ACTIVE"
                        },
                        Transactions = new Transactions
                        {
                            startDate = from, endDate = to,
                            Transaction = lines.Where(l => l.Entry.Date >= from && l.Entry.Date <= to).Select(l => new Transaction
                            {
                                type = l.Entry.Type == "C" ? "CREDIT" : "DEBIT", mode = "OTHERS", amount = l.Entry.Amount,
                                currentBalance = l.Balance.ToString("0.00", CultureInfo.InvariantCulture), transactionTimestamp = l.Entry.Date,
                                valueDate = l.Entry.Date, narration = l.Entry.Description, reference = l.Entry.InstrumentNo
                            }).ToList()
                        }
                    };
                }).ToList());
            });
        }

        /// <summary>The AA's consent page, where the customer approves or rejects a consent request (the app shows it in a WebView).</summary>
        public static void AccountAggregatorPages(WebApplication app, Bank bank)
        {
            app.MapGet("/aa/consent/{handle}/{answer?}", (string handle, string answer) =>
            {
                lock (bank)
                {
                    var consent = bank.ConsentByHandle(handle);
                    if (consent == null) return Results.Content("<html><body><p>No such consent request.</p></body></html>", "text/html", statusCode: 404);
                    var aa = bank.Aggregators.FirstOrDefault(a => a.id == consent.AaId);
                    var customer = bank.ByCustNo(consent.CustNo);
                    if (consent.Status == "PENDING" && (answer == "approve" || answer == "reject"))
                    {
                        consent.Status = answer == "approve" ? "APPROVED" : "REJECTED";
                        if (answer == "approve") consent.Id = Guid.NewGuid().ToString();
                    }
                    string E(string s) => WebUtility.HtmlEncode(s);
                    var html = $"<html><body><h1>{E(aa?.name)}</h1><p>Consent request from OblaVo Bank for {E(consent.Vua)}</p>"
                        + $"<p>Purpose: account aggregation of your deposit accounts</p><p>Data from {DateTime.Parse(consent.FiStart):dd MMM yyyy} to {DateTime.Parse(consent.FiEnd):dd MMM yyyy}</p>"
                        + string.Concat(customer.Accounts.Select(a => $"<li>Deposit account XXXXXXXXXXX{a.Number.Substring(a.Number.Length - 4)}</li>"))
                        + (consent.Status == "PENDING"
                            ? $"<p><a href=\"/aa/consent/{handle}/approve\">Approve</a> <a href=\"/aa/consent/{handle}/reject\">Reject</a></p>"
                            : $"<p>Consent {consent.Status.ToLowerInvariant()}. You may return to the app.</p>")
                        + "</body></html>";
                    return Results.Content(html, "text/html");
                }
            });
        }
    }
}
