/*
 * Declares an empty class with no access modifier, which makes it internal to this assembly.
 */
namespace ElveTro.Models
{
    class CCCardVerificationRequest
    {
    }
}
