/*
 * Defines the request and response shapes for a 15GH certificate lookup, where the request carries
 * only custNo. The response has a code, a message and three lists. Details1 and ListDetails rows
 * share the same six string properties, while Details2 rows hold customer, branch and address
 * fields. All values, including Amount, Rate, DOB and Age, are strings, so numeric or date
 * handling falls to the consumer.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CBS15GHCertificateRequest
    {
        public string custNo { get; set; }
    }
    public class CBS15GHCertificateResponse
    {
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        /// <summary>
        /// All three lists stay null until assigned, so code reading them should check before
        /// iterating.
        /// </summary>
        public List<Details1> details1 { get; set; }
        public List<Details2> details2 { get; set; }
        public List<ListDetails> listdetails { get; set; }
    }

    public class Details1
    {

        public string Accno { get; set; }

        public string Amount { get; set; }

        public string Rate { get; set; }

        public string Srno { get; set; }

        public string Annbrnch { get; set; }

        public string Projinst { get; set; }
    }

    /// <summary>
    /// Holds customer, address, branch and identity fields as one flat row of strings, including
    /// DOB and Age.
    /// </summary>
    public class Details2
    {

        public string Cusname { get; set; }

        public string CusAdd { get; set; }

        public string Citycd { get; set; }

        public string CusAdd1 { get; set; }

        public string CusAdd2 { get; set; }


        public string PinCd { get; set; }

        public string PhnN { get; set; }


        public string PanNo { get; set; }

        public string EmailId { get; set; }

        public string DOB { get; set; }

        public string BrnchName { get; set; }

        public string BrnchPan { get; set; }

        public string Brnchtelephn { get; set; }

        public string Brnchemail { get; set; }

        public string BrnchAdd { get; set; }

        public string Brnchtan { get; set; }

        public string Telephn { get; set; }

        public string Custno { get; set; }

        public string Mobno { get; set; }

        public string Bnkname { get; set; }

        public string Age { get; set; }

        public string Annexure { get; set; }


        public string TotProjinst { get; set; }

        public string Uidno { get; set; }

        public string State { get; set; }

        public string Resedential { get; set; }
        public string Status { get; set; }


    }

    /// <summary>
    /// Has the same six properties as Details1 but is a separate type, so values move between them
    /// only by copying member by member.
    /// </summary>
    public class ListDetails
    {

        public string Accno { get; set; }

        public string Amount { get; set; }

        public string Rate { get; set; }

        public string Srno { get; set; }

        public string Annbrnch { get; set; }

        public string Projinst { get; set; }

    }
}
