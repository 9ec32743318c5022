/*
 * MPIN change request whose Validate method runs no checks and returns a new empty list, so no
 * field value adds a message.
 */
using System;
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchMPINChangeRequest: IValidate
    {
        public string OldMPin { get; set; }
        public string NewMpin { get; set; }
        public string Type { get; set; }
        public string CustNo { get; set; }
        public bool isPinChange { get; set; }
        public string UserName { get; set; }

        public List<string> Validate()
        {
            var validate = new List<string>();
            return validate;
        }
    }
}
