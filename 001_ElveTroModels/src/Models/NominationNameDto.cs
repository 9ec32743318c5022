/*
 * One nominee name entry: serial number, title, name and customer number.
 */
namespace ElveTro.Models
{
   public class NominationNameDto
    {
        public int SrNo { get; set; }
        public string NomineeTitle { get; set; }
        public string NomineeName { get; set; }
        public string CustomerNumber { get; set; }
    }
}
