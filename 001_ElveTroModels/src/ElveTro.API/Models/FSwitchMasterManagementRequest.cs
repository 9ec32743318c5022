/*
 * Generic request with fifteen string slots, P1 through P15, plus Type and RequestType. Nothing
 * here gives the slots a meaning or validates them. Whatever builds the request and whatever reads
 * it must agree on what each slot holds for a given Type and RequestType.
 */
using System;

namespace ElveTro.Models
{
    public class FSwitchMasterManagementRequest
    {
        public string P1 { get; set; }
        public string P2 { get; set; }
        public string P3 { get; set; }
        public string P4 { get; set; }
        public string P5 { get; set; }
        public string P6 { get; set; }
        public string P7 { get; set; }
        public string P8 { get; set; }
        public string P9 { get; set; }
        public string P10 { get; set; }
        public string P11 { get; set; }
        public string P12 { get; set; }
        public string P13 { get; set; }
        public string P14 { get; set; }
        public string P15 { get; set; }
        public string Type { get; set; }
        public string RequestType { get; set; }
    }
}
