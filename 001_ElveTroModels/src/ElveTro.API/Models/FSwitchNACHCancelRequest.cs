/*
 * Carries an account number, an integer type and a reference number.
 */
using System;

namespace ElveTro.Models
{
    public class FSwitchNACHCancelRequest
    {
        public string AccountNo { get; set; }
        public int Type { get; set; }
        public string ReferenceNo { get; set; }
    }
}
