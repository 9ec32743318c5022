namespace ElveTro.Models
{
    public class FSwitchTPINChangeRequest
    {
        public string OldTPin { get; set; }
        public string NewTpin { get; set; }
        public string CustNo { get; set; }
    }
}
