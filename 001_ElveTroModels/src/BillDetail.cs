/*
 * Holds one bill detail as a name and value string pair.
 */
namespace ElveTro.Models
{
    public class BillDetail
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
