/*
 * Groups the request and response shapes for a consent journey: creating a consent, looking up
 * details and state by vua, txnid and LoginSessionid, submitting a from/to range against a consent
 * id, and the Fetchstatedetails snapshot that bundles auth, consent, aggregator list and journey
 * data. All are public get/set classes without logic, and any nested object or list is null until
 * assigned.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    /// <summary>
    /// A submission names its range through fiDataRange, whose from and to are raw strings, and
    /// names the consent only by id. Both nested objects are null until set, and JsessionId and
    /// LoginSessionId are carried alongside them.
    /// </summary>
    public class FIRequestSubmissionRequest
    {
        public string ver { get; set; }
        public string timestamp { get; set; }
        public string txnid { get; set; }
        public Fidatarange fiDataRange { get; set; }
        public Consent_Submission consent { get; set; }
        public string JsessionId { get; set; }
        public string LoginSessionId { get; set; }
    }

    public class Fidatarange
    {
        public string from { get; set; }
        public string to { get; set; }
    }

    public class Consent_Submission
    {
        public string id { get; set; }
    }

    public class FSwitchAccountAggregatorRequest
    {
        public string fi { get; set; }
        public string resdate { get; set; }
        public string ecres { get; set; }
    }
    public class FSwitchAccountAggregatorResponse
    {
        /// <summary>
        /// Carries only a ResponseStatus; AccountDetailsDALLAVEXResponse has the same
        /// single-property shape.
        /// </summary>
        public ResponseStatus ResponseStatus { get; set; }
    }

    public class FSwitchConsentRequest
    {
        /// <summary>
        /// Channel starts as "mobile" for every new request and keeps that value unless a caller
        /// overwrites it.
        /// </summary>
        public string Channel { get; set; } = "mobile";
        public string TransactionId { get; set; }
        public string SessionId { get; set; }
        public string JSessionId { get; set; }
        public string EmployeeId { get; set; }
        public string CustomerVUA { get; set; }
        public string ConsentStartDate { get; set; }
        public string ConsentEndDate { get; set; }
        public string FIStartDate { get; set; }
        public string FIEndDate { get; set; }
        public string Frequency { get; set; }
        public string FrequencyUnits { get; set; }
        public string RedirectionURL { get; set; }
        public string AAIdentifier { get; set; }
        public string AAId { get; set; }
    }
    public class FSwitchConsentResponse
    {
        /// <summary>
        /// The consent handle and customer id arrive nested under response, while webRedirectionUrl
        /// sits at the top level beside it.
        /// </summary>
        public Response response { get; set; }
        public string webRedirectionUrl { get; set; }
    }

    public class Response
    {
        public string ver { get; set; }
        public string timestamp { get; set; }
        public string txnId { get; set; }
        public string consentHandle { get; set; }
        public Customer customer { get; set; }
    }

    public class Customer
    {
        public string id { get; set; }
    }

    public class FSwitchFetchDataRequest
    {
        public string SessionId { get; set; }
    }

    public class FSwitchFetchDetailsRequest
    {
        /// <summary>
        /// FSwitchFetchDetailsRequest and FSwitchFetchStateRequest carry the same three fields,
        /// including the LoginSessionid spelling, but remain separate types, so a change to one
        /// does not reach the other.
        /// </summary>
        public string vua { get; set; }
        public string txnid { get; set; }
        public string LoginSessionid { get; set; }
    }

    public class FSwitchFetchDetailsResponse
    {
        public string customerVUA { get; set; }
        public string transactionid { get; set; }
        public string sessionId { get; set; }
        public string requestDate { get; set; }
        public string fiuId { get; set; }
        public string consentHandle { get; set; }
        public string responseDate { get; set; }
        public string aaId { get; set; }
        public string status { get; set; }
        public string errorCode { get; set; }
        public string acceptedConsentHandle { get; set; }
        public string employeeId { get; set; }
        public string webRedirectionUrl { get; set; }
        public string redirectionStatus { get; set; }
    }

    public class FSwitchFetchStateRequest
    {
        public string vua { get; set; }
        public string txnid { get; set; }
        public string LoginSessionid { get; set; }
    }

    public class FSwitchFetchStateResponse
    {
        public string customerId { get; set; }
        public string transactionId { get; set; }
        public string state { get; set; }
    }

    /// <summary>
    /// Each of the four parts is an independent nested object and may be null. Auth, consent and
    /// journey each carry their own copy of transaction or handle fields (txnid, transactionId,
    /// txnId, consentHandle), with no link between them.
    /// </summary>
    public class Fetchstatedetails
    {
        public Auth auth { get; set; }
        public Consent consent { get; set; }
        public AaList aaList { get; set; }
        public Journey journey { get; set; }
    }

    public class Auth
    {
        public string userId { get; set; }
        public string loginSessionId { get; set; }
        public string loginSessionExpiry { get; set; }
        public string loginSessionStatus { get; set; }
        public bool isAuthenticated { get; set; }
        public string txnid { get; set; }
        public Profile profile { get; set; }
        /// <summary>
        /// Menus are typed to a depth of two: a Menu holds Child items, but a Child's own children
        /// list is List&lt;object&gt;, so deeper entries come back untyped and need casting.
        /// </summary>
        public List<Menu> menus { get; set; }
    }

    public class Profile
    {
        public string branch { get; set; }
        public string email { get; set; }
        public string role { get; set; }
        public string employeeId { get; set; }
        public string username { get; set; }
    }

    public class Menu
    {
        public int id { get; set; }
        public string title { get; set; }
        public string path { get; set; }
        public string iconName { get; set; }
        public List<Child> children { get; set; }
        public string pageName { get; set; }
    }

    public class Child
    {
        public int id { get; set; }
        public string title { get; set; }
        public string path { get; set; }
        public List<object> children { get; set; }
    }

    public class Consent
    {
        public string consentHandle { get; set; }
        public string webRedirectionUrl { get; set; }
        public string customerVUA { get; set; }
        public string consentId { get; set; }
        public string transactionId { get; set; }
    }

    public class AaList
    {
        /// <summary>
        /// AaList contains a list of its own type, so one value can form a tree of entries, each
        /// with its own prefferedAA flag (false by default) and its own details.
        /// </summary>
        public List<AaList> aaList { get; set; }
        public bool prefferedAA { get; set; }
        public Details details { get; set; }
    }

    public class Details
    {
        public string nameAA { get; set; }
        public string id { get; set; }
        public string code { get; set; }
        public string entityhandle { get; set; }
        public string baseurl { get; set; }
        public string webviewurl { get; set; }
    }

    /// <summary>
    /// Every journey date and timestamp is kept as a string, so no format is enforced and any
    /// ordering has to be parsed out by the caller.
    /// </summary>
    public class Journey
    {
        public string consentHandle { get; set; }
        public string customerVUA { get; set; }
        public string fiStartDate { get; set; }
        public string fiEndDate { get; set; }
        public string consentStartDate { get; set; }
        public string consentEndDate { get; set; }
        public string requestStartDate { get; set; }
        public string requestEndDate { get; set; }
        public string txnId { get; set; }
        public string webRedirectionUrl { get; set; }
        public string customerJourneySessionId { get; set; }
    }
}
