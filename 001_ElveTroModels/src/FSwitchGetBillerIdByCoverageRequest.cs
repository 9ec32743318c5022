/*
 * Asks for biller ids with a category id and a coverage string.
 */
namespace ElveTro.Models
{
    public class FSwitchGetBillerIdByCoverageRequest
    {
        public string CategoryId { get; set; }
        public string Coverage { get; set; }
    }
}
