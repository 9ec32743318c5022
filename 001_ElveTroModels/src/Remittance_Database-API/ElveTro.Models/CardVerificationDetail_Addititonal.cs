/*
 * Holds a RecordsFlag and an Additonal_Records string, both unvalidated settable properties.
 */
namespace ElveTro.Models
{
   public class CardVerificationDetail_Addititonal
    {
     
        public string RecordsFlag { get; set; }
        public string Additonal_Records { get; set; }


    }
}
