/*
 * Returns a phone-number lookup's mobile number, an MBRegister flag and a numeric response code
 * with its message.
 */
namespace ElveTro.Models
{
    public class FSwitchGetPhoneNumberResponse
    {
        public string MobileNo { get; set; }

        public bool MBRegister { get; set; }

        public int ResponseCode { get; set; }

        public string ResponseMessage { get; set; }
    }
}
