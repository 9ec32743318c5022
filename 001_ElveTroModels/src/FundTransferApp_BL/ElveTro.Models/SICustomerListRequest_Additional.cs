/*
 * Carries two strings, Additonal_Records and RecordsFlag, with no behavior.
 */
namespace ElveTro.Models
{
    public class SICustomerListRequest_Additional
    {
        public string Additonal_Records { get; set; }
        public string RecordsFlag { get; set; }

    }
}
