namespace OblaVo.Models
{
    public class DeviceInfo
    {
        public string displayName { get; set; }
        public string Iccid { get; set; }
        public int slodid { get; set; }
        public long subscriptionid { get; set; }
        public string mobileno { get; set; }
        public string imei { get; set; }
    }
}
