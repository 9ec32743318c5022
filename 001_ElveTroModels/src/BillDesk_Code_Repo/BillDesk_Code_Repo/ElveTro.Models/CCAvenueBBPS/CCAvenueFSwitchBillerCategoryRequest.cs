/*
 * Request carrying a single Key string, with no validation of its own.
 */
namespace ElveTro.Models.CCAvenueBBPS
{
    public class CCAvenueFSwitchBillerCategoryRequest
    {
        public string Key { get; set; }
    }
}
