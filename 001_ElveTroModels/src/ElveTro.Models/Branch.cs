namespace ElveTro.Models
{
    public class Branch
    {
        public int BranchCode { get; set; }
        public string BranchName { get; set; }
        public string State { get; set; }
        public string City { get; set; }
        public string Address { get; set; }
        public string Lattitude { get; set; }
        public string Longitude { get; set; }
        public string Telephone { get; set; }
        public string IfscCode { get; set; }
    }
}
