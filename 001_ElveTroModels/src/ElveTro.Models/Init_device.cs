/*
 * Checks that a device-initialisation request names a device.
 */
using System;
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchInitDeviceRequest :  IValidate
    {
        public string DeviceId { get; set; }

        public List<string> Validate()
        {
            List<string> response = new List<string>();
            // Null or empty DeviceId adds one message; any other string, even whitespace, passes.
            if (String.IsNullOrEmpty(DeviceId))
            {
                response.Add("Enter DecideId");
            }
            return response;
        }
    }
}
