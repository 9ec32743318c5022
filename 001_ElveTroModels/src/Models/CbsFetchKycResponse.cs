/*
 * The request is keyed by CustomerNo; the response pairs a ResponseStatus with a KycDto.
 */
namespace ElveTro.Models
{
    public class CbsFetchKycRequest
    {
        public string CustomerNo { get; set; }
    }
    public class CbsFetchKycResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
        public KycDto KycDto { get; set; }
    }

}
