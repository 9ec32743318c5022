/*
 * Sends a key with up to ten positional string variables and a CBSYN value.
 */
namespace ElveTro.Models
{
    public class CbsPickupRequest
    {
        public string CBSYN { get; set; }
        public string Key { get; set; }
        /// <summary>
        /// Variable1 through Variable10 are plain strings. Unset ones stay null, and nothing here
        /// gives any of them a meaning.
        /// </summary>
        public string Variable1 { get; set; }
        public string Variable2 { get; set; }
        public string Variable3 { get; set; }
        public string Variable4 { get; set; }
        public string Variable5 { get; set; }
        public string Variable6 { get; set; }
        public string Variable7 { get; set; }
        public string Variable8 { get; set; }
        public string Variable9 { get; set; }
        public string Variable10 { get; set; }
    }
}
