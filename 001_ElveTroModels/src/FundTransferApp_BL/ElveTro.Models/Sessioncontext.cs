/*
 * Holds a user id and a password, both as plain strings.
 */
namespace ElveTro.Models
{
    public class Sessioncontext
    {
        public string UserId { get; set; }
        public string UserPwd { get; set; }
    }
}
