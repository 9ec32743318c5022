/*
 * A request carrying a request type and its value for a receipt download.
 */
namespace ElveTro.Models.BBPS
{
    public class FSwitchDownloadReceiptRequest
    {
        public string RequestType { get; set; }
        public string RequestValue { get; set; }
    }
}
