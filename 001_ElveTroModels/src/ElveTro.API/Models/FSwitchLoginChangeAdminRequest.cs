/*
 * Carries an old pin, a new pin, a type and a user id as strings.
 */
using System;

namespace ElveTro.Models
{
    public class FSwitchLoginChangeAdminRequest
    {
        public string OldLogPin { get; set; }
        public string NewLogpin { get; set; }
        public string Type { get; set; }
        public string UserId { get; set; }
    }
}
