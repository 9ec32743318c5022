/*
 * Models a lookup by LoginId and a reply that names a PreferredAA and nests aadetails. Its
 * entityinfo carries the entity's identifiers, endpoints, certificate, token limits, signature and
 * network lists. Nested objects and lists are null until assigned.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchGetAAListRequest
    {
        public string LoginId { get; set; }
    }

    public class FSwitchGetAAListResponse
    {
        public string PreferredAA { get; set; }
        public Aadetails aadetails { get; set; }
    }

    public class Aadetails
    {
        public string ver { get; set; }
        public string timestamp { get; set; }
        public string txnid { get; set; }
        public Requester requester { get; set; }
        public Entityinfo entityinfo { get; set; }
    }

    public class Requester
    {
        public string name { get; set; }
        public string id { get; set; }
    }

    public class Entityinfo
    {
        public string name { get; set; }
        public string id { get; set; }
        public string code { get; set; }
        public string entityhandle { get; set; }
        /// <summary>
        /// This Identifier type keeps category and type as strings, while GetAAListResponse uses a
        /// separate Identifiers type with enum fields and a value.
        /// </summary>
        public List<Identifier> Identifiers { get; set; }
        public string baseurl { get; set; }
        /// <summary>
        /// webviewurl, gsp, credentialsPk and oldEntityId are typed object, so whatever is assigned
        /// is kept without a fixed shape, and readers must cast or inspect it.
        /// </summary>
        public object webviewurl { get; set; }
        public List<string> fitypes { get; set; }
        public Certificate certificate { get; set; }
        public Tokeninfo tokeninfo { get; set; }
        public object gsp { get; set; }
        public Signature signature { get; set; }
        public List<string> inboundports { get; set; }
        public List<string> outboundports { get; set; }
        public List<string> ips { get; set; }
        public object credentialsPk { get; set; }
        public object oldEntityId { get; set; }
    }

    public class Identifier
    {
        public string category { get; set; }
        public string type { get; set; }
    }

    public class Certificate
    {
        public string alg { get; set; }
        public string e { get; set; }
        public string kid { get; set; }
        public string kty { get; set; }
        public string n { get; set; }
        public string use { get; set; }
    }

    public class Tokeninfo
    {
        public string url { get; set; }
        /// <summary>
        /// maxcalls is an int and reads 0 until set.
        /// </summary>
        public int maxcalls { get; set; }
        public string desc { get; set; }
    }

    public class Signature
    {
        public string signValue { get; set; }
    }
}
