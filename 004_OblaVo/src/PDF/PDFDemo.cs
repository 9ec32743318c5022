/*
 * Writes a one-page PDF named test.pdf into the app's data directory, containing only a centered
 * 20-point "HEADER" paragraph.
 */
using System.IO;

using OblaVo.DependencyServices;

using iText.Kernel.Colors;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;

using Xamarin.Essentials;
using Xamarin.Forms;

namespace OblaVo.PDF
{
    public class PDFDemo
    {
        public static void Save()
        {
            string path = DependencyService.Get<IFilePathService>().GetDownloadsFolderPath();
            string path1 = FileSystem.AppDataDirectory;
            string filename = "test.pdf";

            // The layout Document wraps a PdfDocument that wraps the file writer, so closing the
            // Document later also closes the other two and releases the file.
            iText.Layout.Document document = new iText.Layout.Document(new iText.Kernel.Pdf.PdfDocument(new iText.Kernel.Pdf.PdfWriter(Path.Combine(path1, filename))));
            Paragraph header = new Paragraph("HEADER")
                .SetTextAlignment(iText.Layout.Properties.TextAlignment.CENTER)
                .SetFontSize(20);
            document.Add(header);

            // Close writes out the page content; the file is incomplete until it runs.
            document.Close();


        }
    }// End PDFDemo
}// End Namespace 
