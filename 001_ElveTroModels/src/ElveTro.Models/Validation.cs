/*
 * Declares a validation contract and three enums.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public interface IValidate
    {
        List<string> Validate();
    }

    public enum instTypeEnum { FIP, FIU , AA}

    public enum categoryEnum { STRONG, WEAK, ANCILLARY }

    /// <summary>
    /// Values count up from 0, so MOBILE is 0 and Others is 8, and reordering the members shifts
    /// any stored numbers.
    /// </summary>
    public enum typeEnum { MOBILE, AADHAR, EMAIL, PAN, DOB, ACCNO, CRN, PPAN, Others }    
}
