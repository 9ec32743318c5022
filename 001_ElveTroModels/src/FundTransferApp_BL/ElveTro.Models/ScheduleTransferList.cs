/*
 * Describes one scheduled transfer entry. SrNo, DID and HID are ints, while the date, status and
 * response fields are strings.
 */
namespace ElveTro.Models
{
    public class ScheduleTransferList
    {
        public int SrNo { get; set; }
        public string ScheduleDate { get; set; }
        public string UtrNo { get; set; }
        public string Remarks { get; set; }
        public string Status { get; set; }
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public int DID { get; set; }
        public int HID { get; set; }
    }
}
