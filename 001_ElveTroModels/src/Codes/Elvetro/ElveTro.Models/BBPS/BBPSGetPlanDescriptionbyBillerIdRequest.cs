/*
 * A request naming a biller id and a checksum for a plan description lookup.
 */
namespace ElveTro.Models.BBPS
{
    public class BBPSGetPlanDescriptionbyBillerIdRequest
    {
        public string BillerId { get; set; }
        public string Checksum { get; set; }
    }
}
