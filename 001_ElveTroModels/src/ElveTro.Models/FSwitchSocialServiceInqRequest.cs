namespace ElveTro.Models
{
    public class FSwitchSocialServiceInqRequest
    {
        public string RequestType { get; set; }
        public string Key { get; set; }
        public string CustId { get; set; }
        public string AcctNo { get; set; }
        public string NomName { get; set; }
        public string NomType { get; set; }
        public string NomAdd1 { get; set; }
        public string NomAdd2 { get; set; }
        public string NomDOB { get; set; }
        public string NomMinorFlag { get; set; }
        public string GuardianName { get; set; }
        public string GuardianDOM { get; set; }
        public string GuardianRelName { get; set; }
        public string Frequency { get; set; }
        public string HLDRNOMINEENAME { get; set; }
        public string HLDRNOMINEERELATION { get; set; }
        public string HLDRNOMINEEDOB { get; set; }
        public string HLDGUARDIANNAME { get; set; }
        public string HLDRISMARRIED { get; set; }
        public string HLDRSPOUSENAME { get; set; }
    }
}
