/*
 * Operator lookup by biller id, mobile number and operator series id, with OperatorResp wrapping a
 * list of Operator records. Each Operator carries the series id, biller, circle name and id,
 * status, and created and modified dates as strings.
 */
using System.Collections.Generic;

namespace ElveTro.Models.BillDesk
{
    public class BillDeskOperatorRequest
    {

        public string billerid { get; set; }

        public string mobile { get; set; }

        public string operatorseriesid { get; set; }
    }

    public class OperatorResp
    {

        public List<Operator> LstOperator { get; set; }

    }
    public class Operator
    {
        public string objectid { get; set; }
        public string operatorseriesid { get; set; }
        public string billerid { get; set; }
        public string biller_name { get; set; }
        public string circle_name { get; set; }
        public string circleid { get; set; }
        public string status { get; set; }
        public string created_date { get; set; }
        public string last_modified_date { get; set; }

    }
}
