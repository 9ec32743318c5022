namespace OblaVo.Models
{
    public class FinGeolocation
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
