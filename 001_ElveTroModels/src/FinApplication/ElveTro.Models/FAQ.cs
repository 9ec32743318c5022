/*
 * A single question and answer pair, both plain strings.
 */
namespace ElveTro.Models
{
    public class FAQ
    {
        public string Que { get; set; }

        public string Ans { get; set; }
    }
}
