/*
 * Request whose Validate returns an empty list only for the exact, case-sensitive BBPSACDETAILS
 * key. Anything else, null included, yields one "Invalid Key" message.
 */
using System.Collections.Generic;

namespace ElveTro.Models.CCAvenueBBPS
{
    public class CCAvenueFSwitchBBPSAccountDetailRequest : IValidate
    {
        public string Key { get; set; }


        public List<string> Validate()
        {
            var result = new List<string>();

            if (Key != "BBPSACDETAILS")
            {
                result.Add("Invalid Key");
            }



            return result;
        }
    }
}
