/*
 * Builds a beneficiary management request from two parts. The header holds mobile number, request
 * type, channel, CIF and RRN. The details hold the source account and the beneficiary's account,
 * name, address, contact, IFSC, account type and MMID.
 */
namespace ElveTro.Models
{
    public class SoldaraManageBenefeciaryRequest
    {
        public Header_AB header { get; set; }
        public Details_AB details { get; set; }
    }


    public class Header_AB
    {
        public string mobileNo { get; set; }
        public string requestType { get; set; }
        public string channelId { get; set; }
        public string CIF { get; set; }
        public string RRN{ get; set; }
    }

    public class Details_AB
    {
        public string regType { get; set; }
        public string accountNo { get; set; }
        public string longname { get; set; }
        public string benAccNo { get; set; }
        public string benName { get; set; }
        public string benAdd1 { get; set; }
        public string benAdd2 { get; set; }
        public string benAdd3 { get; set; }
        public string benEmailId { get; set; }
        public string benMobileNo { get; set; }
        public string benIfsc { get; set; }
        public string sin { get; set; }
        /// <summary>
        /// favYN and mmidYN are strings, not bools, so this class accepts any text in them. Nothing
        /// here links mmidYN to benMmid.
        /// </summary>
        public string favYN { get; set; }
        public string benAccType { get; set; }
        public string mmidYN { get; set; }
        public string benMmid { get; set; }
    }



}
