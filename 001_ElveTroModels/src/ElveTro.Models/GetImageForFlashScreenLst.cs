/*
 * Holds one image string for the flash screen list.
 */
namespace ElveTro.Models
{
    public class GetImageForFlashScreenLst
    {
        public string image { get; set; }
    }
}
