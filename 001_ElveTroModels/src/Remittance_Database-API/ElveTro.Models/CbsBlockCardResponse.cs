/*
 * Carries its own ResponseCode and RespMsg strings as well as a separate ResponseStatus object, so
 * callers must pick which one to read for the outcome.
 */
namespace ElveTro.Models
{
    public class CbsBlockCardResponse
    {
        public string card_no { get; set; }
        public string Status { get; set; }
        public string ResponseCode { get; set; }
        public string RespMsg { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
    }
