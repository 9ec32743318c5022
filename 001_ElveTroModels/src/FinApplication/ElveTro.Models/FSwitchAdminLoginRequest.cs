/*
 * Login request whose Validate, required by IValidate, returns one message per empty field. Two
 * empty fields give two messages; two filled fields give an empty list.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchAdminLoginRequest : IValidate
    {
        public string LoginId { get; set; }

        public string LoginPassword { get; set; }

        /// <summary>
        /// Validate does not check isPasswordChange.
        /// </summary>
        public bool isPasswordChange { get; set; }

        public List<string> Validate()
        {
            List<string> ErrorList = new List<string>();

            if (string.IsNullOrEmpty(LoginId))
            {
                ErrorList.Add("Enter a Login Username");
            }

            if (string.IsNullOrEmpty(LoginPassword))
            {
                ErrorList.Add("Enter a Login Password");
            }

            return ErrorList;
        }
    }
}
