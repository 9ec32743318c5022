/*
 * Carries the MMID to be cancelled.
 */
namespace ElveTro.Models
{
    public class FSwitchCamcelMMIDRequest
    {
        public string MMID { get; set; }
    }
}
