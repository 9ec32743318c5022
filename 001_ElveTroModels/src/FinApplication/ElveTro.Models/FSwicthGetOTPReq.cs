/*
 * Card request whose Validate checks only CardNo and returns an empty list when it passes.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ElveTro.Models
{
    public class FSwicthGetOTPReq : IValidate
    {
        public string CardNo { get; set; }

        public string ExpDt { get; set; }

        public string COffSet { get; set; }

        public string POffSet { get; set; }

        public string RequestType { get; set; }

        public List<string> Validate()
        {
            List<string> ErrorList = new List<string>();
            // A null CardNo gives a null length, so it fails here and again below.
            if (CardNo?.Length != 16)
            {
                ErrorList.Add("Invalid Card Length");
            }
            // Only the first six characters must be digits, so "123456ABCDEFGHIJ" passes both
            // checks.
            if (CardNo == null || CardNo.Length < 6 || !Regex.IsMatch(CardNo.Substring(0, 6), @"^[0-9]+$"))
            {
                ErrorList.Add("Invalid Card No");
            }
            return ErrorList;
        }
    }
}
