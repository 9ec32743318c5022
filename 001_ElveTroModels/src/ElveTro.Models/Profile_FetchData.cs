/*
 * Wraps the Holders record for a profile fetch.
 */
namespace ElveTro.Models
{
    public class Profile_FetchData
    {
        public Holders Holders { get; set; }
    }
}
