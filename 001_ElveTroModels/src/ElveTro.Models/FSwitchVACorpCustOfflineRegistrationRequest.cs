/*
 * Carries the fields for offline registration of a corporate customer: branch and user codes,
 * track values, mobile and customer numbers, remarks and an isViewOnly flag.
 */
namespace ElveTro.Models
{
    public class FSwitchVACorpCustOfflineRegistrationRequest
    {
        public string RequestType { get; set; }
        public string PageMode { get; set; }
        public string LBrCode { get; set; }
        public string UserCd { get; set; }
        public string longName { get; set; }
        public string track { get; set; }
        public string pintrack { get; set; }
        public string MobileNo { get; set; }
        public string CustNo { get; set; }
        public string Remarks { get; set; }
        public bool isViewOnly { get; set; }
    }
}
