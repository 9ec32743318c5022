/*
 * Sets or returns per-product transfer limits for one customer. The request carries request type,
 * page mode, branch and user codes plus a list of product rows, and the response returns the
 * customer's mobile number with the same row type. Each ProductTypeFundTrfList row ties a module,
 * product and transaction type to its maximum, used, pending, current and new limit, all held as
 * strings.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchFundTrfSetLimitRequest
    {
        
            public string RequestType { get; set; }

            public string CustomerNumber { get; set; }

            /// <summary>
            /// PageMode is a string here, unlike the int PageMode of the branch-token request.
            /// </summary>
            public string PageMode { get; set; }

            public string LBrCode { get; set; }

            public string UserCd { get; set; }

            public string longName { get; set; }

           public List<ProductTypeFundTrfList> productTypeFundTrfLists { get; set; }

        
    }

    public class FSwitchFundTrfSetLimitResponse
    {
        public string MobileNumber { get; set; }

        public string CustomerNumber { get; set; }

        public List<ProductTypeFundTrfList> productTypeFundTrfLists { get; set; }
    }

    public class ProductTypeFundTrfList
    {
        public string ModuleType { get; set; }

        public string ModuleDescription { get; set; }

        public string ProductType { get; set; }

        public string ProductDescription { get; set; }

        public string TransactionType { get; set; }

        public string TransactionDescription { get; set; }

        public string MaxTransactionLimit { get; set; }

        public string UsedTranactionLimit { get; set; }

        public string PendingTransactionLimit { get; set; }

        public string CurrentTransactionLimit { get; set; }

        public string NewTransactionLimit { get; set; }
    }
}
