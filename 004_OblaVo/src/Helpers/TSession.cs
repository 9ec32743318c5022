/*
 * sessionTimeOut returns true and resets AppState.setOlderDate to now while at most 1200 whole
 * seconds have passed since d, and returns false once that limit is exceeded.
 */
namespace PrineRo.Helpers
{
    using System;

    public class TSession
    {
        public static bool sessionTimeOut(DateTime d)
        {
            DateTime now = DateTime.Now;
            if (timeDiff(d, now) > 1200)
            {
                return false;
            }
            else
            {
                //set the timer to current time 
                PrineRo.FHttpClient.AppState.AppState.setOlderDate = DateTime.Now;
                return true;
            }
        }
        public static long timeDiff(DateTime olderDate, DateTime newerDate)
        {
            long time = 0;
            try
            {
                // The cast truncates, so 1200.9 seconds counts as 1200 and still passes the check.
                // A d later than now gives a negative value, which also passes.
                time = (long)Convert.ToDouble(((newerDate - olderDate).TotalSeconds));
            }
            catch (Exception)
            {
                return time;
            }
            return time;
        }
    }
}
