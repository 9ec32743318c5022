namespace OblaVo.Models
{
    public class FinDeviceInfo
    {
        public string Name { get; set; }
        public string DeviceType { get; set; }
        public string Model { get; set; }
        public string Manufacturer { get; set; }
        public string Platform { get; set; }
        public string Idiom { get; set; }
        public string Version { get; set; }
    }
}
