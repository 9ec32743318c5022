/*
 * Plain data holder for one branch: code, name, latitude and longitude as strings, city, state,
 * address, phone, IFSC and MICR codes, with no logic.
 */
namespace PrineRo.Models
{
    public class BranchInfo1
    {
        public string BrcCd { get; set; }
        public string BrcName { get; set; }
        public string lattide { get; set; }
        public string Longitude { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Address { get; set; }
        public string tele1 { get; set; }
        /// <summary>
        /// The only numeric field, so a value that is not an integer cannot be stored here.
        /// </summary>
        public int pincode{ get; set; }
        public string IFSCCode { get; set; }
        public string MICRCODE { get; set; }


    }
}
