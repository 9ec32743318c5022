/*
 * A request carrying only a user id, used to fetch a plan list.
 */
namespace ElveTro.Models.BBPS
{
    public class BBPSPlanListFetchMach1Request
    {
        public string UserId { get; set; }
    }
}
