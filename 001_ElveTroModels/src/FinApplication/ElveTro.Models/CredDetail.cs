/*
 * Groups a Type and a SubType string with a nested Data object.
 */
namespace ElveTro.Models
{
    public class CredDetail
    {
        public string Type { get; set; }

        public string SubType { get; set; }

        public Data Data { get; set; }
    }
}
