/*
 * One biller alert record: ids, a biller_state and start, update and end times, all kept as
 * unparsed strings.
 */
namespace ElveTro.Models.BillDesk
{
    public class BillDeskGetBillerAlertsResponse
    {
        public string objectid { get; set; }
        public string sourceid { get; set; }
        public string biller_state { get; set; }
        public string start_time { get; set; }
        public string update_time { get; set; }
        public string end_time { get; set; }
        public string billeralertid { get; set; }

    }
}
