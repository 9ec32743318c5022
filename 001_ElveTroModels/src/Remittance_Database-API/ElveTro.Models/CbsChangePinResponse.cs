/*
 * Returns only a CardNo string and has no ResponseStatus property.
 */
namespace ElveTro.Models
{
    public class CbsChangePinResponse
    {
        public string CardNo { get; set; }
    }
}
