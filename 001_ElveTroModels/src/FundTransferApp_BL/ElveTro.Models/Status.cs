/*
 * Holds a mutable flag and a string enumValue.
 */
namespace ElveTro.Models
{
    public class Status
    {
        public bool mutable { get; set; }
        public string enumValue { get; set; }
    }
}
