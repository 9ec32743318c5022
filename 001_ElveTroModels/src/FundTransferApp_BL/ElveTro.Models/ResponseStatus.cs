/*
 * Carries an integer result code and a message; several response models here embed it.
 */
namespace ElveTro.Models
{
    public class ResponseStatus
    {
        public int resultCode { get; set; }
        public string Message { get; set; }
    }

}
