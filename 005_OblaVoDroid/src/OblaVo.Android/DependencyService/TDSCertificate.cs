/*
 * Builds two kinds of PDF on the device with iText and hands them to an Android viewer: a tabular
 * TDS certificate and a two-page fixed-deposit advice. Each builder writes its file into the app's
 * Personal folder under a name made from a fixed prefix and the current time. It stores that name
 * in the shared Pdfnamepath field and returns it. OpenPdf takes such a name, resolves it against
 * the same Personal folder and launches a view intent through a FileProvider, so a caller
 * generates a PDF first and then passes the returned name to OpenPdf. Customer name and number
 * come from the static login state rather than from parameters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PrineRo.Interfaces;
using Android.Content;
using Java.IO;
using iText.IO.Image;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using iText.Layout;
using iText.Kernel.Geom;
using iText.Kernel.Font;
using iText.Kernel.Colors;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;
using Xamarin.Essentials;
using Android.Provider;
using PrineRo.Droid.DependencyService;
using PrineRo.FHttpClient.AppState;

[assembly: Xamarin.Forms.Dependency(typeof(PrineRo.Droid.DependencyService.TDSCertificate))]
namespace PrineRo.Droid.DependencyService
{
    /// <summary>
    /// Implementation of TDSInterface
    /// </summary>
    public class TDSCertificate : TDSInterface
    {
        /// <summary>
        /// The sd card pathfor pdf
        /// </summary>
        string sdCardPathforPDF;
        /// <summary>
        /// The file path
        /// </summary>
        string filePath;
        /// <summary>
        /// The stream
        /// </summary>
        FileStream stream;
        /// <summary>
        /// The outfile
        /// </summary>
        Java.IO.FileOutputStream outfile;

        /// <summary>
        /// The pdfnamepath
        /// </summary>
        string Pdfnamepath = "";

        /// <summary>
        /// TDSCertificate
        /// </summary>
        public TDSCertificate()
        {
        }

        /// <summary>
        /// To Open PDF
        /// </summary>
        /// <param name="Pdfnamepath"></param>
        public void OpenPdf(string Pdfnamepath)
        {
            // Every step below runs inside the try. A missing file, an unregistered provider
            // authority or no app able to view the type all end in the catch, and the method
            // returns without showing anything.
            try
            {
                // The name is resolved against the Personal folder because both PDF builders write
                // there, so a name returned by TDSCerticatePDF or FDReportPDF points back at the
                // file it just created.
                var externalStorageState = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                var targetPdf = System.IO.Path.Combine(externalStorageState, Pdfnamepath);
                Java.IO.File file = new Java.IO.File(targetPdf);
                // FileMode.Open throws if the file does not exist, which sends control to the
                // catch before any intent is built. The handle is closed straight away and nothing
                // is read or written through it.
                var outfile = System.IO.File.Open(targetPdf, FileMode.Open);
                outfile.Flush();
                outfile.Close();
                // Viewer apps cannot read the app's private folder by path, so the file is exposed
                // as a content Uri. The authority is the package name plus ".fileprovider" and
                // must match a provider declared for the app, or GetUriForFile throws.
                var apkUri = AndroidX.Core.Content.FileProvider.GetUriForFile(Xamarin.Forms.Forms.Context, Xamarin.Forms.Forms.Context.ApplicationContext.PackageName + ".fileprovider", file);
                // The MIME type is asked from the content resolver for that Uri, so the provider
                // supplies it from the file name, and a .pdf name routes the intent to PDF
                // viewers.
                string mimeType = Xamarin.Forms.Forms.Context.ContentResolver.GetType(apkUri);
                var intent = new Intent(Intent.ActionView);
                intent.SetDataAndType(apkUri, mimeType);
                // SetFlags replaces any flags already on the intent, so it has to come before
                // AddFlags. NoHistory keeps the viewer out of the back stack once the user leaves
                // it.
                intent.SetFlags(ActivityFlags.NoHistory | ActivityFlags.BroughtToFront);
                // Without this read grant the receiving app cannot open the content Uri.
                intent.AddFlags(ActivityFlags.GrantReadUriPermission);
                Xamarin.Forms.Forms.Context.StartActivity(intent);
            }
            catch (Exception e) 
            {
                // The exception text is built and discarded, so callers get no signal that opening
                // failed.
                e.ToString();
            }           
        }
        #region TDS PDF
        /// <summary>
        /// PDF for TDSCertificatePDF
        /// </summary>
        public string TDSCerticatePDF(List<string> DeductorTAN, List<string> AccountID, List<string> IntrestAmount, List<string> TDSAmount, List<string> TaxRate, List<string> TranDate, List<string> Shortfall, List<string> TDSRefund, Stream imagestream)
        {
            // DateTime.Now.ToString() follows the device culture, so the name varies with locale.
            // It is unique only to the second: two calls in the same second produce the same name,
            // and FileMode.Create below overwrites the earlier file.
            var pdfName = "GARNENO_TDS_Certificate" + DateTime.Now.ToString();
            // Each '/' date separator becomes a space so Path.Combine does not read the timestamp
            // as nested folders.
            pdfName = pdfName.Replace("/", " ");
            // The shared field keeps the bare file name, not the full path, because OpenPdf
            // rebuilds the path from the Personal folder itself. This is also the value the method
            // returns.
            Pdfnamepath = pdfName + ".pdf";
            // The FileStream is held in a field and replaced on every call of either builder.
            // FileMode.Create truncates an existing file of the same name.
            stream = new FileStream(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), (pdfName + ".pdf").ToString()), FileMode.Create);
            // The writer is bound to the stream now, but no PDF content is produced until the
            // PdfDocument is opened after the whole table is built.
            var writer = new PdfWriter(stream);
            // These are standard PDF fonts referenced by name, so no font file is read from the
            // device or embedded.
            PdfFont fontbold = PdfFontFactory.CreateFont("Helvetica-Bold");
            PdfFont fontnormal = PdfFontFactory.CreateFont("Helvetica");
            // The image stream is copied into memory because ImageDataFactory is given a byte
            // array here. Copying starts at the stream's current position, so whatever the caller
            // has already read is not included.
            MemoryStream ms = new MemoryStream();
            imagestream.CopyTo(ms);
            var imageData = ImageDataFactory.Create(ms.ToArray());
            // ScaleAbsolute forces the logo to 350 by 70 points whatever its source aspect ratio.
            Image image = (new Image(imageData).ScaleAbsolute(350, 70)).SetHorizontalAlignment(HorizontalAlignment.CENTER);
            // Eight columns match the eight data lists. Every row below must add cells whose spans
            // total 8, or later cells shift into the wrong columns.
            Table table = new Table(8).UseAllAvailableWidth();
            // Row 1: the logo spans all 8 columns, and a white 2-point border hides the cell
            // outline on the white page.
            Cell imagecell = new Cell(1, 8).Add(image).SetHorizontalAlignment(HorizontalAlignment.CENTER).SetBorder(new SolidBorder(ColorConstants.WHITE, 2));
            table.AddCell(imagecell);
            // Row 2: the title, also spanning all 8 columns, with no border.
            Cell header = new Cell(1, 8).
                Add(new Paragraph("TDS Certificate"))
                .SetTextAlignment(TextAlignment.CENTER)
                .SetBackgroundColor(ColorConstants.WHITE)
                .SetMarginTop(20)
                .SetMarginBottom(20)
                .SetFontSize(16)
                .SetFont(fontbold)
                .SetBorder(Border.NO_BORDER)
                .SetFontColor(ColorConstants.BLACK);
            table.AddCell(header);
            // Row 3 is split 2 + 4 + 2 = 8 columns across customer ID, name and financial-year
            // cells. The values come from the static login state, so a null LoginResponse throws
            // here, after the output file has already been created.
            Cell cusotmerID = new Cell(1, 2).
                Add(new Paragraph("Customer ID:" + PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse.CustomerNumber)).

                SetFont(fontbold).
                SetFontSize(12).

                SetBorder(Border.NO_BORDER).
                SetFontColor(ColorConstants.BLACK).
                SetVerticalAlignment(VerticalAlignment.MIDDLE);
            table.AddCell(cusotmerID);
            Cell customername = new Cell(1, 4).
               Add(new Paragraph("Name:" + PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse.CustomerName)).
               SetBorder(Border.NO_BORDER).SetFontSize(12).
               SetFont(fontbold).
               SetFontColor(ColorConstants.BLACK).
               SetVerticalAlignment(VerticalAlignment.MIDDLE).
               SetHorizontalAlignment(HorizontalAlignment.CENTER);
            table.AddCell(customername);
            // The quarter and financial year are read as static members of AppState, while the
            // customer fields go through AppState.Current.
            Cell quarter = new Cell(1, 2).
                Add(new Paragraph("FY:"+PrineRo.FHttpClient.AppState.AppState.Quarter+" "+ PrineRo.FHttpClient.AppState.AppState.currentFinYear)).SetVerticalAlignment(VerticalAlignment.MIDDLE).
                SetFontSize(12).SetBorder(Border.NO_BORDER).SetFont(fontbold).
                SetFontColor(ColorConstants.BLACK).
                SetTextAlignment(TextAlignment.LEFT);
            table.AddCell(quarter);
            // Row 4 holds the eight single-column headers in the same order in which the loop
            // below adds the data cells.
            Cell deductintan = new Cell().
               Add(new Paragraph("Deductor TAN")).
               SetMaxWidth(200).SetFontSize(12).
               SetFont(fontbold).
               SetFontColor(ColorConstants.BLACK).SetTextAlignment(TextAlignment.LEFT);
            table.AddCell(deductintan);

            Cell accountid = new Cell().
               Add(new Paragraph("Account Number")).
               SetMaxWidth(200).SetFontSize(12).
               SetFont(fontbold).
               SetFontColor(ColorConstants.BLACK).SetTextAlignment(TextAlignment.LEFT);
            table.AddCell(accountid);
            Cell intramount = new Cell().
               Add(new Paragraph("Interest Amount")).
               SetMaxWidth(200).SetFontSize(12).
               SetFont(fontbold).
               SetFontColor(ColorConstants.BLACK).SetTextAlignment(TextAlignment.LEFT);
            table.AddCell(intramount);

            // Unlike the other headers, the TDS Amount and Tax rate headers set no maximum width.
            Cell tdsamount = new Cell().
               Add(new Paragraph("TDS Amount")).SetFontSize(12).
               SetFont(fontbold).
               SetFontColor(ColorConstants.BLACK).SetTextAlignment(TextAlignment.LEFT);
            table.AddCell(tdsamount);
            Cell taxrage = new Cell().
               Add(new Paragraph("Tax rate")).SetFontSize(12).
               SetFont(fontbold).
               SetFontColor(ColorConstants.BLACK).SetTextAlignment(TextAlignment.LEFT);
            table.AddCell(taxrage);
            Cell trandate = new Cell().
              Add(new Paragraph("Tran. Date")).
              SetMaxWidth(200).SetFontSize(12).
              SetFont(fontbold).
              SetFontColor(ColorConstants.BLACK).SetTextAlignment(TextAlignment.LEFT);
            table.AddCell(trandate);
            Cell shortfall = new Cell().
               Add(new Paragraph("Short Fall")).
               SetMaxWidth(200).SetFontSize(12).
               SetFont(fontbold).
               SetFontColor(ColorConstants.BLACK).SetTextAlignment(TextAlignment.LEFT);
            table.AddCell(shortfall);
            Cell tdsrefund = new Cell().
               Add(new Paragraph("TDS Refunds")).
               SetMaxWidth(200).SetFontSize(12).
               SetFont(fontbold).
               SetFontColor(ColorConstants.BLACK).SetTextAlignment(TextAlignment.LEFT);
            table.AddCell(tdsrefund);
            // An exception while adding data rows is caught, so the headers and any rows already
            // added still reach the PDF.
            try
            {
                // DeductorTAN sets the number of rows. Each pass writes at most one row of eight
                // cells, taking index i from every list, and entries beyond DeductorTAN's length
                // in the other lists are ignored.
                for (int i = 0; i < DeductorTAN.Count; i++)
                {
                    Cell values = new Cell().
                   Add(new Paragraph(DeductorTAN[i])).SetFontSize(12).
                   SetFont(fontnormal).
                   SetFontColor(ColorConstants.BLACK).SetTextAlignment(TextAlignment.LEFT);
                    table.AddCell(values);
                    // Each nested loop starts at the enclosing index and breaks after one pass, so
                    // it only checks that the next list has an element at index i. For example,
                    // with all eight lists of length 3, rows 0, 1 and 2 each get eight cells. If
                    // AccountID had only 2 entries, row 2 would hold just its TAN cell.
                    for (int j = i; j < AccountID.Count; j++)
                    {
                        Cell values1 = new Cell().
                       Add(new Paragraph(AccountID[j])).
                       SetMaxWidth(200).SetFontSize(12).
                       SetFontColor(ColorConstants.BLACK).
                       SetFont(fontnormal).SetTextAlignment(TextAlignment.LEFT);
                        table.AddCell(values1);
                        // Same one-pass pattern: k always equals i here, and so do b, C, d, e and
                        // f below.
                        for (int k = j; k < IntrestAmount.Count; k++)
                        {
                            Cell values2 = new Cell().
                           Add(new Paragraph(IntrestAmount[k])).SetFontSize(12).
                           SetFontColor(ColorConstants.BLACK).
                           SetFont(fontnormal).SetTextAlignment(TextAlignment.LEFT);
                            table.AddCell(values2);
                            // A list shorter than i + 1 stops the chain at this depth, so the row
                            // ends early and the remaining columns of that row stay empty.
                            for (int b = k; b < TDSAmount.Count; b++)
                            {
                                Cell values3 = new Cell().
                               Add(new Paragraph(TDSAmount[b])).SetFontSize(12).
                               SetFontColor(ColorConstants.BLACK).
                               SetFont(fontnormal).SetTextAlignment(TextAlignment.LEFT);
                                table.AddCell(values3);
                                for (int C = b; C < TaxRate.Count; C++)
                                {
                                    Cell values4 = new Cell().
                                   Add(new Paragraph(TaxRate[C])).SetFontSize(12).
                                   SetFontColor(ColorConstants.BLACK).
                                   SetFont(fontnormal).SetTextAlignment(TextAlignment.LEFT);
                                    table.AddCell(values4);
                                    for (int d = C; d < TranDate.Count; d++)
                                    {
                                        Cell values5 = new Cell().
                                       Add(new Paragraph(TranDate[d])).SetFontSize(12).
                                       SetFontColor(ColorConstants.BLACK).
                                       SetFont(fontnormal).SetTextAlignment(TextAlignment.LEFT);
                                        table.AddCell(values5);
                                        for (int e = d; e < Shortfall.Count; e++)
                                        {
                                            Cell values6 = new Cell().
                                           Add(new Paragraph(Shortfall[e])).SetFontSize(12).
                                           SetFontColor(ColorConstants.BLACK).
                                           SetFont(fontnormal).SetTextAlignment(TextAlignment.LEFT);
                                            table.AddCell(values6);
                                            for (int f = e; f < TDSRefund.Count; f++)
                                            {
                                                Cell values7 = new Cell().
                                               Add(new Paragraph(TDSRefund[f])).SetFontSize(12).
                                               SetFontColor(ColorConstants.BLACK).
                                               SetFont(fontnormal).SetTextAlignment(TextAlignment.LEFT);
                                                table.AddCell(values7);
                                                // This break and the six after it unwind each level
                                                // after a single cell, returning control to the
                                                // DeductorTAN loop for the next row.
                                                break;
                                            }
                                            break;
                                        }
                                        break;
                                    }
                                    break;
                                }
                                break;
                            }
                            break;
                        }
                        break;
                    }
                }
            }
            catch (Exception e1)
            {
                // The exception text is discarded; the PDF is still built from whatever cells were
                // added before the failure.
                e1.ToString();
            }

            // Opening the PdfDocument on the writer starts output to the file created above.
            var pdf = new PdfDocument(writer);
            // Landscape A4 is 842 by 595 points. immediateFlush false keeps laid-out pages in
            // memory, so the footer loop can still draw on every page after the table is added.
            Document document = new Document(pdf, PageSize.A4.Rotate(), false);


            // Footer
            document.Add(table);
            // The page count is read after the table is added, so a table that runs over several
            // pages gets the footer on each one.
            int n = pdf.GetNumberOfPages();
            for (int i = 1; i <= n; i++)
            {
                // The note is placed at x 300, with its top edge 30 points above the bottom of
                // page i, so it sits in the bottom margin below the table.
                document.ShowTextAligned(new Paragraph(String.Format("This is a system generated certificate signature not required."))
                    .SetFontSize(10).SetBold().SetPaddingTop(5).SetFontColor(ColorConstants.LIGHT_GRAY)
                    .SetHorizontalAlignment(HorizontalAlignment.CENTER),
                    300, 30, i, TextAlignment.LEFT, VerticalAlignment.TOP, 0);
            }

            // Closing lays out any pending content, writes every page and closes the writer and
            // its file stream. The file is incomplete until this call returns.
            document.Close();
            // Only the file name is returned, ready to pass to OpenPdf.
            return Pdfnamepath;
        }
        #endregion

        #region FDReport PDF
        /// <summary>
        /// FDReport PDF
        /// </summary>
        public string FDReportPDF(ElveTro.Models.RecordList FdDetailList, string CustomerAddress, string Branchname, string Brachcode, string custid, string dpositperiod, Stream imagestream)
        {
            // Naming and file handling match the TDS certificate, with a different prefix. This
            // call overwrites the shared Pdfnamepath and stream fields.
            var pdfName = "GARNENO_FD_Receipt" + DateTime.Now.ToString();
            pdfName = pdfName.Replace("/", " ");
            Pdfnamepath = pdfName + ".pdf";
            stream = new FileStream(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), (pdfName + ".pdf").ToString()), FileMode.Create);
            var writer = new PdfWriter(stream);

            // Times fonts here, against Helvetica in the certificate. Both are standard PDF fonts
            // that need no embedding.
            PdfFont fontbold = PdfFontFactory.CreateFont("Times-Bold");
            PdfFont fontnormal = PdfFontFactory.CreateFont("Times-Roman");
            // The whole image stream is read into memory. The image keeps its natural size here
            // and is sized and pinned to a position later, just before it is added.
            MemoryStream ms = new MemoryStream();
            imagestream.CopyTo(ms);
            var imageData = ImageDataFactory.Create(ms.ToArray());
            Image image = new Image(imageData);
            // Six columns: one header row and one value row for the single deposit record passed
            // in.
            Table table = new Table(6).UseAllAvailableWidth().SetMarginTop(20);
            Paragraph label = new Paragraph("FIXED DEPOSIT ADVICE").SetTextAlignment(TextAlignment.CENTER).SetBold().SetFontSize(15).
                 SetFont(fontbold);
            Paragraph label1 = new Paragraph("Non Transferable").SetTextAlignment(TextAlignment.CENTER).SetBold().SetFontSize(15).
                 SetFont(fontbold).SetMarginBottom(30);
            // The two-column detail block fills as a grid. Row 1 pairs customer name with branch
            // name. The address cell spans rows 2 to 4 of column 1 while branch code, customer ID
            // and account number stack in column 2. Row 5 pairs a blank filler with the scheme
            // code.
            Table table5 = new Table(2).UseAllAvailableWidth().SetMarginBottom(20);
            Cell Blank1 = new Cell().
                           Add(new Paragraph("Customer Name: " + PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse.CustomerName))
                           .SetFont(fontnormal).
                           SetFontSize(12).
                           SetBorder(Border.NO_BORDER).
                           SetFontColor(ColorConstants.BLACK).SetHorizontalAlignment(HorizontalAlignment.LEFT).
                           SetVerticalAlignment(VerticalAlignment.MIDDLE);
            table5.AddCell(Blank1);
            Cell Blank2 = new Cell().SetHorizontalAlignment(HorizontalAlignment.LEFT).
                            Add(new Paragraph("Branch Name: " + Branchname))
                           .SetFont(fontnormal).
                           SetFontSize(12).
                           SetBorder(Border.NO_BORDER).
                           SetFontColor(ColorConstants.BLACK).
                           SetVerticalAlignment(VerticalAlignment.MIDDLE);
            table5.AddCell(Blank2);

            // Row span 3 is what pushes the next three cells into column 2. Changing it moves
            // branch code, customer ID and account number to other positions.
            Cell Blank3 = new Cell(3,1).
                           Add(new Paragraph("Customer Address: " + CustomerAddress))
                           .SetBorder(Border.NO_BORDER).SetFontSize(12).
                           SetMaxWidth(150).
                           SetFont(fontnormal).
                           SetFontColor(ColorConstants.BLACK).SetHorizontalAlignment(HorizontalAlignment.LEFT).
                           SetVerticalAlignment(VerticalAlignment.MIDDLE);
            table5.AddCell(Blank3);
            Cell Blank5 = new Cell().
                           Add(new Paragraph("Branch Code: " +Brachcode)).SetHorizontalAlignment(HorizontalAlignment.LEFT).
                           SetFontSize(12).
                           SetBorder(Border.NO_BORDER).SetFont(fontnormal).
                           SetFontColor(ColorConstants.BLACK).
                           SetVerticalAlignment(VerticalAlignment.MIDDLE).SetHorizontalAlignment(HorizontalAlignment.CENTER);
            table5.AddCell(Blank5);
            Cell Blank6 = new Cell().SetHorizontalAlignment(HorizontalAlignment.LEFT).
                           Add(new Paragraph("Customer ID: " + PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse.CustomerNumber))
                           .SetTextAlignment(TextAlignment.LEFT).SetFontSize(12).
                           SetBorder(Border.NO_BORDER).SetFont(fontnormal).
                           SetFontColor(ColorConstants.BLACK).
                           SetVerticalAlignment(VerticalAlignment.MIDDLE);           
            table5.AddCell(Blank6);
            // A null model field prints as a single space, so the label still appears with no
            // value after it.
            Cell Blank4 = new Cell().SetHorizontalAlignment(HorizontalAlignment.LEFT).
                           Add(new Paragraph("Account No.: " + (FdDetailList.AccNo == null ? " " : FdDetailList.AccNo))).SetHorizontalAlignment(HorizontalAlignment.LEFT).SetTextAlignment(TextAlignment.LEFT).
                           SetFontSize(12).
                           SetBorder(Border.NO_BORDER).SetFont(fontnormal).
                           SetFontColor(ColorConstants.BLACK).
                           SetVerticalAlignment(VerticalAlignment.MIDDLE);
            table5.AddCell(Blank4);
            
            // This filler takes column 1 of row 5 so that the scheme code lands in column 2 under
            // the account number.
            Cell Blank7 = new Cell().
                           Add(new Paragraph("                      ")).SetHorizontalAlignment(HorizontalAlignment.LEFT).SetTextAlignment(TextAlignment.LEFT).
                           SetFontSize(12).
                           SetBorder(Border.NO_BORDER).SetFont(fontnormal).
                           SetFontColor(ColorConstants.BLACK).
                           SetVerticalAlignment(VerticalAlignment.MIDDLE);
            table5.AddCell(Blank7);
            Cell Blank8 = new Cell().
                           Add(new Paragraph("Scheme Code: " + (FdDetailList.AccountProduct == null ? " " : FdDetailList.AccountProduct))).SetTextAlignment(TextAlignment.LEFT).
                           SetFontSize(12).
                           SetBorder(Border.NO_BORDER).SetFont(fontnormal).
                           SetFontColor(ColorConstants.BLACK).
                           SetVerticalAlignment(VerticalAlignment.MIDDLE);
            table5.AddCell(Blank8);
            

            // Header cells share a light green fill and drop inner borders, so the strip reads as
            // one framed box. Left borders are off except on the first cell, right borders are off
            // except on the last, and bottom borders are off on all six.
            Cell OutwardRemittance = new Cell().
               Add(new Paragraph("Effective Date")).SetMaxWidth(200).SetFontSize(12).
               SetBorderRight(Border.NO_BORDER).SetBorderBottom(Border.NO_BORDER).
               SetFont(fontbold).
               SetFontColor(ColorConstants.BLACK).
               SetBackgroundColor(new DeviceRgb(144, 238, 144)).SetTextAlignment(TextAlignment.CENTER);
            table.AddCell(OutwardRemittance);

            Cell invesment = new Cell().
              Add(new Paragraph("Deposit Amount in Rs.")).
              SetMaxWidth(200).SetBorderLeft(Border.NO_BORDER).
              SetFontSize(12).
              SetBorderRight(Border.NO_BORDER).
              SetBorderBottom(Border.NO_BORDER).
              SetBackgroundColor(new DeviceRgb(144, 238, 144)).
              SetFont(fontbold).
              SetFontColor(ColorConstants.BLACK).SetTextAlignment(TextAlignment.CENTER);
            table.AddCell(invesment);
            

            Cell banknamecell = new Cell().
              Add(new Paragraph("Interest Rate")).
              SetMaxWidth(200).SetBorderLeft(Border.NO_BORDER).
              SetFontSize(12).
              SetBorderRight(Border.NO_BORDER).
              SetBorderBottom(Border.NO_BORDER).
              SetBackgroundColor(new DeviceRgb(144, 238, 144)).
              SetFont(fontbold).
              SetFontColor(ColorConstants.BLACK).SetTextAlignment(TextAlignment.CENTER);
            table.AddCell(banknamecell);

            Cell accountcell = new Cell().SetMaxWidth(200).
              Add(new Paragraph("Deposit Period")).SetBorderRight(Border.NO_BORDER).
              SetBorderBottom(Border.NO_BORDER).SetFontSize(12)
              .SetBackgroundColor(new DeviceRgb(144, 238, 144)).
              SetFont(fontbold).SetBorderLeft(Border.NO_BORDER)
              .SetFontColor(ColorConstants.BLACK).
              SetTextAlignment(TextAlignment.CENTER);
            table.AddCell(accountcell);
            Cell accnamecell = new Cell().
              Add(new Paragraph("Maturity Amount in Rs.")).
              SetBorderLeft(Border.NO_BORDER).SetFontSize(12).
              SetBorderRight(Border.NO_BORDER).SetBorderBottom(Border.NO_BORDER).
              SetBackgroundColor(new DeviceRgb(144, 238, 144)).
              SetFont(fontbold).
              SetMaxWidth(200).
              SetFontColor(ColorConstants.BLACK).SetTextAlignment(TextAlignment.CENTER);
            table.AddCell(accnamecell);

            Cell ifsccell = new Cell().SetBorderLeft(Border.NO_BORDER).SetBorderBottom(Border.NO_BORDER).
              Add(new Paragraph("Maturity Date")).SetMaxWidth(200).SetFontSize(12).
              SetBackgroundColor(new DeviceRgb(144, 238, 144)).
              SetFont(fontbold).
              SetFontColor(ColorConstants.BLACK).SetTextAlignment(TextAlignment.CENTER);
            table.AddCell(ifsccell);
            // Value cells follow the header order: open date, deposit amount, rate, period,
            // maturity amount, maturity date. Their top borders are removed, so no line separates
            // a header from its value.
            Cell accountvalue = new Cell().SetMaxWidth(200).
              Add(new Paragraph((FdDetailList.OpenDate == null ? " " : FdDetailList.OpenDate))).
              SetFontSize(12).SetBorderRight(Border.NO_BORDER).
              SetBorderTop(Border.NO_BORDER).
              SetFont(fontbold).SetFontColor(ColorConstants.BLACK)
              .SetTextAlignment(TextAlignment.CENTER);
            table.AddCell(accountvalue);
            
            Cell banknamevalue = new Cell().
              Add(new Paragraph((FdDetailList.DepositAmount == null ? " " : FdDetailList.DepositAmount))).SetMaxWidth(200).
              SetBorderLeft(Border.NO_BORDER).SetBorderRight(Border.NO_BORDER).SetBorderTop(Border.NO_BORDER).SetFontSize(12).
              SetFont(fontbold).SetFontColor(ColorConstants.BLACK).SetTextAlignment(TextAlignment.CENTER);
            table.AddCell(banknamevalue);
            
            Cell accountdetalview = new Cell().
              Add(new Paragraph(System.Convert.ToString(FdDetailList.RateOfInterest))).
              SetFontSize(12).SetMaxWidth(200).SetBorderLeft(Border.NO_BORDER).SetBorderRight(Border.NO_BORDER).
              SetBorderTop(Border.NO_BORDER).
              SetFont(fontbold).
              SetFontColor(ColorConstants.BLACK).SetTextAlignment(TextAlignment.CENTER);
            table.AddCell(accountdetalview);
            // The deposit period comes from the caller's dpositperiod argument, not from the
            // record.
            Cell Mobilecell = new Cell().
                Add(new Paragraph(dpositperiod)).SetFontSize(12).
                SetBorderLeft(Border.NO_BORDER).SetFont(fontbold).
                SetMaxWidth(200).
                SetBorderRight(Border.NO_BORDER).SetBorderTop(Border.NO_BORDER).SetFontColor(ColorConstants.BLACK).
              SetTextAlignment(TextAlignment.CENTER);
            table.AddCell(Mobilecell);
            Cell ifsccellview = new Cell().
              Add(new Paragraph((FdDetailList.MaturityValueAmount == null ? " " : FdDetailList.MaturityValueAmount))).
              SetFontSize(12).SetBorderLeft(Border.NO_BORDER).SetMaxWidth(200).SetBorderRight(Border.NO_BORDER).SetBorderTop(Border.NO_BORDER).
              SetFont(fontbold).SetFontColor(ColorConstants.BLACK).SetTextAlignment(TextAlignment.CENTER);
            table.AddCell(ifsccellview);
            
            Cell valuation = new Cell().
                Add(new Paragraph((FdDetailList.MaturityDate == null ? " " : FdDetailList.MaturityDate))).SetMaxWidth(200).SetFontSize(12).
                SetBorderLeft(Border.NO_BORDER).SetBorderTop(Border.NO_BORDER).SetFont(fontbold).
                SetFontColor(ColorConstants.BLACK).SetTextAlignment(TextAlignment.CENTER);
            table.AddCell(valuation);

            // The amount text is parsed with the current culture and cast to long, which drops any
            // fraction: "10500.75" becomes 10500 before ConvertToWords. A null amount converts to
            // 0, while non-numeric text throws FormatException, which this method does not catch.
            string DepositAmount = PrineRo.FHttpClient.AppState.AppState.ConvertToWords((long)Convert.ToDecimal(FdDetailList.DepositAmount)) + " Rupees Only";
            Paragraph DepositAmt = new Paragraph("Deposit Amount (in words):   " + DepositAmount).SetFontSize(12).SetMarginTop(10).
                SetFont(fontbold).
                SetFontColor(ColorConstants.BLACK).SetTextAlignment(TextAlignment.LEFT);
            // Same parsing and truncation for the maturity value, with the same outcomes for null
            // and non-numeric text.
            string MaturityAmount = PrineRo.FHttpClient.AppState.AppState.ConvertToWords((long)Convert.ToDecimal(FdDetailList.MaturityValueAmount)) + " Rupees Only";
            Paragraph MaturityAmt = new Paragraph("Maturity Amount (in words):   " + MaturityAmount).SetFontSize(12).
               SetFont(fontbold).
               SetFontColor(ColorConstants.BLACK).SetTextAlignment(TextAlignment.LEFT);
            Paragraph Blankline = new Paragraph("                                                                                                                                                                                                                                                                           ");
            Paragraph label2 = new Paragraph("TERMS AND CONDITIONS").SetTextAlignment(TextAlignment.CENTER).SetBold().SetFontSize(15).
                 SetFont(fontbold);
            // The terms text goes on page 2 after the page break. Each item starts on a new line
            // with a bullet and is set in 8-point type.
            Paragraph label3 = new Paragraph("\n" + "• " + "This Fixed Deposit advice shall become invalid upon the closure/premature withdrawal/renewal of the Fixed deposit.\n" +
                " • " + " TDS may be applicable as per Income Tax rules. FD Maturity amount mentioned in advice will be paid after deducting applicable TDS.\n" +
                " • " + "If PAN is not submitted, then TDS will be applicable at penal rate for resident customers.\n" +
                " • " + " A fresh Form 15G/H with valid PAN matching with bank records needs to be submitted at the start of every new Financial Year. Form 15G/H needs to be submitted for every Fixed Deposits booked with bank for Tax exemption.\n" +
                " • " + "In case of premature withdrawal, the maturity amount will be principal and interest as per the interest slab applicable for the deposit tenure held with the Bank. Also penalty will be applicable for premature closure of deposits whose value is Rs.5.00 lakhs and above.\n" +
                " • " + "Repayment/renewal instructions of fixed deposit shall be affected as per the maturity instructions recorded with the Bank at the time of booking. \n" +
                " • " + "In case of Auto Renewal, the fixed deposit will be renewed for one more time for the same duration for which it was originally kept, at the rate of interest prevailing on the date of renewal for that duration\n" +
                " • " + "In case of premature closure of Fixed Deposit Monthly Interest scheme, the interest paid amount will be recovered from the principal amount as per the rate of interest applicable at the time of deposit closure.\n" +
                " • " + " Any change of maturity instructions needs to be intimated to the Bank minimum of 7 days prior to the maturity of the deposit.\n" +
                " • " + "Fixed deposit with additional rate of interest for senior citizens will be issued if the age of customer is 60 years and above, on the date of creating the fixed deposit as per date of birth recorded with the bank. The minimum days and minimum amount applicable.\n" +
                " • " + "If amount of tax to be deducted u/s 194A is less than amount of interest available for deduction, then Bank is entitled to withhold the same, either from another account of the customer with the Bank and/or from the principal amount of FD itself and for that purpose Bank is also entitled to prematurely break the same, without any liability for the loss arising out of such premature encashment.\n" +
                " • " + "The deduction from income under section 80C of the Income Tax Act ,1961 in case of joint deposit will be available only to the first holder.\n" +
                " • " + "For Non-Callable Deposit and Tax saver deposits auto renewal option and premature withdrawal option is not available.\n" +
                " • " + "This fixed deposit is governed by the terms and conditions of the Bank. Please visit your nearest branch or our website www.depositadvice.example for detailed terms and conditions. The above terms and conditions are subject to change without notice.\n" +
                " • " + "Depositor is fully insured under deposit insurance scheme by DICGC, for deposit amount maximum up to Rs. 500,000/-.\n" +
                " •" + "This advice is for information purpose only and is not equivalent to the deposit receipt issued at Bank branches i.e., this document cannot be pledged/assigned for any loan/facility").
                SetFont(fontnormal).SetFontSize(8);
            // The contact and office paragraphs follow the terms on page 2, in the order of the
            // Add calls further down.
            Paragraph stampcondition = new Paragraph("This is a computer-generated advice and does not require stamp/signature. For any clarifications/queries on product features,please contact the nearest branch\r\nor call on 1800-000-0000").SetFontSize(9).SetFont(fontbold).
                   SetMargin(10).SetTextAlignment(TextAlignment.LEFT);
            Paragraph mail = new Paragraph("Write to us at complaints@depositadvice.example").
                       SetTextAlignment(TextAlignment.CENTER).SetFontSize(12).SetFont(fontbold);
            Paragraph regd = new Paragraph("Registered Office: Example Regional Cooperative\r\nD. No 1-23-456, 2nd Floor Sample Plaza, \r\n12/3 Market Road Sampletown - 000000, India.").
                       SetTextAlignment(TextAlignment.CENTER).SetFontSize(12).SetFont(fontbold);
            Paragraph web = new Paragraph("Website: www.depositadvice.example").
                       SetTextAlignment(TextAlignment.CENTER).SetFontSize(12).SetFont(fontbold);

            // The PDF is opened only now; everything above built layout objects in memory.
            var pdf = new PdfDocument(writer);

            // Landscape A4 with immediateFlush false, so page 1 stays writable for the frame drawn
            // after all content is added.
            Document document = new Document(pdf, PageSize.A4.Rotate(), false).SetBorder(new SolidBorder(ColorConstants.BLACK, 1));
            // The order of the Add calls sets the top-to-bottom flow on page 1: the two titles,
            // the detail block, then the deposit strip.
            document.Add(label);
            document.Add(label1);
            document.Add(table5);
            document.Add(table);
            // The logo is pinned to page 1 with its bottom-left corner at 30, 500 points. On a
            // 595-point tall page that is near the top-left corner, limited to 70 points high and
            // 200 wide. A fixed-position element takes no space in the flow, so it does not push
            // the text down.
            image.SetFixedPosition(1, 30, 500).SetMaxHeight(70).SetMaxWidth(200);
            document.Add(image);
            // The amounts in words follow the deposit strip on page 1.
            document.Add(DepositAmt);            
            document.Add(MaturityAmt);
            
            // This note is drawn on page 1 only, at x 300 with its bottom edge 30 points above the
            // page bottom. Unlike the certificate footer, it is not repeated on later pages.
            document.ShowTextAligned(new Paragraph(String.Format("\tThis is a computer-generated advice and does not require stamp/signature."))
           .SetFontSize(10).SetBold().SetPaddingTop(5).SetFontColor(ColorConstants.LIGHT_GRAY)
           .SetHorizontalAlignment(HorizontalAlignment.CENTER),
                   300, 30, 1, TextAlignment.LEFT, VerticalAlignment.BOTTOM, 0);
          
            // The area break starts a new page, so the terms and contact details begin on page 2.
            document.Add(new AreaBreak(AreaBreakType.NEXT_PAGE));
            document.Add(label2);
            document.Add(label3);
            document.Add(stampcondition);
            document.Add(mail);
            document.Add(regd);
            document.Add(web);
            int n = pdf.GetNumberOfPages();
            // The double frame goes on page 1 only. Its size is the rotated page size, 842 by 595
            // points.
            PdfPage firstPage = pdf.GetPage(1);
            Rectangle pageSize = firstPage.GetPageSize();
            // A canvas opened on the page appends its drawing after the laid-out content, so the
            // frame is painted over anything that reaches the edges.
            PdfCanvas canvas = new PdfCanvas(firstPage);
            // A 10-point line is centred on its path. The green rectangle inset 10 therefore
            // covers 5 to 15 points from each edge; on 842 by 595 it starts at 10, 10 with size
            // 822 by 575.
            canvas.SetLineWidth(10);
            canvas.SetStrokeColor(new DeviceRgb(0, 126, 55));
            canvas.Rectangle(pageSize.GetLeft() + 10, pageSize.GetBottom() + 10, pageSize.GetWidth() - 20, pageSize.GetHeight() - 20);
            canvas.Stroke();
            // The orange rectangle is inset 20, giving 802 by 555. Its band covers 15 to 25 points
            // from each edge, so it meets the green band with no gap.
            canvas.SetLineWidth(10);
            canvas.SetStrokeColor(new DeviceRgb(226, 109, 0));
            canvas.Rectangle(pageSize.GetLeft() + 20, pageSize.GetBottom() + 20, pageSize.GetWidth() - 40, pageSize.GetHeight() - 40);
            canvas.Stroke();
            // Closing writes both pages, frame included, and closes the file, so the frame has to
            // be drawn before this call.
            document.Close();

            // As with the certificate, only the file name is returned, ready to pass to OpenPdf.
            return Pdfnamepath;

        }
        #endregion

    }
}
