/*
 * Checks a card number, a limit and a transaction type for a card limit validation, returning
 * every failing message in one list.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ElveTro.Models
{
    public class FSwitchValidateCardLimitRequest:IValidate
    {
        public string CardLimit { get; set; }
        public string Cardno { get; set; }
        public string TransactionType { get; set; }

        public List<string> Validate()
        {
            List<string> error = new List<string>();
            // Cardno is read here without a null check, so it must be set before Validate is
            // called.
            if (Cardno.Length != 16)
            {
                error.Add("Invalid Card Length");
            }
            // int.TryParse rejects text such as "abc", empty or null input, and values beyond the
            // Int32 range. Zero is also rejected, while negative values such as "-5" pass.
            if (!int.TryParse(CardLimit, out int cardLimitValue) || cardLimitValue == 0)
            {
                error.Add("Invalid Card Limit");
            }
            if(Cardno.Length == 16)
            {
               if(!Regex.IsMatch(Cardno.Substring(0, 6), "^[0-9]+$"))
                {
                    error.Add("Invalid Card No");
                }
               if(!Regex.IsMatch(Cardno.Substring(12,4), "^[0-9]+$"))
                {
                    error.Add("Invalid Card No");
                }
            }
            if(TransactionType != "ATMLimit" && TransactionType != "POSLimit" && TransactionType != "ECOMLimit" && TransactionType != "CLSLimit")
            {
                error.Add("Invalid Transaction Type");
            }
            return error;
        }
    }
}
