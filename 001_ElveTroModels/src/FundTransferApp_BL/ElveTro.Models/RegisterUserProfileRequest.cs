/*
 * Declares a request type with no members.
 */
namespace ElveTro.Models
{
    public class RegisterUserProfileRequest
    {
    }
}
