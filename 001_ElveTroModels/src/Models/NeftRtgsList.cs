/*
 * Beneficiary row: name, type, IFSC, bank, account number, address, a background colour value,
 * request date, status flag and activation date, all strings.
 */
using System;

namespace ElveTro.Models
{
    public class NeftRtgsList
    {
        public string LongName { get; set; }

        public string Type { get; set; }

        public string IfscCode { get; set; }

        public string BankName { get; set; }

        public string BenefAccNo { get; set; }

        public string Address { get; set; }

        public string BGColor { get; set; }

		public string requestDate { get; set; }
		public string statusFlag { get; set; }
        public string ActivationDate { get; set; }
	}
}
