/*
 * Payer identity made of address, name, sequence number, code and type strings.
 */
using System;

namespace ElveTro.Models
{
    public class PayerDetails
    {
        public string Address { get; set; }
        public string Name { get; set; }
        public string SequenceNumber { get; set; }
        public string Code { get; set; }
        public string Type { get; set; }
    }
}
