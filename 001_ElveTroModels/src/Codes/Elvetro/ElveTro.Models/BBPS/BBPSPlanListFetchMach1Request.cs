using ElveTro.Models.Common;
using ElveTro.Models.Request;

namespace ElveTro.Models.BBPS
{
    public class BBPSPlanListFetchMach1Request
    {
        public string UserId { get; set; }
    }
}
