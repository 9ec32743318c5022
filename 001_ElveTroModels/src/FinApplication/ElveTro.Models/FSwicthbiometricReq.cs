/*
 * Carries a mobile number, a CustoNo and a BiometricStatus string.
 */
namespace ElveTro.Models
{
    public class FSwicthbiometricReq
    {
        public string MobileNo { get; set; }

        public string CustoNo { get; set; }

        public string BiometricStatus { get; set; }
    }
}
