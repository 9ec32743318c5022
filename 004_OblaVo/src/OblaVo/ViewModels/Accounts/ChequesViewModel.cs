/*
 * Plain property bag describing one standing instruction, with its accounts, schedule, status and
 * amount; it holds no logic, and every value is a string except Amount, which is a double.
 */
using System;
using Xamarin.Forms;

namespace OblaVo.ViewModels
{
    public class StandingInstructionViewnew
    {
        public String SiNo { get; set; }
        public String DebitAcctNo { get; set; }
        public String CreditAcctNo { get; set; }
       
        public String StartDate { get; set; }
        public String EndDate { get; set; }
        public String SiType { get; set; }
        public String Status { get; set; }
        public String LastExecuDt { get; set; }
        public String NextExecuDt { get; set; }
        public String Remarks { get; set; }
        public String MinorFlag { get; set; }

        public String Frequency { get; set; }
        public double Amount { get; set; }
        public String Days { get; set; }
        public String Period { get; set; }
    }
}
