/*
 * Pairs a cheque request (an account and a date string) with its response, which holds a cheque
 * list and a status.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class InwardClrChqRequest
    {
        public Account Account { get; set; }
        public string Date { get; set; }
    }

   public class InwardClrChqResponse
    {
        public List<Cheque> Cheque { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }

}
