/*
 * Holds bill fetch inputs as strings: type, agent, biller, channel, mobile, customer parameters,
 * biller category and name, and five customer parameter slots.
 */
using System;

namespace ElveTro.Models.BBPS
{
    public class SendBillFetchDetails
    {
        public string Type { get; set; }
        public string AgentId { get; set; }
        public string BillerId { get; set; }
        public string PaymentChannel { get; set; }
        public string CustomerMobileNumber { get; set; }
        public string CustomerParameters { get; set; }
        public string BillerCategory { get; set; }
        public string BillerName { get; set; }
        /// <summary>
        /// These are five numbered fields rather than a list, so adding a slot means adding a new
        /// property.
        /// </summary>
        public string Customerparamcase1 { get; set; }
        public string Customerparamcase2 { get; set; }
        public string Customerparamcase3 { get; set; }
        public string Customerparamcase4 { get; set; }
        public string Customerparamcase5 { get; set; }
    }
}
