/*
 * Pairs a ResponseStatus with a list of RegisterUserProfile entries.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class RegisterUserProfileResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
        public List<RegisterUserProfile> RegisterUserProfileList { get; set; }
    }
}
