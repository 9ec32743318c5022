/*
 * Defines an app's bill fetch request: device IP, IMEI and OS, customer mobile, name, email and
 * identity numbers, the biller id and customer id, a payment amount string, and two lists of name
 * and value pairs for authenticators and extra validation details.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class BillFetchAppRequest
    {
        public string DeviceIp { get; set; }
        public string Imei { get; set; }
        public string os { get; set; }
        public string CustomerMobile { get; set; }
        public string CustomerName { get; set; }
        public string CustomerEmail { get; set; }
        public string CustomerAdhaar { get; set; }
        public string CustomerPan { get; set; }
        public string BillerId { get; set; }
        public string CustID { get; set; }
        public List<BillDeskAuthenticator> auth { get; set; }
        public List<AdditionalValidationDetail> additional_validation_details { get; set; }

        public string PaymentAmount { get; set; }
    }



    /// <summary>
    /// One authenticator name and value pair; BillFetchAppRequest carries these in its auth list.
    /// </summary>
    public class BillDeskAuthenticator
    {
        public string authenticatorName { get; set; }
        public string authenticatorValue { get; set; }
    }

    public class AdditionalValidationDetail
    {
        public string parameter_name { get; set; }
        public string value { get; set; }
    }
}
