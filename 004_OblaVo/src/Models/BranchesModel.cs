/*
 * Wraps a branch list response with a code, a message, BranchInfo entries and an untyped
 * exception.
 */
namespace PrineRo.Models
{
    using System.Collections.Generic;

    public class BranchesModel
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public List<BranchInfo> ServiceResponse { get; set; }
        public object Exception { get; set; }
    }
}
