/*
 * One account row with number, name, type, customer number and product as strings. AccountStatus
 * is an int that defaults to 0.
 */
namespace ElveTro.Models
{
    public class FetchAccountList
    {
        public string AccountNumber { get; set; }
        public string Name { get; set; }
        public string AcountType { get; set; }
        public int AccountStatus { get; set; }
        public string OperationMode { get; set; }
        public string CustNo { get; set; }
        public string ProdName { get; set; }
    }
}
