/*
 * Defines the request for validating a payment and the parts of its reply. ValidatePaymentRequest
 * gathers biller ids, authenticators with a seq value, amount and currency, additional validation
 * pairs, customer, metadata with agent and device, and risk scores. The classes ending in
 * ValidatePayment describe returned bills with line items and details, and recharge plans with
 * additional info. Every member is a string or a list that stays null until set.
 */
using System.Collections.Generic;

namespace ElveTro.Models.BillDesk
{
  public class AdditionalValidationDetailRequest
  {
    public string parameter_name { get; set; }
    public string value { get; set; }
  }

  public class Agent
  {
    public string agentid { get; set; }
    public string sub_agentid { get; set; }
  }

  /// <summary>
  /// Keeps seq as text next to parameter_name and value, and the class does not sort or number the
  /// list itself.
  /// </summary>
  public class AuthenticatorRequest
  {
    public string seq { get; set; }
    public string parameter_name { get; set; }
    public string value { get; set; }
  }

  public class CustomerRequest
  {
    public string firstname { get; set; }
    public string lastname { get; set; }
    public string mobile { get; set; }
    public string email { get; set; }
  }

  /// <summary>
  /// Adds mac to the fields found in Device_MP and DeviceMakePayment.
  /// </summary>
  public class Device
  {
    public string init_channel { get; set; }
    public string ip { get; set; }
    public string mac { get; set; }
    public string imei { get; set; }
    public string os { get; set; }
    public string app { get; set; }
  }

  /// <summary>
  /// Holds only agent and device, without the additional info list that Metadata_MP has.
  /// </summary>
  public class Metadata
  {
    public Agent agent { get; set; }
    public Device device { get; set; }
  }

  public class Risk
  {
    public string score_provider { get; set; }
    public string score_value { get; set; }
    public string score_type { get; set; }
  }

  /// <summary>
  /// Holds Recharge Inquiry/Validate Recharge request model.
  /// </summary>
  public class ValidatePaymentRequest
  {
    public string billeraccountid { get; set; }
    public string billerid { get; set; }
    public List<AuthenticatorRequest> authenticators { get; set; }
    /// <summary>
    /// payment_amount is text, and nothing here checks it against any bill amount or plan amount.
    /// </summary>
    public string payment_amount { get; set; }
    public string currency { get; set; }
    public string sitxn { get; set; }
    public string pay_multiple_bills { get; set; }
    public List<AdditionalValidationDetailRequest> additional_validation_details { get; set; }
    public CustomerRequest customer { get; set; }
    public Metadata metadata { get; set; }
    public List<Risk> risk { get; set; }
  }

  public class AdditionalDetailValidatePayment
  {
    public string seq { get; set; }
    public string label { get; set; }
    public string value { get; set; }
    public string billfor { get; set; }
  }

  public class AdditionalInfoValidatePayment
  {
    public string parameter_name { get; set; }
    public string value { get; set; }
  }

  public class AdditionalValidationDetailValidatePayment
  {
    public string parameter_name { get; set; }
    public string value { get; set; }
  }

  public class AuthenticatorValidatePayment
  {
    public string seq { get; set; }
    public string parameter_name { get; set; }
    public string value { get; set; }
  }

  /// <summary>
  /// Unlike the other bill lists, it has no billerid or sourceid. It keeps net_billamount next to
  /// billamount and the early and late fields without deriving it from them.
  /// </summary>
  public class BilllistValidatePayment
  {
    public string billid { get; set; }
    public string objectid { get; set; }
    public string billnumber { get; set; }
    public string billdate { get; set; }
    public string billduedate { get; set; }
    public string billamount { get; set; }
    public string early_billduedate { get; set; }
    public string early_billdiscount { get; set; }
    public string early_billamount { get; set; }
    public string late_payment_charges { get; set; }
    public string late_payment_amount { get; set; }
    public string net_billamount { get; set; }
    public string currency { get; set; }
    public string description { get; set; }
    public string customer_name { get; set; }
    public List<AdditionalDetailValidatePayment> additional_details { get; set; }
    public List<LineItemValidatePayment> line_items { get; set; }
    public string billstatus { get; set; }
  }

  public class LineItemValidatePayment
  {
    public string description { get; set; }
    public string amount { get; set; }
  }

  /// <summary>
  /// Shares its fields with RetrieveRechargePlanResp but adds plan_type and has no error block.
  /// </summary>
  public class PlanlistValidatePayment
  {
    public string planid { get; set; }
    public string objectid { get; set; }
    public string billerid { get; set; }
    public string biller_name { get; set; }
    public string biller_category { get; set; }
    public string circle_name { get; set; }
    public string circleid { get; set; }
    public string plan_category_name { get; set; }
    public string talktime { get; set; }
    /// <summary>
    /// amount, talktime and validity are strings, so ordering plans by them needs parsing by the
    /// caller.
    /// </summary>
    public string amount { get; set; }
    public string validity { get; set; }
    public string plan_description { get; set; }
    public List<AdditionalInfoValidatePayment> additional_info { get; set; }
    public string top_plan { get; set; }
    public string plan_created_on { get; set; }
    public string plan_status { get; set; }
    public string plan_type { get; set; }
  }
}
