/*
 * Wraps a reply with a nullable code, untyped attributes and status, and a text body.
 */
namespace ElveTro.Models

{
    public class ResponseBody
    {
        public string text { get; set; }
    }

    public class Root
    {
        public object attributes { get; set; }
        public int? code { get; set; }
        public ResponseBody responseBody { get; set; }
        public object status { get; set; }
    }
}
