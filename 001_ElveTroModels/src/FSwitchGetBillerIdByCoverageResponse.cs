/*
 * Declares a response type with no members, so it carries no data.
 */
namespace ElveTro.Models
{
    public class FSwitchGetBillerIdByCoverageResponse
    {
    }
}
