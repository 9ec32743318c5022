/*
 * Pairs a Body string with an FError holding a code, message and details.
 */
namespace ElveTro.Models
{
    public class FResponse
    {
        public string Body { get; set; }
        public FError Error { get; set; }
    }
}
