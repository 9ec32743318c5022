/*
 * Defines two shapes for a bill fetch result. BillFetchResponse is a flat snake_case object whose
 * billlist nests per-bill records with authenticators, additional details and line items, next to
 * an errorDetails block. CCBillFetchResponse is bound to XML through XmlSerializer attributes, and
 * inputParams, billerResponse with its amountOptions, and additionalInfo each map their list
 * properties to repeated child elements. ComplaintError repeats the fields of the bill fetch error
 * block. No type holds logic, and every value is a string or a list that stays null until set.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ElveTro.Models.BillDesk
{
 
  public class BillFetchResponse
  {
    public string objectid { get; set; }
    public string sourceid { get; set; }
    public string customerid { get; set; }
    public string validationid { get; set; }
    public string validation_date { get; set; }
    public string valid_until { get; set; }
    public string billerid { get; set; }
    public string biller_name { get; set; }
    public string biller_category { get; set; }
    public List<AuthenticatorsBillFetch> authenticators { get; set; }
    public string currency { get; set; }
    public List<BilllistBillFetch> billlist { get; set; }
    public string pay_multiple_bills { get; set; }
    public List<AdditionalValidationDetailBillFetch> additional_validation_details { get; set; }
    public List<AdditionalInfoBillFetch> additional_info { get; set; }
    /// <summary>
    /// Sits beside the bill data on the same object, so a failed fetch and a successful one share
    /// this class, and nothing here decides which part is filled.
    /// </summary>
    public ErrordetailsBillFetch errorDetails { get; set; }
  }

  public class AdditionalValidationDetailBillFetch
  {
    public string parameter_name { get; set; }
    public string value { get; set; }
  }

  public class AdditionalInfoBillFetch
  {
    public string parameter_name { get; set; }
    public string value { get; set; }
  }

  public class AuthenticatorsBillFetch
  {
    public string seq { get; set; }
    public string parameter_name { get; set; }
    public string value { get; set; }
  }

  public class BilllistBillFetch
  {
    public string objectid { get; set; }
    public string billid { get; set; }
    public string billerid { get; set; }
    public string billeraccountid { get; set; }
    /// <summary>
    /// Named Billauthenticators rather than authenticators as on the parent, so a name-based
    /// serializer reads and writes a different key for the bill-level list.
    /// </summary>
    public List<AuthenticatorsBillFetch> Billauthenticators { get; set; }
    public string billnumber { get; set; }
    public string billdate { get; set; }
    public string billduedate { get; set; }
    public string billamount { get; set; }
    public string early_billduedate { get; set; }
    public string early_billdiscount { get; set; }
    public string early_billamount { get; set; }
    public string late_payment_charges { get; set; }
    public string late_payment_amount { get; set; }
    /// <summary>
    /// net_billamount sits beside billamount, the early discount and the late charges, but the
    /// class does not derive it from them and keeps whatever value arrives as text.
    /// </summary>
    public string net_billamount { get; set; }
    public string customer_name { get; set; }
    public string currency { get; set; }
    public string description { get; set; }
    public List<AdditionalDetailBillFetch> additional_details { get; set; }
    public List<LineItemBillFetch> line_items { get; set; }
    public string billstatus { get; set; }
  }

  public class AdditionalDetailBillFetch
  {
    public string seq { get; set; }
    public string label { get; set; }
    public string value { get; set; }
    public string billfor { get; set; }
  }

  public class LineItemBillFetch
  {
    public string description { get; set; }
    public string amount { get; set; }
  }

  public class ErrordetailsBillFetch
  {
    public string status { get; set; }
    public string error_type { get; set; }
    public string error_code { get; set; }
    public string ResponseCode { get; set; }
    public string message { get; set; }
  }

  //Bill Fetch start
  public class CCBillFetchResponse
  {
    /// <summary>
    /// XmlElement gives each property a camelCase element name, so ResponseCode reads
    /// &lt;responseCode&gt;. Renaming the C# property alone leaves the XML unchanged.
    /// </summary>
    [XmlElement(ElementName = "responseCode")]
    public string ResponseCode { get; set; }
    [XmlElement(ElementName = "inputParams")]
    public InputParams InputParams { get; set; }
    [XmlElement(ElementName = "billerResponse")]
    public BillerResponse BillerResponse { get; set; }
    [XmlElement(ElementName = "additionalInfo")]
    public AdditionalInfo AdditionalInfo { get; set; }
    [XmlElement(ElementName = "errorInfo")]
    public ErrorInfo ErrorInfo { get; set; }
    /// <summary>
    /// Has no XmlElement attribute, so XmlSerializer uses the property name referenceId as the
    /// element name.
    /// </summary>
    public string referenceId { get; set; }
  }

  /// <summary>
  /// XmlRoot applies only when Input is serialized as the document root. When Input is nested
  /// inside InputParams, the element name comes from the XmlElement on InputParams.Input.
  /// </summary>
  [XmlRoot(ElementName = "input")]
  public class Input
  {
    [XmlElement(ElementName = "paramName")]
    public string ParamName { get; set; }
    [XmlElement(ElementName = "paramValue")]
    public string ParamValue { get; set; }
  }

  [XmlRoot(ElementName = "inputParams")]
  public class InputParams
  {
    /// <summary>
    /// XmlElement on a list writes each item as a sibling &lt;input&gt; with no wrapper. For
    /// example,
    /// &lt;inputParams&gt;&lt;input&gt;…&lt;/input&gt;&lt;input&gt;…&lt;/input&gt;&lt;/inputParams&gt;
    /// yields a list of two Input entries.
    /// </summary>
    [XmlElement(ElementName = "input")]
    public List<Input> Input { get; set; }
  }

  [XmlRoot(ElementName = "option")]
  public class Option
  {
    [XmlElement(ElementName = "amountName")]
    public string AmountName { get; set; }
    [XmlElement(ElementName = "amountValue")]
    public string AmountValue { get; set; }
  }

  [XmlRoot(ElementName = "amountOptions")]
  public class AmountOptions
  {
    /// <summary>
    /// Uses the same flattening as InputParams, so each repeated &lt;option&gt; becomes one Option
    /// holding an amountName and amountValue pair.
    /// </summary>
    [XmlElement(ElementName = "option")]
    public List<Option> Option { get; set; }
  }

  [XmlRoot(ElementName = "billerResponse")]
  public class BillerResponse
  {
    [XmlElement(ElementName = "amountOptions")]
    public AmountOptions AmountOptions { get; set; }
    [XmlElement(ElementName = "billAmount")]
    public string BillAmount { get; set; }
    [XmlElement(ElementName = "billDate")]
    public string BillDate { get; set; }
    [XmlElement(ElementName = "billNumber")]
    public string BillNumber { get; set; }
    [XmlElement(ElementName = "billPeriod")]
    public string BillPeriod { get; set; }
    [XmlElement(ElementName = "customerName")]
    public string CustomerName { get; set; }
    [XmlElement(ElementName = "dueDate")]
    public string DueDate { get; set; }
  }

  [XmlRoot(ElementName = "info")]
  public class Info
  {
    [XmlElement(ElementName = "infoName")]
    public string InfoName { get; set; }
    [XmlElement(ElementName = "infoValue")]
    public string InfoValue { get; set; }
  }

  [XmlRoot(ElementName = "additionalInfo")]
  public class AdditionalInfo
  {
    [XmlElement(ElementName = "info")]
    public List<Info> Info { get; set; }
  }

  //Bill fetch end

  public class ComplaintError
  {
    public string status { get; set; }
    public string error_type { get; set; }
    public string error_code { get; set; }
    public string ResponseCode { get; set; }
    public string message { get; set; }
  }

}
