using OblaVo.Models;
using System.Collections.Generic;
using System.IO;

namespace PrineRo.Interfaces
{
    public interface PDFGeneration
    {
        string PdfEpassBook(PrintPDFInfo data, List<string> date, List<string> value, List<string> name, List<string> chequelist, List<string> debitlist, List<string> creditlist, List<string> closinglist, Stream imageStream);
        void OpenPdf(string Pdfnamepath);
    }
}
