/*
 * Defines the parts that describe bills and payment accounts in a transaction history: name/value
 * pairs for additional info and authenticators, a bill record that nests those pairs, and a
 * payment account. Every member is an auto-property with no logic, so strings and lists stay null
 * until assigned.
 */
using System.Collections.Generic;

namespace ElveTro.Models.BillDesk
{
  public class AdditionalInfo_TransactionHist5
  {
    public string parameter_name { get; set; }
    public string value { get; set; }
  }

  public class Authenticator_TransactionHist5
  {
    public string parameter_name { get; set; }
    public string value { get; set; }
  }

  public class Billlist_TransactionHist5
  {
    public string objectid { get; set; }
    public string billid { get; set; }
    public string billerid { get; set; }
    public string sourceid { get; set; }
    public string customerid { get; set; }
    public List<Authenticator_TransactionHist5> authenticators { get; set; }
    public string billnumber { get; set; }
    public string billperiod { get; set; }
    public string validationid { get; set; }
    public string customer_name { get; set; }
    public string billduedate { get; set; }
    public string billdate { get; set; }
    /// <summary>
    /// billamount, early_billamount, late_payment_amount and the early discount and late charges
    /// are all kept as text, and this class computes no total from them.
    /// </summary>
    public string billamount { get; set; }
    public List<AdditionalDetail_TransactionHist5> additional_details { get; set; }
    public string early_billduedate { get; set; }
    public string early_billdiscount { get; set; }
    public string early_billamount { get; set; }
    public string late_payment_charges { get; set; }
    public string late_payment_amount { get; set; }
  }

  public class PaymentAccount_TransactionHist5
  {
    public string objectid { get; set; }
    public string payment_method { get; set; }
    public string account_number { get; set; }
    public string ifsc { get; set; }
  }

}
