namespace ElveTro.Models
{
    public class FSwitchLoginValidationsRequest
    {
        public string LoginMpin { get; set; }
        public string LoginVersion { get; set; }
        public string LoginWithGuid { get; set; }
        public string LoginWithFingurePrint { get; set; }
        public string Model { get; set; }
        public string Manufacturer { get; set; }
        public string Name { get; set; }
        public string VersionString { get; set; }
        public string Platform { get; set; }
        public string CustNo { get; set; }
    }
}
