/*
 * Pairs a records flag with an additional records string, neither of them parsed here.
 */
namespace ElveTro.Models
{
    public class CbsRefreshAcctDetails_Additional
    {
        public string RecordsFlag { get; set; }
        public string Additional_Records { get; set; }
    }
}
