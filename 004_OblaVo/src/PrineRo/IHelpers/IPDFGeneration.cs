using System.Collections.Generic;
using System.IO;

namespace PrineRo.IHelpers
{
    public interface IPDFGeneration
    {
        void PdfEpassBook(List<string> date, List<string> value, List<string> name, List<string> chequelist, List<string> debitlist, List<string> creditlist, List<string> closinglist, Stream imageStream);
    }
}
