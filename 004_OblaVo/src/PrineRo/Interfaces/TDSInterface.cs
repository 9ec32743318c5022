using ElveTro.Models;
using System.Collections.Generic;
using System.IO;

namespace PrineRo.Interfaces
{
    public interface TDSInterface
    {
        string TDSCerticatePDF(List<string> DeductorTAN, List<string> AccountID, List<string> IntrestAmount, List<string> TDSAmount, List<string> TaxRate, List<string> TranDate, List<string> Shortfall, List<string> TDSRefund, Stream imagestream);
        string FDReportPDF(RecordList FdDetailList, string CustomerAddress, string Branchname, string Brachcode, string custid, string dpositperiod, Stream imagestream);
        void OpenPdf(string Pdfnamepath);
    }
}
