/*
 * Describes a bill payment in two families of models. MakePaymentReq and MakePaymentResp_MP, with
 * their _MP parts, carry the payment: amounts and fees, customer, metadata with agent, device and
 * name/value info, approval details, payment account and risk scores. The response adds payment
 * ids, status fields and the bills paid. MobileMakePaymentReqResp and
 * MobMakePaymentRespMakePayment mirror those shapes with their own part classes and Mob-prefixed
 * property names, and the response also carries an errorDetails block. Because parts are not
 * shared between the two families, an object of one family cannot be assigned to a property of the
 * other. No type holds logic.
 */
using System.Collections.Generic;
using System.Dynamic;

namespace ElveTro.Models.BillDesk
{
  public class MakePaymentReq
  {
    public string billerid { get; set; }
    public string billeraccountid { get; set; }
    public string validationid { get; set; }
    public string currency { get; set; }
    /// <summary>
    /// payment_amount, the two conv_fee fields and debit_amount are all text, and this class
    /// neither parses them nor checks that the debit equals the payment plus the fees.
    /// </summary>
    public string payment_amount { get; set; }
    public string cou_conv_fee { get; set; }
    public string bou_conv_fee { get; set; }
    public string debit_amount { get; set; }
    public string payment_type { get; set; }
    public string payment_remarks { get; set; }
    public string source_ref_no { get; set; }
    /// <summary>
    /// Nested objects and the risk list are not created by the class. Code that fills
    /// customer.mobile or adds to risk first has to assign a new Customer_MP or
    /// List&lt;Risk_MP&gt;.
    /// </summary>
    public Customer_MP customer { get; set; }
    public Metadata_MP metadata { get; set; }
    public ApprovalDetails_MP approval_details { get; set; }
    public PaymentAccount_MP payment_account { get; set; }
    public List<Risk_MP> risk { get; set; }
    public string auth_code { get; set; }
  }

  public class AdditionalInfo_MP
  {
    public string name { get; set; }
    public string value { get; set; }
  }

  public class Agent_MP
  {
    public string agentid { get; set; }
    public string sub_agentid { get; set; }
  }

  public class ApprovalDetails_MP
  {
    public string requestid { get; set; }
    public string makerid { get; set; }
    public string maker_request_date { get; set; }
    public string approverid { get; set; }
    public string approval_date { get; set; }
  }

  public class Customer_MP
  {
    public string firstname { get; set; }
    public string lastname { get; set; }
    public string mobile { get; set; }
    public string email { get; set; }
  }

  public class Device_MP
  {
    public string init_channel { get; set; }
    public string ip { get; set; }
    public string os { get; set; }
    public string imei { get; set; }
    public string app { get; set; }
  }

  public class Metadata_MP
  {
    public Agent_MP agent { get; set; }
    public Device_MP device { get; set; }
    /// <summary>
    /// Holds a list of name/value pairs, so extra metadata is added as new entries rather than as
    /// new properties.
    /// </summary>
    public List<AdditionalInfo_MP> additional_info { get; set; }
  }

  /// <summary>
  /// Each entry holds one score from one provider. score_value stays a string, so comparing scores
  /// needs parsing by the caller.
  /// </summary>
  public class Risk_MP
  {
    public string score_provider { get; set; }
    public string score_value { get; set; }
    public string score_type { get; set; }
  }

  /// <summary>
  /// Holds both bank fields (account_number, ifsc) and card fields (cardholder_name,
  /// enc_card_number, enc_card_expiry, card_start, card_end). Nothing here requires either set to
  /// match payment_method.
  /// </summary>
  public class PaymentAccount_MP
  {
    public string payment_method { get; set; }
    public string account_number { get; set; }
    public string ifsc { get; set; }
    public string cardholder_name { get; set; }
    /// <summary>
    /// Fields with the enc_ prefix are passed through as given, and this class performs no
    /// encryption or decryption.
    /// </summary>
    public string enc_card_number { get; set; }
    public string enc_card_expiry { get; set; }
    public string paymentaccountid { get; set; }
    public string objectid { get; set; }
    public string short_name { get; set; }
    public string card_start { get; set; }
    public string card_end { get; set; }
  }

  public class Authenticator_MP
  {
    public string parameter_name { get; set; }
    public string value { get; set; }
  }

  public class Billlist_MP
  {
    public string objectid { get; set; }
    public string billid { get; set; }
    public string billerid { get; set; }
    public string sourceid { get; set; }
    public string billstatus { get; set; }
    public List<Authenticator_MP> authenticators { get; set; }
    public string billnumber { get; set; }
    public string billperiod { get; set; }
    public string net_billamount { get; set; }
    public string validationid { get; set; }
    public string customer_name { get; set; }
    public string billamount { get; set; }
    public string billdate { get; set; }
    public string billduedate { get; set; }
  }

  /// <summary>
  /// Echoes the request's amount, fee and reference fields and adds paymentid, bbps_ref_no,
  /// txn_date_time, schedule_date and the payment and biller status fields. Unlike
  /// MobMakePaymentRespMakePayment, it has no error block.
  /// </summary>
  public class MakePaymentResp_MP
  {
    public string paymentid { get; set; }
    public string objectid { get; set; }
    public string sourceid { get; set; }
    public string customerid { get; set; }
    public string billerid { get; set; }
    public string biller_name { get; set; }
    public string biller_category { get; set; }
    public string billeraccountid { get; set; }
    public List<Authenticator_MP> authenticators { get; set; }
    public string validationid { get; set; }
    /// <summary>
    /// Lists the bills covered by this payment, each with its own authenticators list and
    /// billstatus.
    /// </summary>
    public List<Billlist_MP> billlist { get; set; }
    public string currency { get; set; }
    public string payment_amount { get; set; }
    public string cou_conv_fee { get; set; }
    public string bou_conv_fee { get; set; }
    public string debit_amount { get; set; }
    public string payment_type { get; set; }
    public string payment_remarks { get; set; }
    public string source_ref_no { get; set; }
    public string bbps_ref_no { get; set; }
    public string txn_date_time { get; set; }
    public string schedule_date { get; set; }
    public string payment_status { get; set; }
    public string biller_approval_code { get; set; }
    public string biller_status { get; set; }
    public string biller_status_desc { get; set; }
    public PaymentAccount_MP payment_account { get; set; }
    public string auth_code { get; set; }
  }

  /// <summary>
  /// Carries status, error_type, error_code and message but, unlike ErrordetailsBillFetch and
  /// ErrordetailsMakePayment, no ResponseCode.
  /// </summary>
  public class ErrorInfo_MP
  {
    public string status { get; set; }
    public string error_type { get; set; }
    public string error_code { get; set; }
    public string message { get; set; }
  }

  /// <summary>
  /// Mirrors MakePaymentReq but adds CustId and gives the nested properties a Mob prefix, while
  /// risk keeps its plain name. A name-based serializer therefore reads and writes keys such as
  /// Mobcustomer and Mobpayment_account, not customer and payment_account.
  /// </summary>
  public class MobileMakePaymentReqResp
  {
    public string billerid { get; set; }
    public string CustId { get; set; }
    public string billeraccountid { get; set; }
    public string validationid { get; set; }
    public string currency { get; set; }
    public string payment_amount { get; set; }
    public string cou_conv_fee { get; set; }
    public string bou_conv_fee { get; set; }
    public string debit_amount { get; set; }
    public string payment_type { get; set; }
    public string payment_remarks { get; set; }
    public string source_ref_no { get; set; }
    //--------------------------------

    public CustomerMakePayment Mobcustomer { get; set; }

    public MetadataMakePayment Mobmetadata { get; set; }
    public ApprovalDetailsMakePayment Mobapproval_details { get; set; }
    public PaymentAccountMakePayment Mobpayment_account { get; set; }
    public List<RiskMakePayment> risk { get; set; }
    public string Mobauth_code { get; set; }
  }

  public class CustomerMakePayment
  {
    /// <summary>
    /// Has CustomerName alongside firstname and lastname, and the class neither builds one from the
    /// others nor checks that they agree.
    /// </summary>
    public string CustomerName { get; set; }
    public string firstname { get; set; }
    public string lastname { get; set; }
    public string mobile { get; set; }
    public string email { get; set; }
  }

  public class MetadataMakePayment
  {

    /// <summary>
    /// Unlike Metadata_MP, every member here carries the Mob prefix, including the additional info
    /// list.
    /// </summary>
    public AgentMakePayment Mobagent { get; set; }
    public DeviceMakePayment Mobdevice { get; set; }
    public List<AdditionalInfoMakePayment> Mobadditional_info { get; set; }
  }

  public class DeviceMakePayment
  {
    public string init_channel { get; set; }
    public string ip { get; set; }
    public string os { get; set; }
    public string imei { get; set; }
    public string app { get; set; }
  }

  public class AdditionalInfoMakePayment
  {
    public string name { get; set; }
    public string value { get; set; }
  }

  public class AgentMakePayment
  {
    public string agentid { get; set; }
    public string sub_agentid { get; set; }
  }

  public class ApprovalDetailsMakePayment
  {
    public string requestid { get; set; }
    public string makerid { get; set; }
    public string maker_request_date { get; set; }
    public string approverid { get; set; }
    public string approval_date { get; set; }
  }

  public class PaymentAccountMakePayment
  {
    public string payment_method { get; set; }
    public string account_number { get; set; }
    public string ifsc { get; set; }
    public string cardholder_name { get; set; }
    public string enc_card_number { get; set; }
    public string enc_card_expiry { get; set; }
    public string paymentaccountid { get; set; }
    public string objectid { get; set; }
    public string short_name { get; set; }
    public string card_start { get; set; }
    public string card_end { get; set; }
  }


  public class RiskMakePayment
  {
    public string score_provider { get; set; }
    public string score_value { get; set; }
    public string score_type { get; set; }
  }



  // MobMakePaymentRespMakePayment model class
  public class MobMakePaymentRespMakePayment
  {
    public string paymentid { get; set; }
    public string objectid { get; set; }
    public string sourceid { get; set; }
    public string customerid { get; set; }
    public string billerid { get; set; }
    public string biller_name { get; set; }
    public string biller_category { get; set; }
    public string billeraccountid { get; set; }
    /// <summary>
    /// Authenticators are held in Mobauthenticator, a list of AuthenticatorMakePayment, and bills
    /// in Mobbilllist, whose entries call their own list billAuth. MakePaymentResp_MP holds the
    /// same data in authenticators and billlist.
    /// </summary>
    public List<AuthenticatorMakePayment> Mobauthenticator { get; set; }
    public string validationid { get; set; }
    public List<BilllistMakePayment> Mobbilllist { get; set; }
    public string currency { get; set; }
    public string payment_amount { get; set; }
    public string cou_conv_fee { get; set; }
    public string bou_conv_fee { get; set; }
    public string debit_amount { get; set; }
    public string payment_type { get; set; }
    public string payment_remarks { get; set; }
    public string source_ref_no { get; set; }
    public string bbps_ref_no { get; set; }
    public string txn_date_time { get; set; }
    public string schedule_date { get; set; }
    public string payment_status { get; set; }
    public string biller_approval_code { get; set; }
    public string biller_status { get; set; }
    public string biller_status_desc { get; set; }
    /// <summary>
    /// Named PaymentAccount here, but payment_account on MakePaymentResp_MP and Mobpayment_account
    /// on the request.
    /// </summary>
    public PaymentAccountMakePayment PaymentAccount { get; set; }

    public string auth_code { get; set; }
    /// <summary>
    /// Payment fields and errorDetails share one object, and nothing in the class ties them
    /// together, so either may be null.
    /// </summary>
    public ErrordetailsMakePayment errorDetails { get; set; }
  }

  public class BilllistMakePayment
  {
    public string objectid { get; set; }
    public string billid { get; set; }
    public string billerid { get; set; }
    public string sourceid { get; set; }
    public string billstatus { get; set; }
    public List<AuthenticatorMakePayment> billAuth { get; set; }
    public string billnumber { get; set; }
    public string billperiod { get; set; }
    public string net_billamount { get; set; }
    public string validationid { get; set; }
    public string customer_name { get; set; }
    public string billamount { get; set; }
    public string billduedate { get; set; }
    public string billdate { get; set; }
  }

  public class AuthenticatorMakePayment
  {
    public string parameter_name { get; set; }
    public string value { get; set; }
  }

  /// <summary>
  /// Has the same fields as ErrordetailsBillFetch and ComplaintError, including ResponseCode.
  /// </summary>
  public class ErrordetailsMakePayment
  {
    public string status { get; set; }
    public string error_type { get; set; }
    public string error_code { get; set; }
    public string ResponseCode { get; set; }
    public string message { get; set; }
  }


}
