/*
 * Carries only the ResponseStatus of an instrument validation.
 */
namespace ElveTro.Models
{
    public class CbsPositivePayInstrValidationResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
    }
}
