/*
 * Request only, carrying AccountNo as its single field.
 */
namespace ElveTro.Models
{
    public class CbsModeOfOperationRequest
    {
        public string AccountNo { get; set; }
    }
}
