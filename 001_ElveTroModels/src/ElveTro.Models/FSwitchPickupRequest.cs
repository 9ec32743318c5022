namespace ElveTro.Models
{
    public class FSwitchPickupRequest
    {
        public string CBSYN { get; set; }
        public string Key { get; set; }
        public string Variable1 { get; set; }
        public string Variable2 { get; set; }
        public string Variable3 { get; set; }
    }
}
