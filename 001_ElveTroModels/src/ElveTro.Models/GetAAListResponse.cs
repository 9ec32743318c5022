/*
 * Describes one registered institution with its contact, server, authority document and key
 * details, plus a list of Identifiers whose category and type are enums.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class GetAAListResponse
    {
        public string ver { get; set; }
        public string timestamp { get; set; }
        /// <summary>
        /// instType is an enum, so it holds one of instTypeEnum's values and defaults to the value
        /// 0 until set.
        /// </summary>
        public instTypeEnum instType { get; set; }
        public string InstitutionName { get; set; }
        public string InstitutionSuffix { get; set; }
        public string InstitutionCRID { get; set; }
        public string AuthorizedPerson { get; set; }
        public string MobileNo { get; set; }
        public string Address { get; set; }
        public string ServerURL { get; set; }
        public string ServerIPAddress { get; set; }
        public string AuthorityDocumentName { get; set; }
        public string AuthorityDocumentPath { get; set; }
        /// <summary>
        /// AuthorisationValidTill is a string, so no date check happens here.
        /// </summary>
        public string AuthorisationValidTill { get; set; }
        public List<Identifiers> Identifiers { get; set; }
        public string PublicKey { get; set; }
        public string api_key { get; set; }
    }

    public class Identifiers
    {
        public categoryEnum category { get; set; }
        public typeEnum type { get; set; }
        public string value { get; set; }
    }
}
