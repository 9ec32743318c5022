/*
 * Returns the PDF as one string along with a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class CbsPdfReportResponse
    {
        public string Pdf { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
}
