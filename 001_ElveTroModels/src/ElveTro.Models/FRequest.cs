/*
 * Groups a Key, a Body string and a ReqChannel string into one request.
 */
namespace ElveTro.Models
{
    public class FRequest
    {
        public string Key { get; set; }

        public string Body { get; set; }

        public string ReqChannel { get; set; }
    }
}
