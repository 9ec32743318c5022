/*
 * Flat record of a NACH entry: reference and UMRN numbers, sponsor and beneficiary bank and member
 * details, and lifecycle dates, amounts, status and remarks. Every date (create, request, due,
 * stop, cancel, amend and revoke) is a string, so whoever fills or reads it handles formatting and
 * parsing. Only the two amounts are numeric. String and string name the same type.
 */
using System;

namespace ElveTro.Models
{
   public class NachDto
    {
        public string ReferenceNo { get; set; }
        public string UMRNNo { get; set; }
        public string SponsorBankCode { get; set; }
        public string UtilityCode { get; set; }
        public string BenefAcctNo { get; set; }
        public string BenefAcctName { get; set; }
        public String CreateDate { get; set; }
        public String RequestDate { get; set; }
        public String DueDate { get; set; }
        public string StopDate { get; set; }
        public double CollectionAmount { get; set; }
        public double ValidAmount { get; set; }
        public string BenefMobile { get; set; }
        public string BenefBank { get; set; }
        public string Status { get; set; }
        public string Remarks { get; set; }
        public string CancelDate { get; set; }
        public string AmendDate { get; set; }
        public string ConsumerRefNo { get; set; }
        public string SchemeRefNo { get; set; }
        public string SponsorMemberId { get; set; }
        public string BenefMemberId { get; set; }
        public string BenefMemberName { get; set; }
        public string SponsorMemberName { get; set; }
        public string RevokeDate { get; set; }
    }
}
