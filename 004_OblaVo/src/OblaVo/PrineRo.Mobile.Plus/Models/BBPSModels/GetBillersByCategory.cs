/*
 * Defines the data shapes exchanged with the bill-payment service. These cover response envelopes,
 * biller lists, bill fetch and payment requests, transaction status and history queries, complaint
 * registration and status, and beneficiary lookup, plus a static table pairing category names with
 * image files. None of the types holds logic: each is filled by JSON serialization and read by
 * callers. Most envelopes share ResponseCode and ResponseMessage, and amounts, dates and ids are
 * strings, so callers parse them. The field-based envelopes mark their public fields with
 * [JsonProperty], while the property-based classes rely on Json.NET's default property mapping.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace PrineRo.Models
{

    /// <summary>
    /// Envelope whose billerList holds code/name pairs; when reading, Json.NET falls back to
    /// case-insensitive key matching, so a BillerList key also binds here.
    /// </summary>
    public class MainResponse
    {
        [JsonProperty]
        public string ResponseMessage;

        [JsonProperty]
        public string ResponseCode;

        /// <summary>
        /// Stays null when the reply has no billerList key, so callers must null-check before
        /// iterating.
        /// </summary>
        [JsonProperty]
        public List<BillerList> billerList;

    }
    /// <summary>
    /// Same envelope, but Response is kept as a raw string; any structured payload inside it needs
    /// a second deserialization by the caller.
    /// </summary>
    public class MainResponseNew
    {
        [JsonProperty]
        public string ResponseMessage;

        [JsonProperty]
        public string ResponseCode;

        [JsonProperty]
        public string Response;
    }
    /// <summary>
    /// Flat bill-fetch result: status code and message plus transaction id, customer name and bill
    /// fields, with dates and amount kept as strings.
    /// </summary>
    public class MainSendBillFetchReq
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public string TransactionId { get; set; }
        public string CustomerName { get; set; }
        public string BillNumber { get; set; }
        public string BillPeriod { get; set; }
        public string BillDate { get; set; }
        public string BillDueDate { get; set; }
        public string BillAmount { get; set; }
    }

    /// <summary>
    /// Minimal biller entry with a numeric id read as double, a code and a display name; BillerName
    /// below has the identical shape.
    /// </summary>
    public class BillerList
    {
        public double id { get; set; }
        public string code { get; set; }
        public string Name { get; set; }
    }
    public class BillerName
    {
        public double id { get; set; }
        public string code { get; set; }
        public string Name { get; set; }
    }

    // Get Billers By CategoryID
    public class MainResponseBillID
    {
        /// <summary>
        /// Envelope for the by-category biller list; its items are full biller records rather than
        /// the code/name pairs used by MainResponse.
        /// </summary>
        [JsonProperty]
        public string ResponseMessage;

        [JsonProperty]
        public string ResponseCode;

        [JsonProperty]
        public List<GetBillersByCategoryModel> billerList;
    }
    /// <summary>
    /// Full biller record; here BillerCategory and BillerCategoryDesc are strings, whereas
    /// BillerListnew types them as double and object.
    /// </summary>
    public class GetBillersByCategoryModel
    {
        public double Id { get; set; }
        public string BillerCategory { get; set; }
        public string BillerCategoryDesc { get; set; }
        public string BillerMode { get; set; }
        public string BillerId { get; set; }
        public string BillerName { get; set; }
        public string PaymentAmtExactness { get; set; }
    }
    /// <summary>
    /// Request selecting billers by CategoryId and Coverage, both sent as strings.
    /// </summary>
    public class Categoryid
    {
        public string CategoryId { get; set; }
        public string Coverage { get; set; }
    }
    /// <summary>
    /// Status query made of a StatusBy selector and its StatusParameter; TransactionStatus2 adds a
    /// FromDate/ToDate range, also as strings.
    /// </summary>
    public class TransactionStatus1
    {
        public string StatusBy { get; set; }
        public string StatusParameter { get; set; }
    }

    // Based On Transaction Status
    public class TransactionStatus2
    {
        public string StatusBy { get; set; }
        public string StatusParameter { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
    }
    /// <summary>
    /// Status reply with transaction and customer header fields and a TransactionDetails list that
    /// stays null when the JSON omits it.
    /// </summary>
    public class TransactionStatusResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public string TransactionId { get; set; }
        public string CustomerName { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
        public List<TransactionDetail> TransactionDetails { get; set; }
    }
    /// <summary>
    /// One transaction row; Amount, TransactionDate and Status are plain strings with no parsing
    /// applied.
    /// </summary>
    public class TransactionDetail
    {
        public string TransactionRefId { get; set; }
        public string AgentID { get; set; }
        public string BillerId { get; set; }
        public string Amount { get; set; }
        public string TransactionDate { get; set; }
        public string Status { get; set; }
    }

    /// <summary>
    /// Bare envelope with only code and message, for replies that carry no payload.
    /// </summary>
    public class MainResponseField
    {
        [JsonProperty]
        public string ResponseMessage;

        [JsonProperty]
        public string ResponseCode;
    }

    /// <summary>
    /// Request body holding a single billerid string, serialized under that lowercase member name
    /// by default.
    /// </summary>
    public class BillerId
    {
        public string billerid { get; set; }
    }
    /// <summary>
    /// History query keyed by agent id and customer mobile number; TransactionHistoryDetail asks by
    /// ReferenceId, and TransactionHistoryResponse returns only code and message.
    /// </summary>
    public class TransactionHistory
    {
        public string AgentId { get; set; }
        public string CustomerMobileNumber { get; set; }
    }
    public class TransactionHistoryDetail
    {
        public string ReferenceId { get; set; }
    }
    public class TransactionHistoryResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
    }
    /// <summary>
    /// Transaction complaint made of the TransactionRefId, a Disposition value and free-text
    /// Description.
    /// </summary>
    public class RegisterTransactionComplaintRequest
    {
        public string TransactionRefId { get; set; }
        public string Disposition { get; set; }
        public string Description { get; set; }
    }
    /// <summary>
    /// Complaint reply; ComplaintStatus is typed object, so Json.NET fills it with a JToken for
    /// JSON objects or arrays and a primitive for scalars, and callers must check its runtime type.
    /// </summary>
    public class RegisterComplaintResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public string ComplaintId { get; set; }
        public Object ComplaintStatus { get; set; }
        public string OpenComplaint { get; set; }
    }
    /// <summary>
    /// Service complaint carrying agent and biller ids, a description, ServiceReson and
    /// ParticipationType; ParticipationTypeClass carries that last value alone.
    /// </summary>
    public class RegisterServiceComplaintRequest
    {
        public string AgentId { get; set; }
        public string BillerId { get; set; }
        public string Description { get; set; }
        public string ServiceReson { get; set; }
        public string ParticipationType { get; set; }
    }
    public class ParticipationTypeClass
    {
        public string ParticipationType { get; set; }
    }

    //Validate TPIN
    public class ValidateTpinRequest
    {
        public string MobileNo { get; set; }
        public string MMID { get; set; }
        public string TPIN { get; set; }
    }



    /// <summary>
    /// Request whose only member is GLAccountType.
    /// </summary>
    public class BBPSGLRequest
    {
        public string GLAccountType { get; set; }
    }

    //FetchBillDetails
    public class SendBillFetchDetails
    {
        /// <summary>
        /// CustomerParameters is a single string, so every customer input has to be packed into it
        /// before sending.
        /// </summary>
        public string AgentId { get; set; }
        public string BillerId { get; set; }
        public string PaymentChannel { get; set; }
        public string CustomerMobileNumber { get; set; }
        public string CustomerParameters { get; set; }

    }
    /// <summary>
    /// Extended fetch request: alongside the single CustomerParameters string it adds Type, biller
    /// category and name, and five separate Customerparamcase slots.
    /// </summary>
    public class SendBillFetchDetailsOther
    {
        public string Type { get; set; }
        public string AgentId { get; set; }
        public string BillerId { get; set; }
        public string PaymentChannel { get; set; }
        public string CustomerMobileNumber { get; set; }
        public string CustomerParameters { get; set; }
        public string BillerCategory { get; set; }
        public string BillerName { get; set; }
        public string Customerparamcase1 { get; set; }
        public string Customerparamcase2 { get; set; }
        public string Customerparamcase3 { get; set; }
        public string Customerparamcase4 { get; set; }
        public string Customerparamcase5 { get; set; }
    }

    /// <summary>
    /// Id/Disposition pair listed by ReasonsResponse.
    /// </summary>
    public class Response1
    {
        public string Id { get; set; }
        public string Disposition { get; set; }
    }
    /// <summary>
    /// Its Response member is a list of Response1, unlike the string Response in
    /// BadRequestResponse.
    /// </summary>
    public class ReasonsResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public List<Response1> Response { get; set; }
    }

    public class BadRequestResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public string Response { get; set; }
    }

    /// <summary>
    /// Id/ServiceReason pair; this class named Response is distinct from the string members named
    /// Response in the envelopes of this file.
    /// </summary>
    public class Response
    {
        public string Id { get; set; }
        public string ServiceReason { get; set; }

    }
    /// <summary>
    /// Service reasons reply whose Response member lists Response items.
    /// </summary>
    public class ReasonsResponseSer
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public List<Response> Response { get; set; }
    }
    /// <summary>
    /// Same members as RegisterComplaintResponse, including the untyped ComplaintStatus.
    /// </summary>
    public class AgentBillerComplaintStatus
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public string ComplaintId { get; set; }
        public Object ComplaintStatus { get; set; }
        public string OpenComplaint { get; set; }
    }

    //GetComplaintStatus
    public class ComplainByID
    {
        /// <summary>
        /// Complaint status lookup by ComplaintType and ComplaintId.
        /// </summary>
        public string ComplaintType { get; set; }
        public string ComplaintId { get; set; }
    }



    // TO PAID BILL PAYMENT

    public class BillPaymentModel
    {
        /// <summary>
        /// From and To accounts are each an LbrCode plus PrdAcctId pair; VcrAmt carries the amount
        /// as a string.
        /// </summary>
        public string FromLbrCode { get; set; }
        public string FromPrdAcctId { get; set; }
        public string ToLbrCode { get; set; }
        public string ToPrdAcctId { get; set; }
        public string VcrAmt { get; set; }
        public string Narration { get; set; }
        public string RRN { get; set; }
    }

    /// <summary>
    /// Carries only reference ids, fee, mode and payment info; the offline model below also carries
    /// biller, customer, amount and parameter data.
    /// </summary>
    public class SendBillPaymentRequestModel
    {
        public string ReferenceId { get; set; }
        public string TransactionRefId { get; set; }
        public string ConvFees { get; set; }
        public string PaymentMode { get; set; }
        public string PaymentInfoValue { get; set; }
    }

    public class SendBillPaymentRequestOfflineModel
    {
        public string ReferenceId { get; set; }
        public string AgentId { get; set; }
        public string BillerId { get; set; }
        public string BillerName { get; set; }
        public string PaymentChannel { get; set; }
        public string Amount { get; set; }
        public string CustomerMobileNumber { get; set; }
        public string ConvFees { get; set; }
        public string CustomerParameters { get; set; }
        public string PaymentMode { get; set; }
        public string PaymentInfoValue { get; set; }

    }


    /// <summary>
    /// Generic envelope with two raw string payloads, Response and ServiceResponse, besides code
    /// and message.
    /// </summary>
    public class MainDeafultResponse
    {
        [JsonProperty]
        public string ResponseCode;
        [JsonProperty]
        public string Response;
        [JsonProperty]
        public string ResponseMessage;
        [JsonProperty]
        public string ServiceResponse;
    }

    //Mobile No. Fetch Api
    public class BBPSBeneficiaryReq
    {
        /// <summary>
        /// Json is a plain string member, so any nested data travels as pre-serialized text.
        /// </summary>
        public string Mobile { get; set; }
        public string BeneficiaryName { get; set; }
        public string Json { get; set; }
    }
    public class BBPSBeneficiaryRes
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        /// <summary>
        /// ServiceResponse and Exception are untyped, so their runtime shape depends on the
        /// returned JSON.
        /// </summary>
        public object ServiceResponse { get; set; }
        public object Exception { get; set; }
    }

    /// <summary>
    /// Beneficiary row with LogDateTime kept as an unparsed string.
    /// </summary>
    public class FetchBeneficiaryRes
    {
        public string MobileNo { get; set; }
        public string BeneficiaryName { get; set; }
        public string LogDateTime { get; set; }
        public string JsonUrl { get; set; }

    }



    /// <summary>
    /// Static lookup pairing category names with image file names.
    /// </summary>
    public class BBPSImages
    {
        public string Name { get; set; }
        public string Image { get; set; }
        /// <summary>
        /// Public, mutable and reassignable static collection, so edits through All are seen by
        /// every reader. Names are not unique: Gas Utility appears with two different images, and
        /// several categories share bill_pay.png.
        /// </summary>
        public static ObservableCollection<BBPSImages> All = new ObservableCollection<BBPSImages>
    {
            new BBPSImages
            {
            Name="Mobile Prepaid",
            Image="postpaidbill.png"
        },

        new BBPSImages
            {
            Name="Mobile Postpaid",
            Image="postpaidbill.png"
        },
       new BBPSImages
            {
             Name="LPG Gas",
             Image="LpgGas.png"
        },
       new BBPSImages
            {
                 Name="Clubs and association",
                 Image="clubs.png"
        },
        new BBPSImages
            {
                 Name="Education Fees",
                 Image="educationfees.png"
        },
        new BBPSImages
            {
                 Name="Electricity",
                 Image="electric.png"
        },
        new BBPSImages
            {
                 Name="Cable TV",
                 Image="cabeltv.png"
        },
        new BBPSImages
            {
                 Name="Recharge",
                 Image="bill_pay.png"
        },
        new BBPSImages
            {
                 Name="DTH",
                 Image="dth.png"
        },
         new BBPSImages
            {
                 Name="Muncipal Taxes",
                 Image="Municipaltaxes.png"
        },
         new BBPSImages
            {
                 Name="Utility Bill Payment",
                 Image="bill_pay.png"
        },
         new BBPSImages
            {
                 Name="Registration Fees",
                 Image="bill_pay.png"
        },
          new BBPSImages
            {
                 Name="Insurance",
                 Image="insurance.png"
        },
          new BBPSImages
            {
                 Name="Health Insurance",
                 Image="healthinsurance.png"
        },
           new BBPSImages
            {
                 Name="Life Insurance",
                 Image="lifeInsurance.png"
        },
        new BBPSImages
            {
                 Name="Gas Utility",
                 Image="cyclinder.png"
        },
         new BBPSImages
            {
                 Name="Landline Postpaid",
                 Image="landline.png"
        },
          new BBPSImages
            {
                 Name="Broadband Postpaid",
                 Image="Broadbandpostpaid.png"
        },
          new BBPSImages
            {
                 Name="Broadband Prepaid",
                 Image="internetbroadband.png"
        },
          new BBPSImages
            {
                 Name="Water",
                 Image="waterbill.png"
        },
          new BBPSImages
            {
                 Name="Housing Society",
                 Image="housing.png"
        },
          new BBPSImages
            {
                 Name="Credit card",
                 Image="cardimage2.png"
        },
         new BBPSImages
            {
                 Name="Gas Utility",
                 Image="bill_pay.png"
        },
        new BBPSImages
            {
                 Name="Municipal Services",
                 Image="municipalservices.png"
        },
        new BBPSImages
            {
                 Name="Fastag",
                 Image="fasttag.png"
        },
        new BBPSImages
            {
                 Name="Subscription",
                 Image="subscriptionfees.png"
        },
        new BBPSImages
            {
                 Name="Loan Repayment",
                 Image="loanrepayment.png"
        },
        new BBPSImages
            {
                 Name="Hospital",
                 Image="hospital.png"
        },
    };

    }
    /// <summary>
    /// Flattened bill and payment record; BillAmount, ConvFees and TotalBillAmount are separate
    /// strings, and nothing here computes one from the others.
    /// </summary>
    public class BBPSBillDetails
    {
        public string TransactionRefId { get; set; }
        public string PaymentRefId { get; set; }
        public string TransactionId { get; set; }
        public string CustomerName { get; set; }
        public string CustomerMobileNo { get; set; }
        public string ConsumerNumber { get; set; }
        public string AgentId { get; set; }
        public string BillerCategory { get; set; }
        public string BillerId { get; set; }
        public string BillerName { get; set; }
        public string BillNumber { get; set; }
        public string BillPeriod { get; set; }
        public string BillDate { get; set; }
        public string BillDueDate { get; set; }
        public string BillAmount { get; set; }
        public string PaymentChannel { get; set; }
        public string PaymentMode { get; set; }
        public string PaymentStatus { get; set; }
        public string ConvFees { get; set; }
        public string TotalBillAmount { get; set; }
        public string BillPayDateTime { get; set; }
    }
}
