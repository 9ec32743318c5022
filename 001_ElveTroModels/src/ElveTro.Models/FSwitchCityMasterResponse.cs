/*
 * Maps a pincode to the codes and names of its city, state and country. All of these are held as
 * strings.
 */
namespace ElveTro.Models
{
    public class FSwitchCityMasterResponse
    {
        public string PinCode { get; set; }
        public string CityName { get; set; }
        public string CityCode { get; set; }
        public string StateName { get; set; }
        public string StateCode { get; set; }
        public string CountryName { get; set; }
        public string CountryCode { get; set; }
    }
}
