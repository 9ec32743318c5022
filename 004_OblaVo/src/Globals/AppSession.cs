/*
 * Keeps one shared, mutable set of session values such as identifiers, consent details, FI dates,
 * status and the redirect URL. Pages read and write these values through GetInstance. The private
 * constructor and the single static instance mean every caller gets the same object.
 */
namespace MobileWebRedirection.Globals
{
    public class AppSession
    {
        public static string SERVER_URL = "https://uat.mockserver.example:8443/OM_Mock_Server";

        private AppSession()
        {
    
        }

        /// <summary>
        /// Created once when the class is first used, and handed back unchanged by every
        /// GetInstance call.
        /// </summary>
        static AppSession SESSION = new AppSession();
        public static AppSession GetInstance()
        {

            return SESSION;
        }



        public string CustomerVUA { get; set; }
        public string TransactionId { get; set; }
        public string JsessionId { get; set; }
        public string firequestsessionId { get; set; }
        public string SessionId { get; set; }
        public string Consentid { get; set; }
        public string ConsentHandle { get; set; }
        public string FiStartdate { get; set; }
        public string FiEnddate { get; set; }
        public string AAId { get; set; }
        public string Status { get; set; }
        public string WebRedirectionURL { get; set; }
        public string AAName { get; set; }
    }
}
