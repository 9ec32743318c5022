/*
 * Models a recharge plan lookup. The request names only a billerid, and each response describes
 * one plan with its circle, category, talktime, amount, validity, status and name/value extras,
 * plus errdet for an error.
 */
using System.Collections.Generic;

namespace ElveTro.Models.BillDesk
{
  public class RetrieveRechargePlanReq
  {
    public string billerid { get; set; }
  }

  public class AdditionalInfo_RRP
  {
    public string parameter_name { get; set; }
    public string value { get; set; }
  }

  public class RetrieveRechargePlanResp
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
    public string amount { get; set; }
    public string validity { get; set; }
    public string plan_description { get; set; }
    public List<AdditionalInfo_RRP> additional_info { get; set; }
    public string top_plan { get; set; }
    public string plan_created_on { get; set; }
    public string plan_status { get; set; }
    /// <summary>
    /// Error data sits on the same object as plan data, and the class does not decide which one is
    /// filled.
    /// </summary>
    public Errordetails errdet { get; set; }
  }
}
