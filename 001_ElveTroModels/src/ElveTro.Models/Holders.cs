/*
 * Wraps one Holder together with a type string.
 */
namespace ElveTro.Models
{
    public class Holders
    {
        public Holder Holder { get; set; }
        public string type { get; set; }
    }
}
