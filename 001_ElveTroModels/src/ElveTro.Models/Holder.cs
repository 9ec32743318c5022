/*
 * Describes one account holder; dob is a DateTime, landline and pan are typed as object so any
 * value can be assigned, and ckycCompliance defaults to false.
 */
using System;

namespace ElveTro.Models
{
    public class Holder
    {
        public string name { get; set; }

        public DateTime dob { get; set; }

        
        public string mobile { get; set; }

        public string nominee { get; set; }

        public object landline { get; set; }

        public string address { get; set; }

        public string email { get; set; }

        public object pan { get; set; }

        public bool ckycCompliance { get; set; }
    }
}
