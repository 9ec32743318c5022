/*
 * Login request whose Validate method reports a blank username or a blank password, returning an
 * empty list when both are present.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchLoginIBValidationRequest : IValidate
    {
        public string LoginUsername { get; set; }
        public string LoginPassword { get; set; }
        public string ClosedSession { get; set; }

        public List<string> Validate()
        {
            var validate = new List<string>();
            // The checks run independently, so a request with both fields empty returns two
            // messages, username first.
            if (string.IsNullOrEmpty(LoginUsername))
            {
                validate.Add("Enter a Login Username");
            }
            // A blank password is rejected, but its content is not checked; ClosedSession is never
            // checked.
            if (string.IsNullOrEmpty(LoginPassword))
            {
                validate.Add("Enter a Login Password");
            }
            return validate;
        }
    }
}
