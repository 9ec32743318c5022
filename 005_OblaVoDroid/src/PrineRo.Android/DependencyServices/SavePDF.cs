/*
 * Builds password-protected account statement PDFs with iText and opens them in an external viewer
 * on Android. PdfEpassBook and PdfAccountAggregater follow the same path. Each writes an
 * unencrypted statement into the app's Personal folder: a logo on every page, a header table, a
 * transaction table with a totals row, and a legend or notes. Each then closes that file, reads it
 * back, writes an AES-128 encrypted copy under a second name and returns that name. OpenPdf
 * resolves such a name against the same folder and hands it to a viewer through a FileProvider
 * content URI. The two builders share the instance fields stream, filePath and Pdfnamepath, so one
 * instance should build one statement at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using iText.IO.Font;
using iText.IO.Font.Constants;
using iText.Kernel.Colors;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;
using PrineRo.FHttpClient.AppState;
using PrineRo.Interfaces;
using PrineRo.Views;
using OblaVo.Droid.DependencyServices;
using iText.IO.Image;
using Java.IO;
using AndroidX.Core.Content;
using MobileWebRedirection.Globals;

[assembly: Xamarin.Forms.Dependency(typeof(OblaVo.Droid.DependencyServices.SavePDF))]
namespace OblaVo.Droid.DependencyServices
{
    /// <summary>
    /// The assembly attribute above registers this type with the Xamarin.Forms DependencyService as
    /// the PDFGeneration implementation. It derives from Activity, but the statement and viewer
    /// methods take their Android context from Xamarin.Forms.Forms.Context rather than from this
    /// instance.
    /// </summary>
    public class SavePDF : Activity, PDFGeneration
    {
        string sdCardPathforPDF;
        /// <summary>
        /// Full path of the file most recently opened through stream. After the first pass it names
        /// the unencrypted statement, which the encryption pass reads back. It is then overwritten
        /// with the encrypted copy's path.
        /// </summary>
        string filePath;
        /// <summary>
        /// Output stream of whichever pass is running. Each builder opens it twice with
        /// FileMode.Create, so an existing file of the same name is truncated. Closing the iText
        /// document or writer built on it also closes it.
        /// </summary>
        FileStream stream;
        Java.IO.FileOutputStream outfile;
        /// <summary>
        /// Runs only when Android starts this class as an activity. An instance created by
        /// DependencyService does not pass through here, so mContext stays unset in that case.
        /// Nothing in the statement or viewer methods reads mContext.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            mContext = this;
        }
        void getContext()
        {
            mContext = this;
        }
        Context mContext;
        protected internal bool closed = false;
        /// <summary>
        /// The transaction loops set this to 1 after an odd-indexed row and 0 after an even-indexed
        /// row. After a build it therefore shows the parity of the last row written. When date is
        /// empty it keeps whatever value it had.
        /// </summary>
        public int flag;
        /// <summary>
        /// File name without a directory. The builders return it and OpenPdf expects it. Every
        /// build overwrites it twice: first with the plain file's name, then with the encrypted
        /// copy's name. It starts as an empty string and carries over between calls on the same
        /// instance.
        /// </summary>
        string Pdfnamepath = "";

        /// <summary>
        /// Builds the six-column statement. Row i of the transaction table reads date[i],
        /// chequelist[i], name[i], debitlist[i], creditlist[i] and closinglist[i]; value is not
        /// read here. data.FileName names the first file, data.PDFPSWD protects the second, and
        /// imageStream supplies the logo drawn on every page. It returns the encrypted file's name.
        /// If the encryption pass throws before renaming, it returns the plain file's name. If the
        /// first pass throws before a name is assigned, it returns whatever Pdfnamepath held before
        /// the call.
        /// </summary>
        public string PdfEpassBook(OblaVo.Models.PrintPDFInfo data, List<string> date, List<string> value, List<string> name, List<string> chequelist, List<string> debitlist,List<string> creditlist, List<string> closinglist, Stream imageStream)
        {
            // Parses fare as an invariant-culture decimal and formats it as hi-IN currency, which
            // groups digits the Indian way: "1234567.5" becomes ₹12,34,567.50. Text that does not
            // parse, such as "abc", falls back to the symbol plus the raw text, "₹abc". A null
            // fare throws inside the try and yields just "₹".
            string ToCurrency(string fare)
            {
                try
                {
                    decimal fares = decimal.Parse(fare, System.Globalization.CultureInfo.InvariantCulture);
                    var culture = new System.Globalization.CultureInfo("hi-IN");
                    return string.Format(culture, "{0:c}", fares);
                }
                catch (Exception)
                {
                    return "₹" + fare;
                }
            }
            try
            {
                // The base name is data.FileName followed by the current time in the device
                // culture's default format. '/' is replaced with a space so that a culture whose
                // short date uses slashes does not produce nested directories. Other characters
                // such as ':' and spaces stay in the name. A null data throws here, and the outer
                // catch returns the previous Pdfnamepath.
                string sPhyLocaltionPath = (data.FileName + DateTime.Now.ToString()).Replace("/", " ");
                Pdfnamepath = sPhyLocaltionPath + ".pdf";
                // On Xamarin.Android, SpecialFolder.Personal is the app's private files directory.
                // OpenPdf resolves names against the same folder, so the two must stay in step.
                var filepath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                // FileMode.Create truncates an existing file of the same name. With a
                // seconds-resolution time in the name, two builds with the same FileName within
                // one second write to the same file.
                stream = new FileStream(System.IO.Path.Combine(filepath, (sPhyLocaltionPath + ".pdf").ToString()), FileMode.Create);
                // The path is kept so the encryption pass can reopen this file by name after
                // document.Close has closed the stream.
                filePath = stream.Name;
                PdfWriter pdfwriter = new PdfWriter(stream);
                PdfFont bold = PdfFontFactory.CreateFont(StandardFonts.TIMES_BOLD);
                PdfFont normal = PdfFontFactory.CreateFont(StandardFonts.TIMES_ROMAN);

                // ImageDataFactory.Create needs the whole image as a byte array, so the stream is
                // copied from its current position to its end. A stream that was already read to
                // the end gives no bytes and no usable image, and the build then ends in the outer
                // catch. The resulting imageData is reused for every page's logo.
                MemoryStream memstream = new MemoryStream();
                imageStream.CopyTo(memstream);
                ImageData imageData = ImageDataFactory.Create(memstream.ToArray());
                iText.Layout.Element.Text Name = new Text("Name:");
                // Customer name and number come from the logged-in session in AppState, not from
                // data. If LoginResponse is null, this throws and the build ends in the outer
                // catch with no file content written.
                iText.Layout.Element.Text Name1 = new Text("Name:  " + AppState.Current.LoginResponse.CustomerName);
                iText.Layout.Element.Text Name2 = new Text("Customer ID:");
                iText.Layout.Element.Text Name3 = new Text("  "+AppState.Current.LoginResponse.CustomerNumber);
                
                // This paragraph holds the Customer ID line. Add returns the same paragraph, so
                // both SetFontSize calls size one paragraph. The cell that receives it later sets
                // a font size of its own.
                iText.Layout.Element.Paragraph table = new Paragraph();
                table.Add(Name2).SetFontSize(10);
                table.Add(Name3).SetFontSize(10);

                iText.Layout.Element.Paragraph t1 = new Paragraph();
                t1.Add(Name1).SetFontSize(10);

                // Title line, centred and bold at 15 points, laid out first at the top of page
                // one.
                Paragraph accountBalance = new Paragraph("ACCOUNT STATEMENT")
                    .SetTextAlignment(TextAlignment.CENTER).SetBold().SetFontSize(15).SetFont(bold);


                iText.Layout.Element.Paragraph Tablecell4ls = new Paragraph(AppState.Current.LoginResponse.CustomerAddress)
                    .SetPadding(0).SetMargin(0);
                Image image = new Image(imageData).ScaleAbsolute(300, 50).SetHorizontalAlignment(HorizontalAlignment.LEFT)
                    .SetMarginBottom(10);
                // Two-column grid filled left to right, two cells per row. Customer fields go on
                // the left and branch fields on the right, so every AddCell must keep its place in
                // this sequence; adding or removing a single cell moves every later cell into the
                // other column. Rows as built: headings; Customer ID | Branch Name; Name | Branch
                // Code; Customer Address | Branch Address; City | second address line; Pincode |
                // Branch City; State | Branch Pincode; blank | IFSC Code; blank | MICR Code.
                Table T12 = new Table(2).UseAllAvailableWidth()
                    .SetBorder(Border.NO_BORDER);

                Cell c12 = new Cell(1, 2).SetHorizontalAlignment(HorizontalAlignment.CENTER)
                                .SetBorder(new SolidBorder(iText.Kernel.Colors.ColorConstants.WHITE, 2));
                string s = " ";
                // SetMinWidth(300) on the left-hand cells keeps the customer column wide, so the
                // branch column takes the rest of the page width.
                c12 = new Cell().Add(new Paragraph("Account Details").SetBold()).SetFontSize(11).SetMinWidth(300).SetFont(bold)
                    .SetPadding(0).SetBorder(Border.NO_BORDER).SetTextAlignment(TextAlignment.LEFT);
                T12.AddCell(c12);
                c12 = new Cell().Add(new Paragraph("Branch Details").SetBold()).SetFontSize(11).SetFont(bold).SetPadding(0)
                    .SetBorder(Border.NO_BORDER).SetTextAlignment(TextAlignment.LEFT);
                T12.AddCell(c12);

                c12 = new Cell().Add(table)
                                .SetFontSize(9).SetFont(normal).SetMinWidth(300)
                                .SetPadding(0).SetBorder(Border.NO_BORDER)
                                .SetTextAlignment(TextAlignment.LEFT);
                T12.AddCell(c12);

                // Each optional field prints a single space when null, so the cell still fills its
                // slot and the pairing holds. An empty string is not null, so it prints the label
                // with nothing after it.
                c12 = new Cell().Add(new Paragraph(PrineRo.Views.Enquiries.details.BranchName == null ?" ": "Branch Name: " + PrineRo.Views.Enquiries.details.BranchName))
                                .SetFontSize(9).SetPadding(0).SetFont(normal).SetBorder(Border.NO_BORDER)
                                .SetTextAlignment(TextAlignment.LEFT);
                T12.AddCell(c12);
                c12 = new Cell().Add(t1)
                .SetFontSize(9).SetMinWidth(300)
                                .SetPadding(0).SetFont(normal).SetBorder(Border.NO_BORDER)
                                .SetTextAlignment(TextAlignment.LEFT);
                T12.AddCell(c12);
                c12 = new Cell().Add(new Paragraph(PrineRo.Views.Enquiries.details.BranchCode == null ? " " : "Branch Code: " + PrineRo.Views.Enquiries.details.BranchCode))
                               .SetFontSize(9).SetPadding(0).SetFont(normal).SetBorder(Border.NO_BORDER)
                               .SetTextAlignment(TextAlignment.LEFT);
                T12.AddCell(c12);

                // The customer address comes from data.Address, not from the session's
                // CustomerAddress, and it sits beside the first branch address line.
                c12 = new Cell().Add(new Paragraph(data.Address == null ?" ": "Customer Address: " + data.Address))
                                .SetFontSize(9).SetPadding(0).SetMinWidth(300).SetFont(normal)
                                .SetBorder(Border.NO_BORDER)
                                .SetTextAlignment(TextAlignment.LEFT);
                T12.AddCell(c12);

                // SetMaxHeight(100) caps this cell, so a very long branch address cannot stretch
                // its row without limit.
                c12 = new Cell().Add(new Paragraph(PrineRo.Views.Enquiries.details.BranchAddress1 == null ? " ": "Branch Address: " + PrineRo.Views.Enquiries.details.BranchAddress1))
                                .SetFontSize(9).SetPadding(0).SetFont(normal).SetMaxHeight(100).SetBorder(Border.NO_BORDER)
                                .SetTextAlignment(TextAlignment.LEFT);
                T12.AddCell(c12);
                c12 = new Cell().Add(new Paragraph(PrineRo.Views.Enquiries.details.City == null ? " " : "City: " + PrineRo.Views.Enquiries.details.City))
                               .SetFontSize(9).SetPadding(0).SetFont(normal).SetBorder(Border.NO_BORDER).SetMinWidth(300)
                               .SetTextAlignment(TextAlignment.LEFT);
                T12.AddCell(c12);

                // The second branch address line has no label and follows directly under the
                // first, beside the City cell.
                c12 = new Cell().Add(new Paragraph(PrineRo.Views.Enquiries.details.BranchAddress2 == null ?" ": PrineRo.Views.Enquiries.details.BranchAddress2))
                                .SetFontSize(9).SetPadding(0)
                                .SetFont(normal)
                                .SetBorder(Border.NO_BORDER).SetTextAlignment(TextAlignment.LEFT);
                T12.AddCell(c12);
                c12 = new Cell().Add(new Paragraph(PrineRo.Views.Enquiries.details.PinCode == null ? " " : "Pincode: " + PrineRo.Views.Enquiries.details.PinCode))
                                .SetFontSize(9).SetPadding(0).SetFont(normal).SetMinWidth(300)
                                .SetBorder(Border.NO_BORDER)
                                .SetTextAlignment(TextAlignment.LEFT);
                T12.AddCell(c12);
                c12 = new Cell().Add(new Paragraph(PrineRo.Views.Enquiries.details.BranchCity == null ? " " : "Branch City: " + PrineRo.Views.Enquiries.details.BranchCity))
                                .SetFontSize(9).SetPadding(0).SetFont(normal)
                                .SetBorder(Border.NO_BORDER)
                                .SetTextAlignment(TextAlignment.LEFT);
                T12.AddCell(c12);
                c12 = new Cell().Add(new Paragraph(PrineRo.Views.Enquiries.details.State == null ? " " : "State: " + PrineRo.Views.Enquiries.details.State))
                                .SetFontSize(9).SetPadding(0).SetFont(normal).SetBorder(Border.NO_BORDER).SetMinWidth(300)
                                .SetTextAlignment(TextAlignment.LEFT);
                T12.AddCell(c12);
                c12 = new Cell().Add(new Paragraph(PrineRo.Views.Enquiries.details.BranchPincode == null ? " " : "Branch Pincode: " + PrineRo.Views.Enquiries.details.BranchPincode))
                                .SetFontSize(9).SetPadding(0).SetFont(normal)
                                .SetBorder(Border.NO_BORDER)
                                .SetTextAlignment(TextAlignment.LEFT);
                T12.AddCell(c12);
                // Blank padding cell in the left column. Without it, IFSC Code would fall into the
                // left column and every cell after it would swap sides.
                c12 = new Cell().Add(new Paragraph("            "))
                                .SetFontSize(9).SetPadding(0).SetMinWidth(300)
                                .SetFont(normal)
                                .SetBorder(Border.NO_BORDER)
                                .SetTextAlignment(TextAlignment.LEFT);
                T12.AddCell(c12);
                c12 = new Cell().Add(new Paragraph(PrineRo.Views.Enquiries.details.IFSCCode == null ? " " : "IFSC Code: " + PrineRo.Views.Enquiries.details.IFSCCode))
                                .SetFontSize(9).SetPadding(0).SetFont(normal)
                                .SetBorder(Border.NO_BORDER)
                                .SetTextAlignment(TextAlignment.LEFT);
                T12.AddCell(c12);
                c12 = new Cell().Add(new Paragraph("            "))
                                .SetFontSize(9).SetPadding(0).SetMinWidth(300)
                                .SetFont(normal)
                                .SetBorder(Border.NO_BORDER)
                                .SetTextAlignment(TextAlignment.LEFT);
                T12.AddCell(c12);
                // MICR Code comes from data, while the other branch fields come from the static
                // Enquiries.details. Both sources must be filled before a build.
                c12 = new Cell().Add(new Paragraph(data.MICRCode == null ? " " : "MICR Code: " + data.MICRCode))
                                .SetFontSize(9).SetPadding(0).SetFont(normal)
                                .SetBorder(Border.NO_BORDER)
                                .SetTextAlignment(TextAlignment.LEFT);
                T12.AddCell(c12);

                // The account type comes from Enquiries.details, and the account number and period
                // come from static AppState fields. The screen that prepared the statement must
                // set them before this runs. A null value is concatenated as empty text.
                iText.Layout.Element.Paragraph pr1 = new Paragraph("\nStatement of Transactions in " + PrineRo.Views.Enquiries.details.AcountType + " Account Number: " + AppState.EPassAccNo + " for the period " + AppState.EPassFromDate + " to " + AppState.EPassToDate)
                              .SetTextAlignment(TextAlignment.LEFT).SetFont(normal).SetFontSize(11);
                // Six columns: a header row, one row per entry of date, then a totals row. The
                // totals row's first cell spans three columns, so the three totals line up under
                // Debit, Credit and Balance.
                Table T11 = new Table(6).UseAllAvailableWidth().SetMarginTop(10).SetFontSize(5)
                           .SetBorder(Border.NO_BORDER);
                Cell cell11 = new Cell(1, 6).SetHorizontalAlignment(HorizontalAlignment.CENTER)

                                        .SetBorder(Border.NO_BORDER);
                // Header cells use the blue DeviceRgb(20, 108, 180) with white text. The totals
                // row repeats these colours so the table is framed top and bottom.
                cell11 = new Cell().Add(new Paragraph("Tran. Date")).SetMaxWidth(200).SetFontSize(11).SetFont(normal)
                                   .SetBackgroundColor(new DeviceRgb(20, 108, 180)).SetFontColor(iText.Kernel.Colors.ColorConstants.WHITE)
                                   .SetBorder(Border.NO_BORDER)
                                    .SetTextAlignment(TextAlignment.CENTER);
                T11.AddCell(cell11);
                cell11 = new Cell().Add(new Paragraph("Inst. No")).SetMaxWidth(100).SetFontSize(11)
                                    .SetBorder(Border.NO_BORDER).SetFont(normal)
                                    .SetBackgroundColor(new DeviceRgb(20, 108, 180)).SetFontColor(iText.Kernel.Colors.ColorConstants.WHITE)
                                    .SetTextAlignment(TextAlignment.CENTER);
                T11.AddCell(cell11);
                cell11 = new Cell().Add(new Paragraph("Tran. Particulars")).SetMaxWidth(150).SetFontSize(11)
                                    .SetBorder(Border.NO_BORDER).SetFont(normal)
                                    .SetBackgroundColor(new DeviceRgb(20, 108, 180)).SetFontColor(iText.Kernel.Colors.ColorConstants.WHITE)
                                    .SetTextAlignment(TextAlignment.CENTER);
                T11.AddCell(cell11);
                cell11 = new Cell().Add(new Paragraph("Debit in Rs.")).SetBorder(Border.NO_BORDER).SetFontSize(11).SetMaxWidth(100).SetFont(normal)
                                    .SetBackgroundColor(new DeviceRgb(20, 108, 180)).SetFontColor(iText.Kernel.Colors.ColorConstants.WHITE)
                                    .SetTextAlignment(TextAlignment.RIGHT);
                T11.AddCell(cell11);
                cell11 = new Cell().Add(new Paragraph("Credit in Rs.")).SetBorder(Border.NO_BORDER).SetFontSize(11).SetMaxWidth(100).SetFont(normal)
                                .SetBackgroundColor(new DeviceRgb(20, 108, 180)).SetFontColor(iText.Kernel.Colors.ColorConstants.WHITE)
                                .SetTextAlignment(TextAlignment.RIGHT);
                T11.AddCell(cell11);
                cell11 = new Cell().Add(new Paragraph("Balance in Rs.")).SetMaxWidth(100).SetFontSize(11)
                                    .SetBorder(Border.NO_BORDER)
                                    .SetBackgroundColor(new DeviceRgb(20, 108, 180)).SetFont(normal).SetFontColor(iText.Kernel.Colors.ColorConstants.WHITE)
                                    .SetTextAlignment(TextAlignment.RIGHT);
                T11.AddCell(cell11);
                // A null list throws at its Count check. This catch swallows the exception, and
                // the table is still added with only the cells placed so far, which can leave out
                // the totals row.
                try
                {
                    int confromity = 0;
                    // One pass per transaction. Even indexes get a light grey (211, 211, 211)
                    // background and odd indexes none, so row 0 is shaded, row 1 is plain, row 2
                    // is shaded, and so on across all six columns.
                    for (int i = 0; i < date.Count; i++)
                    {
                        if (i % 2 != 0)
                        {
                            cell11 = new Cell().Add(new Paragraph(date[i])).SetMaxWidth(200).SetFontSize(9)
                                            .SetFont(normal).SetBorder(Border.NO_BORDER)
                                            .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                                            .SetTextAlignment(TextAlignment.CENTER);
                            T11.AddCell(cell11);


                        }
                        else
                        {
                            cell11 = new Cell().Add(new Paragraph(date[i])).SetMaxWidth(200).SetFontSize(9)
                                             .SetFont(normal).SetBorder(Border.NO_BORDER)
                                             .SetBackgroundColor(new DeviceRgb(211, 211, 211))
                                             .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                                             .SetTextAlignment(TextAlignment.CENTER);
                            T11.AddCell(cell11);
                        }

                        // Each nested loop starts at the current index and breaks on its first
                        // pass, so it works as a bounds check, not an iteration. For i = 2, each
                        // one places chequelist[2], name[2], debitlist[2], creditlist[2] and
                        // closinglist[2] exactly once. To keep every row at six cells, each list
                        // must hold at least as many entries as date. A shorter list skips its own
                        // column and every column nested inside it for that row.
                        for (int j = i; j < chequelist.Count; j++)
                        {
                            if (j % 2 != 0)
                            {
                                cell11 = new Cell().Add(new Paragraph(chequelist[j])).SetMaxWidth(100).SetFontSize(10)
                                                .SetBorder(Border.NO_BORDER)
                                                .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                                                .SetFont(normal).SetTextAlignment(TextAlignment.CENTER);
                                T11.AddCell(cell11);

                            }
                            else
                            {
                                cell11 = new Cell().Add(new Paragraph(chequelist[j])).SetMaxWidth(100).SetFontSize(10)
                                                .SetBorder(Border.NO_BORDER)
                                                .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                                                .SetBackgroundColor(new DeviceRgb(211, 211, 211)).SetFont(normal)
                                                .SetTextAlignment(TextAlignment.CENTER);
                                T11.AddCell(cell11);
                            }

                            // k starts at j, and j always equals i here, so the particulars cell
                            // comes from the same index as the date.
                            for (int k = j; k < name.Count; k++)
                            {
                                if (k % 2 != 0)
                                {
                                    cell11 = new Cell().SetMaxWidth(150).Add(new Paragraph(name[k])).SetFontSize(10)
                                                   .SetBorder(Border.NO_BORDER)
                                                   .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK).SetFont(normal)
                                                   .SetTextAlignment(TextAlignment.LEFT);
                                    T11.AddCell(cell11);
                                }
                                else
                                {
                                    cell11 = new Cell().Add(new Paragraph(name[k])).SetMaxWidth(150).SetFontSize(10)
                                                 .SetBorder(Border.NO_BORDER)
                                                 .SetBackgroundColor(new DeviceRgb(211, 211, 211))
                                                 .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK).SetFont(normal)
                                                 .SetTextAlignment(TextAlignment.LEFT);
                                    T11.AddCell(cell11);
                                }

                                // The debit, credit and balance loops start from j rather than
                                // from their enclosing loop's variable. Because every loop breaks
                                // after one pass, all of them still read index i.
                                for (int l = j; l < debitlist.Count; l++)
                                {
                                    if (l % 2 != 0)
                                    {
                                        cell11 = new Cell().Add(new Paragraph(debitlist[l])).SetFontSize(10)
                                                        .SetBorder(Border.NO_BORDER)
                                                        .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK).SetFont(normal).SetMaxWidth(100)
                                                        .SetTextAlignment(TextAlignment.RIGHT);
                                        T11.AddCell(cell11);
                                    }
                                    else
                                    {
                                        cell11 = new Cell().Add(new Paragraph(debitlist[l])).SetFontSize(10)
                                                 .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                                                 .SetBorder(Border.NO_BORDER).SetFont(normal).SetMaxWidth(100)
                                                 .SetBackgroundColor(new DeviceRgb(211, 211, 211))
                                                 .SetTextAlignment(TextAlignment.RIGHT);
                                        T11.AddCell(cell11);
                                    }



                                    // Credit amounts are right-aligned like debit and balance, so
                                    // the figures line up in their columns.
                                    for (int m = j; m < creditlist.Count; m++)
                                    {
                                        if (m % 2 != 0)
                                        {
                                            cell11 = new Cell().Add(new Paragraph(creditlist[m])).SetFontSize(10)
                                                            .SetBorder(Border.NO_BORDER)
                                                            .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK).SetFont(normal).SetMaxWidth(100)
                                                            .SetTextAlignment(TextAlignment.RIGHT);
                                            T11.AddCell(cell11);
                                        }
                                        else
                                        {
                                            cell11 = new Cell().Add(new Paragraph(creditlist[m])).SetFontSize(10)
                                                            .SetBorder(Border.NO_BORDER)
                                                            .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                                                            .SetBackgroundColor(new DeviceRgb(211, 211, 211)).SetFont(normal).SetMaxWidth(100)
                                                            .SetTextAlignment(TextAlignment.RIGHT);
                                            T11.AddCell(cell11);
                                        }

                                        //for bal in rs
                                        for (int n = j; n < closinglist.Count; n++)
                                        {
                                            // The balance cell closes the row. Only this column
                                            // records the row's parity in flag.
                                            if (n % 2 != 0)
                                            {
                                                flag = 1;

                                                // Plain balance cells are fixed at 100 points by
                                                // equal min and max widths. Shaded ones allow up to
                                                // 200, so shaded rows can let this column grow.
                                                cell11 = new Cell().Add(new Paragraph(closinglist[n])).SetFontSize(10)
                                                    .SetBorder(Border.NO_BORDER)
                                                    .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                                                    .SetMinWidth(100).SetFont(normal)
                                                    .SetMaxWidth(100).SetTextAlignment(TextAlignment.RIGHT);
                                                T11.AddCell(cell11);
                                            }
                                            else
                                            {
                                                flag = 0;
                                                cell11 = new Cell().Add(new Paragraph(closinglist[n])).SetFontSize(10)
                                                                .SetBorder(Border.NO_BORDER)

                                                                .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                                                                .SetBackgroundColor(new DeviceRgb(211, 211, 211)).SetFont(normal)
                                                                .SetMaxWidth(200).SetMinWidth(100)
                                                                .SetTextAlignment(TextAlignment.RIGHT);
                                                T11.AddCell(cell11);
                                            }
                                            // This break and the ones that follow end each nested
                                            // loop after its single pass. Together with the break
                                            // at the end of the j loop, they make each outer
                                            // iteration write exactly one row.
                                            break;
                                        }
                                        break;
                                    }
                                    break;
                                }
                                break;

                            }
                            confromity = i;
                            break;
                        }
                    }

                    // The span of three covers Tran. Date, Inst. No and Tran. Particulars. Debit
                    // and credit totals go through ToCurrency, while details.Total is printed
                    // exactly as stored.
                    cell11 = new Cell(1, 3).Add(new Paragraph("Total")).SetFontSize(12).SetFont(normal).SetBorder(Border.NO_BORDER).SetBackgroundColor(new DeviceRgb(20, 108, 180)).SetFontColor(iText.Kernel.Colors.ColorConstants.WHITE)
                                .SetPaddingRight(20)
                                .SetTextAlignment(TextAlignment.RIGHT);
                    T11.AddCell(cell11);
                    cell11 = new Cell().Add(new Paragraph(ToCurrency(PrineRo.Views.Enquiries.details.DebitTotal.ToString()))).SetFontSize(10)
                                .SetFont(normal).SetBorder(Border.NO_BORDER).SetBackgroundColor(new DeviceRgb(20, 108, 180)).SetFontColor(iText.Kernel.Colors.ColorConstants.WHITE)
                                .SetTextAlignment(TextAlignment.RIGHT);
                    T11.AddCell(cell11);

                    cell11 = new Cell().Add(new Paragraph(ToCurrency(PrineRo.Views.Enquiries.details.CreditTotal.ToString()))).SetFontSize(10)
                                .SetFont(normal).SetBorder(Border.NO_BORDER).SetBackgroundColor(new DeviceRgb(20, 108, 180)).SetFontColor(iText.Kernel.Colors.ColorConstants.WHITE)
                                .SetTextAlignment(TextAlignment.RIGHT);
                    T11.AddCell(cell11);

                    cell11 = new Cell().Add(new Paragraph(PrineRo.Views.Enquiries.details.Total)).SetFontSize(10).SetFont(normal).SetBorder(Border.NO_BORDER)
                                .SetBackgroundColor(new DeviceRgb(20, 108, 180)).SetFontColor(iText.Kernel.Colors.ColorConstants.WHITE)
                                .SetTextAlignment(TextAlignment.RIGHT);
                    T11.AddCell(cell11);
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }

                //for note please regerds info:
                Table T13 = new Table(2).UseAllAvailableWidth().SetMarginTop(10);
                Cell c13 = new Cell(1, 2).SetHorizontalAlignment(HorizontalAlignment.CENTER);
                // The heading spans both columns of the legend. The codes below it then fill left
                // and right in pairs, and per-side borders draw the outer frame and the divider
                // between columns.
                Cell c131 = new Cell(1, 2).Add(new Paragraph("Legend for transactions in your account statement")).SetTextAlignment(TextAlignment.CENTER)
                        .SetFontSize(11).SetFont(bold)
                        .SetBorder(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK);
                T13.AddCell(c131);
                c13 = new Cell().Add(new Paragraph("IMPS - IMPS Transaction")).SetFont(normal)
                        .SetBorderLeft(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetBorderRight(Border.NO_BORDER)
                        .SetBorderBottom(Border.NO_BORDER).SetFontSize(9)

                    .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                        .SetTextAlignment(TextAlignment.LEFT);
                T13.AddCell(c13);
                c13 = new Cell().Add(new Paragraph("BR/IMPS - Branch Channel IMPS Transaction")).SetTextAlignment(TextAlignment.LEFT)
                        .SetFontSize(9).SetFont(normal)
                        .SetBorderLeft(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetBorderBottom(Border.NO_BORDER)
                        .SetBorderRight(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                        .SetBackgroundColor(ColorConstants.WHITE)
                        .SetVerticalAlignment(VerticalAlignment.MIDDLE);
                T13.AddCell(c13);

                c13 = new Cell().Add(new Paragraph("UPI - UPI Transaction")).SetTextAlignment(TextAlignment.LEFT)
                        .SetFontSize(9).SetBorderTop(Border.NO_BORDER).SetBorderBottom(Border.NO_BORDER).SetFont(normal)
                        .SetBorderLeft(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetBorder(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK).SetBackgroundColor(ColorConstants.WHITE)
                        .SetVerticalAlignment(VerticalAlignment.MIDDLE);
                T13.AddCell(c13);
                c13 = new Cell().Add(new Paragraph("ATMWDL - ATM Withdrawal")).SetTextAlignment(TextAlignment.LEFT)
                        .SetFontSize(9).SetFont(normal).SetBorderTop(Border.NO_BORDER).SetBorderBottom(Border.NO_BORDER)
                        .SetBorderLeft(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetBorderRight(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK).SetBackgroundColor(ColorConstants.WHITE)
                        .SetVerticalAlignment(VerticalAlignment.MIDDLE);
                T13.AddCell(c13);
                c13 = new Cell().Add(new Paragraph("POS - Point of Sale/ E-commerce")).SetTextAlignment(TextAlignment.LEFT)
                        .SetFontSize(9).SetFont(normal)
                        .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                        .SetBorderLeft(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetBorderTop(Border.NO_BORDER).SetBorderBottom(Border.NO_BORDER)
                        .SetBackgroundColor(ColorConstants.WHITE)
                        .SetVerticalAlignment(VerticalAlignment.MIDDLE);
                T13.AddCell(c13);
                c13 = new Cell().Add(new Paragraph("AEPS - Aadhaar-enabled Payment")).SetTextAlignment(TextAlignment.LEFT)
                        .SetFontSize(9).SetFont(normal).SetBorderTop(Border.NO_BORDER).SetBorderBottom(Border.NO_BORDER)
                        .SetBorderLeft(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetBorderRight(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))

                        .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                        .SetBackgroundColor(ColorConstants.WHITE)
                        .SetVerticalAlignment(VerticalAlignment.MIDDLE);
                T13.AddCell(c13);

                c13 = new Cell().Add(new Paragraph("APGBTRF - Mobile Banking Within-Bank Transfer")).SetTextAlignment(TextAlignment.LEFT)
                        .SetFontSize(9).SetFont(normal).SetBorderTop(Border.NO_BORDER).SetBorderBottom(Border.NO_BORDER).SetFont(normal)
                        .SetBorderLeft(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK).SetBackgroundColor(ColorConstants.WHITE)
                        .SetVerticalAlignment(VerticalAlignment.MIDDLE);

                T13.AddCell(c13);

                c13 = new Cell().Add(new Paragraph("NEFT - National electronic Fund Transfer")).SetTextAlignment(TextAlignment.LEFT)
                        .SetFontSize(9).SetFont(normal).SetBorderTop(Border.NO_BORDER).SetBorderBottom(Border.NO_BORDER).SetFont(normal)
                        .SetBorderLeft(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetBorderRight(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK).SetBackgroundColor(ColorConstants.WHITE)
                        .SetVerticalAlignment(VerticalAlignment.MIDDLE);
                T13.AddCell(c13);
                c13 = new Cell().Add(new Paragraph("RTGS - Real Time Gross Settlement")).SetTextAlignment(TextAlignment.LEFT)
                        .SetFontSize(9).SetFont(normal).SetBorderLeft(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1)).SetBorderTop(Border.NO_BORDER).SetBorderRight(Border.NO_BORDER)
                        .SetBorderBottom(Border.NO_BORDER)
                        .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                        .SetBackgroundColor(ColorConstants.WHITE)
                        .SetVerticalAlignment(VerticalAlignment.MIDDLE);
                T13.AddCell(c13);

                c13 = new Cell().Add(new Paragraph("MOB -  Mobile Banking Transactions")).SetTextAlignment(TextAlignment.LEFT)
                        .SetFontSize(9).SetFont(normal).SetBorderTop(Border.NO_BORDER).SetBorderBottom(Border.NO_BORDER).SetFont(normal).SetBorderLeft(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                        .SetBorderRight(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetBackgroundColor(ColorConstants.WHITE)
                        .SetVerticalAlignment(VerticalAlignment.MIDDLE);
                T13.AddCell(c13);


                // The last pair draws a bottom border, which closes the legend's frame under its
                // final row.
                c13 = new Cell().Add(new Paragraph("INB -  Internet Banking Transactions")).SetTextAlignment(TextAlignment.LEFT)
                        .SetFontSize(9).SetFont(normal).SetBorderTop(Border.NO_BORDER).SetBorderBottom(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1)).SetFont(normal).SetBorderLeft(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                        .SetBackgroundColor(ColorConstants.WHITE)
                        .SetVerticalAlignment(VerticalAlignment.MIDDLE);
                T13.AddCell(c13);
                c13 = new Cell().Add(new Paragraph("BBPS - Bharat Bill Payment System")).SetTextAlignment(TextAlignment.LEFT)
                        .SetFontSize(9).SetFont(normal).SetBorderTop(Border.NO_BORDER).SetBorderBottom(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetFont(normal).SetBorderLeft(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                        .SetBackgroundColor(ColorConstants.WHITE)
                       .SetBorderRight(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetVerticalAlignment(VerticalAlignment.MIDDLE);
                T13.AddCell(c13);
                // The PdfDocument is created only after every element has been built. Nothing
                // touches the file until Document.Add lays the elements out.
                PdfDocument pdfDocument = new PdfDocument(pdfwriter);

                // With immediateFlush set to false, finished pages stay in memory, so the loop
                // below can still draw on any page by number. A4 with an 80-point top margin
                // leaves room above the body for the logo placed at y = 780.
                Document document = new Document(pdfDocument, PageSize.A4, false);
                document.SetTopMargin(80);
                document.Add(accountBalance);
                document.Add(T12);
                document.Add(pr1);
                document.Add(T11);
                document.Add(T13);

                Table T10 = new Table(1).UseAllAvailableWidth().SetMarginTop(10);
                Cell c10 = new Cell().SetHorizontalAlignment(HorizontalAlignment.LEFT);

                Cell c101 = new Cell().Add(new Paragraph("Important Notes:")).SetTextAlignment(TextAlignment.LEFT).SetFontSize(10).SetBold().SetFont(normal)
                        .SetBorderBottom(Border.NO_BORDER)
                       .SetFont(normal)
                        .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                        .SetBackgroundColor(ColorConstants.WHITE)
                        .SetHorizontalAlignment(HorizontalAlignment.LEFT);
                T10.AddCell(c101);
                // The second row of the notes table holds the bullet text at 7 points. Its top
                // border is removed so it reads as one block with the heading cell.
                T10.AddCell(new Paragraph("\n• It's mandatory to be KYC compliant as per RBI guidelines. If you have not submitted your KYC documents, please visit the Home Branch to complete KYC details for your Account.\n • As per prevailing guidelines of the Income tax Act, 1961, if a valid PAN is not provided by the Customer then tax shall be deducted at the prevailing rate or 20 %, whichever is higher.\n • In case your PAN/AADHAAR is not updated in our record, please visit the Home Branch and provide a copy of the PAN/AADHAAR card along with the original PAN / AADHAAR card for verifcation.\n • Customers are requested to immediately notify the Bank of any discrepancy in the statement."))
                            .SetFont(normal)
                          .SetFontSize(7).SetBorderTop(Border.NO_BORDER);

                // pageCount is read before the notes table is added, so the header and footer loop
                // covers the pages laid out up to the legend. The total in each "Pages i of N"
                // label is read inside the loop, after the notes have been placed.
                int pageCount = pdfDocument.GetNumberOfPages();
                document.Add(T10);
                for (int i = 1; i <= pageCount; i++)
                {
                    // The page label is right-aligned at x = 550, y = 750 on page i. A4 measures
                    // about 595 by 842 points, so this sits near the top right, just under the
                    // logo's level.
                    document.ShowTextAligned(new Paragraph(String.Format("\tPages " + i + " of " + pdfDocument.GetNumberOfPages()))
                                .SetFontSize(10).SetBold()
                                .SetFontSize(11)
                                .SetPaddingTop(-50)
                                .SetFontColor(ColorConstants.GRAY).SetBold(),
                                550, 750, i, TextAlignment.RIGHT, VerticalAlignment.TOP, 0);
                    // A new Image element is created per page because each added element is placed
                    // once. The decoded imageData is shared. SetFixedPosition puts the logo on
                    // page i with its lower-left corner at (30, 780), scaled to fit 200 by 70
                    // points.
                    Image firstImage = new Image(imageData);
                    firstImage.SetFixedPosition(i, 30, 780).SetMaxHeight(70).SetMaxWidth(200);
                    document.Add(firstImage);
                    // The footer notice is centred at x = 300, y = 45 on every page counted in
                    // pageCount, in light grey so it stays behind the body text visually.
                    document.ShowTextAligned(new Paragraph(String.Format("This is a system-generated statement, no signature is required.\n Customers are requested to immediately notify the Bank of any discrepancy in the statement"))
                                .SetFontSize(10).SetBold()
                                .SetFontSize(10).SetPaddingTop(10)
                                .SetFontColor(ColorConstants.LIGHT_GRAY).SetBold(),
                                300, 45, i, TextAlignment.CENTER, VerticalAlignment.TOP, 0);
                }

                // Close lays out any remaining content, writes the file and closes stream. The
                // file must be complete before the encryption pass can read it back.
                document.Close();

                // Second pass: it copies the plain statement into an encrypted file. Exceptions
                // here are swallowed, so the method still returns a name even when no encrypted
                // copy was made.
                try
                {
                    // The same password serves as both user and owner password. ASCII encoding
                    // turns non-ASCII characters into '?'. A null PDFPSWD throws at this line, so
                    // the result stays the plain file's name.
                    byte[] userpassword = System.Text.Encoding.ASCII.GetBytes(data.PDFPSWD);
                    byte[] ownerpassword = System.Text.Encoding.ASCII.GetBytes(data.PDFPSWD);
                    // The plain file is read back through filePath, which still holds its path
                    // from the first pass.
                    PdfReader pdfReader = new PdfReader(filePath);
                    // Stores the plain file's path on a static of PrintPDFInfo. This is set only
                    // after the reader has opened the file, so it is not set if the read fails.
                    OblaVo.Models.PrintPDFInfo.DeletepdfPath = filePath;
                    // The second name is a fixed prefix plus the current time, with '/' replaced
                    // as before. Pdfnamepath changes here, before the new file is created, so any
                    // later failure in this block still returns the new name.
                    sPhyLocaltionPath = ("DRAVIMEX-Passbook" + DateTime.Now.ToString()).Replace("/", " ");
                    Pdfnamepath = sPhyLocaltionPath + ".pdf";
                   stream = new FileStream(System.IO.Path.Combine(filepath, (sPhyLocaltionPath + ".pdf").ToString()), FileMode.Create);

                    filePath = stream.Name;
                    WriterProperties writerProperties = new WriterProperties();
                    // Readers opening with the user password may only print. The content is
                    // AES-128 encrypted, and the metadata stays unencrypted so it can be read
                    // without the password.
                    writerProperties.SetStandardEncryption(
                       userpassword,
                       ownerpassword,
                       EncryptionConstants.ALLOW_PRINTING
                       , EncryptionConstants.ENCRYPTION_AES_128 | EncryptionConstants.DO_NOT_ENCRYPT_METADATA
                    );

                    // Creating a PdfWriter  
                    PdfWriter writer = new PdfWriter(stream, writerProperties);
                    // A PdfDocument opened with both a reader and a writer copies the source into
                    // the writer. Close writes it out with the encryption settings. The calls
                    // after it release the writer and the source file.
                    PdfDocument pdfDocument1 = new PdfDocument(pdfReader, writer);
                    pdfDocument1.Close();
                    writer.Close();
                    pdfReader.Close();
                }
                catch (Exception)
                {

                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            return Pdfnamepath;
        }


        /// <summary>
        /// Builds the seven-column statement. It adds a Value Date column fed from value and takes
        /// its header fields from data, the session and AppSession instead of Enquiries.details.
        /// Otherwise it follows PdfEpassBook: the same file naming, two-pass encrypted write and
        /// returned name. Row i reads date[i], value[i], chequelist[i], name[i], debitlist[i],
        /// creditlist[i] and closinglist[i].
        /// </summary>
        public string PdfAccountAggregater(OblaVo.Models.PrintPDFInfo data, List<string> date, List<string> value, List<string> name, List<string> chequelist, List<string> debitlist, List<string> creditlist, List<string> closinglist, Stream imageStream)
        {
            // The same local currency formatter as in PdfEpassBook, with the same fallback:
            // unparseable text gets "₹" prefixed, and null yields "₹" alone.
            string ToCurrency(string fare)
            {
                try
                {
                    decimal fares = decimal.Parse(fare, System.Globalization.CultureInfo.InvariantCulture);
                    var culture = new System.Globalization.CultureInfo("hi-IN");
                    return string.Format(culture, "{0:c}", fares);
                }
                catch (Exception)
                {
                    return "₹" + fare;
                }
            }
            try
            {
                // The file name is built the same way as in PdfEpassBook. A build from either
                // method within the same second with the same FileName writes to the same file.
                string sPhyLocaltionPath = (data.FileName + DateTime.Now.ToString()).Replace("/", " ");
                Pdfnamepath = sPhyLocaltionPath + ".pdf";
                var filepath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                stream = new FileStream(System.IO.Path.Combine(filepath, (sPhyLocaltionPath + ".pdf").ToString()), FileMode.Create);
                filePath = stream.Name;
                // AppSession supplies the statement period, FiStartdate and FiEnddate, for the
                // line under the header table.
                AppSession appSession = AppSession.GetInstance();
                PdfWriter pdfwriter = new PdfWriter(stream);
                PdfFont bold = PdfFontFactory.CreateFont(StandardFonts.TIMES_BOLD);
                PdfFont normal = PdfFontFactory.CreateFont(StandardFonts.TIMES_ROMAN);

                MemoryStream memstream = new MemoryStream();
                imageStream.CopyTo(memstream);
                ImageData imageData = ImageDataFactory.Create(memstream.ToArray());

                iText.Layout.Element.Text Name = new Text("Name:");
                // Unlike PdfEpassBook, this text has no "Name:" label, only leading spaces before
                // the session's customer name.
                iText.Layout.Element.Text Name1 = new Text("  " + AppState.Current.LoginResponse.CustomerName);
                iText.Layout.Element.Text Name2 = new Text("Customer ID:");
                iText.Layout.Element.Text Name3 = new Text("  "+AppState.Current.LoginResponse.CustomerNumber);


                iText.Layout.Element.Paragraph table = new Paragraph();
                table.Add(Name2).SetFontSize(10);
                table.Add(Name3).SetFontSize(10);

                iText.Layout.Element.Paragraph t1 = new Paragraph();
                t1.Add(Name1).SetFontSize(10);

                Paragraph accountBalance = new Paragraph("ACCOUNT STATEMENT")
                    .SetTextAlignment(TextAlignment.CENTER).SetBold().SetFontSize(15);


                iText.Layout.Element.Paragraph Tablecell4ls = new Paragraph(AppState.Current.LoginResponse.CustomerAddress)
                    .SetPadding(0).SetMargin(0);
                Image image = new Image(imageData).ScaleAbsolute(300, 50).SetHorizontalAlignment(HorizontalAlignment.LEFT)
                    .SetMarginBottom(10);
                // Two-column grid filled left to right. Rows as built: Account Details | Summary;
                // customer name | Account Type; Pan no | Balance; Mobile Number | Branch name.
                // Here the fields get no null substitution, so a null value after a label prints
                // the label alone.
                Table T12 = new Table(2).UseAllAvailableWidth()
                    .SetBorder(Border.NO_BORDER);

                Cell c12 = new Cell(1, 2).SetHorizontalAlignment(HorizontalAlignment.CENTER)
                                .SetBorder(new SolidBorder(iText.Kernel.Colors.ColorConstants.WHITE, 2));
                string s = " "; 
                c12 = new Cell().Add(new Paragraph("Account Details").SetBold()).SetFontSize(11)
                    .SetPadding(0).SetBorder(Border.NO_BORDER).SetTextAlignment(TextAlignment.LEFT);
                T12.AddCell(c12);
                c12 = new Cell().Add(new Paragraph("Summary").SetBold()).SetFontSize(11).SetPadding(0)
                    .SetBorder(Border.NO_BORDER).SetTextAlignment(TextAlignment.RIGHT);
                T12.AddCell(c12);

                // The customer name in this table comes from data.CustomerName, not from the
                // session. The session name built above is not placed in the table.
                c12 = new Cell().Add(new Paragraph(data.CustomerName)).SetFontSize(9).SetFont(normal).SetPadding(0)
                               .SetBorder(Border.NO_BORDER).SetTextAlignment(TextAlignment.LEFT);
                T12.AddCell(c12);


                c12 = new Cell().Add(new Paragraph("Account Type: " + data.AccountType))
                                .SetFontSize(9).SetPadding(0).SetFont(normal).SetBorder(Border.NO_BORDER)
                                .SetTextAlignment(TextAlignment.RIGHT);
                T12.AddCell(c12);



                c12 = new Cell().Add(new Paragraph("Pan no: " + data.panNo))
                                .SetFontSize(9).SetPadding(0).SetFont(normal)
                                .SetBorder(Border.NO_BORDER)
                                .SetTextAlignment(TextAlignment.LEFT);
                T12.AddCell(c12);


                c12 = new Cell().Add(new Paragraph("Balance: " + data.Currentbalance))
                                .SetFontSize(9).SetPadding(0).SetFont(normal)
                                .SetBorder(Border.NO_BORDER)
                                .SetTextAlignment(TextAlignment.RIGHT);
                T12.AddCell(c12);

                #region BRANCH

                // The mobile number is the one stored in the logged-in session's LoginResponse.
                c12 = new Cell().Add(new Paragraph("Mobile Number: " + AppState.Current.LoginResponse.MobileNo))
                                .SetFontSize(9).SetPadding(0).SetFont(normal).SetBorder(Border.NO_BORDER)
                                .SetTextAlignment(TextAlignment.LEFT);
                T12.AddCell(c12);

                c12 = new Cell().Add(new Paragraph("Branch name: " + data.brach))
                                .SetFontSize(9).SetPadding(0).SetFont(normal).SetBorder(Border.NO_BORDER)
                                .SetTextAlignment(TextAlignment.RIGHT);
                T12.AddCell(c12);
                #endregion

                // The account type and number come from data, and the period comes from
                // AppSession. This differs from PdfEpassBook, which reads AppState and
                // Enquiries.details.
                iText.Layout.Element.Paragraph pr1 = new Paragraph("\nStatement of Transactions in " + data.AccountType + " Account Number: " + data.AccountNo + " for the period " 
                    + appSession.FiStartdate + " to " + appSession.FiEnddate)
                              .SetTextAlignment(TextAlignment.LEFT).SetFont(normal).SetFontSize(11);
                // Seven columns: Tran. Date, Value Date, Inst. No, Tran. Particulars, Debit,
                // Credit and Balance. The totals row spans four columns before its three figures,
                // so the widths add up to seven.
                Table T11 = new Table(7).UseAllAvailableWidth().SetMarginTop(10).SetFontSize(5)
                           .SetBorder(Border.NO_BORDER);
                Cell cell11 = new Cell(1, 7).SetHorizontalAlignment(HorizontalAlignment.CENTER)

                                        .SetBorder(Border.NO_BORDER);
                cell11 = new Cell().Add(new Paragraph("Tran. Date")).SetMaxWidth(200).SetFontSize(11).SetFont(normal)
                                   .SetBackgroundColor(new DeviceRgb(20, 108, 180)).SetFontColor(iText.Kernel.Colors.ColorConstants.WHITE)
                                   .SetBorder(Border.NO_BORDER)
                                    .SetTextAlignment(TextAlignment.CENTER);
                T11.AddCell(cell11);

                cell11 = new Cell().Add(new Paragraph("Value Date")).SetMaxWidth(200).SetFontSize(11).SetFont(normal)
                                   .SetBorder(Border.NO_BORDER).SetBackgroundColor(new DeviceRgb(20, 108, 180)).SetFontColor(iText.Kernel.Colors.ColorConstants.WHITE)
                                    .SetTextAlignment(TextAlignment.CENTER);
                T11.AddCell(cell11);


                cell11 = new Cell().Add(new Paragraph("Inst. No")).SetMaxWidth(200).SetFontSize(11)
                                    .SetBorder(Border.NO_BORDER).SetFont(normal)
                                    .SetBackgroundColor(new DeviceRgb(20, 108, 180)).SetFontColor(iText.Kernel.Colors.ColorConstants.WHITE)
                                    .SetTextAlignment(TextAlignment.CENTER);
                T11.AddCell(cell11);
                cell11 = new Cell().Add(new Paragraph("Tran. Particulars")).SetMaxWidth(150).SetFontSize(11)
                                    .SetBorder(Border.NO_BORDER).SetFont(normal)
                                    .SetBackgroundColor(new DeviceRgb(20, 108, 180)).SetFontColor(iText.Kernel.Colors.ColorConstants.WHITE)
                                    .SetTextAlignment(TextAlignment.CENTER);
                T11.AddCell(cell11);
                cell11 = new Cell().Add(new Paragraph("Debit in Rs.")).SetBorder(Border.NO_BORDER).SetFontSize(11).SetMaxWidth(100).SetFont(normal)
                                    .SetBackgroundColor(new DeviceRgb(20, 108, 180)).SetFontColor(iText.Kernel.Colors.ColorConstants.WHITE)
                                    .SetTextAlignment(TextAlignment.RIGHT);
                T11.AddCell(cell11);
                cell11 = new Cell().Add(new Paragraph("Credit in Rs.")).SetBorder(Border.NO_BORDER).SetFontSize(11).SetMaxWidth(100).SetFont(normal)
                                .SetBackgroundColor(new DeviceRgb(20, 108, 180)).SetFontColor(iText.Kernel.Colors.ColorConstants.WHITE)
                                .SetTextAlignment(TextAlignment.RIGHT);
                T11.AddCell(cell11);
                cell11 = new Cell().Add(new Paragraph("Balance in Rs.")).SetMaxWidth(200).SetFontSize(11)
                                    .SetBorder(Border.NO_BORDER)
                                    .SetBackgroundColor(new DeviceRgb(20, 108, 180)).SetFont(normal).SetFontColor(iText.Kernel.Colors.ColorConstants.WHITE)
                                    .SetTextAlignment(TextAlignment.RIGHT);
                T11.AddCell(cell11);
                try
                {
                    int confromity = 0;
                    // One pass per transaction, with the same shading rule as the six-column
                    // builder: even indexes are grey and odd indexes are plain.
                    for (int i = 0; i < date.Count; i++)
                    {
                        if (i % 2 != 0)
                        {
                            cell11 = new Cell().Add(new Paragraph(date[i])).SetFontSize(9)
                                            .SetFont(normal).SetBorder(Border.NO_BORDER)
                                            .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                                            .SetTextAlignment(TextAlignment.CENTER);
                            T11.AddCell(cell11);


                        }
                        else
                        {

                            cell11 = new Cell().Add(new Paragraph(date[i])).SetFontSize(9)
                                             .SetFont(normal).SetBorder(Border.NO_BORDER)
                                             .SetBackgroundColor(new DeviceRgb(211, 211, 211))
                                             .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                                             .SetTextAlignment(TextAlignment.CENTER);
                            T11.AddCell(cell11);
                        }

                        // The value-date loop is the first bounds check. If value holds fewer
                        // entries than date, that row gets its date cell and nothing else. Every
                        // list must be at least as long as date to keep each row at seven cells.
                        for (int j = i; j < value.Count; j++)
                        {
                            if (j % 2 != 0)
                            {
                                cell11 = new Cell().Add(new Paragraph(value[j])).SetFontSize(10)
                                                .SetBorder(Border.NO_BORDER).SetFont(normal)
                                                .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                                                
                                                .SetTextAlignment(TextAlignment.CENTER);
                                T11.AddCell(cell11);

                            }
                            else
                            {
                                cell11 = new Cell().Add(new Paragraph(value[j])).SetFontSize(10)
                                                .SetBorder(Border.NO_BORDER).SetFont(normal)
                                                .SetBackgroundColor(new DeviceRgb(211, 211, 211))
                                                .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                                                .SetTextAlignment(TextAlignment.CENTER);
                                T11.AddCell(cell11);
                            }



                            // The cheque loop starts at j, which equals i, so the instrument
                            // number comes from the same index as the dates.
                            for (int k = j; k < chequelist.Count; k++)
                            {
                                if (k % 2 != 0)
                                {
                                    cell11 = new Cell().Add(new Paragraph(chequelist[k])).SetFontSize(10)
                                                    .SetBorder(Border.NO_BORDER)
                                                    .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK).SetFont(normal)
                                                    .SetTextAlignment(TextAlignment.CENTER);
                                    T11.AddCell(cell11);

                                }
                                else
                                {
                                    cell11 = new Cell().Add(new Paragraph(chequelist[k])).SetFontSize(10)
                                                    .SetBorder(Border.NO_BORDER)
                                                    .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                                                    .SetBackgroundColor(new DeviceRgb(211, 211, 211)).SetFont(normal)
                                                    .SetTextAlignment(TextAlignment.CENTER);
                                    T11.AddCell(cell11);
                                }

                                // The name, debit, credit and balance loops all start from j. Each
                                // one breaks after its first pass, so all of them read index i.
                                for (int l = j; l < name.Count; l++)
                                {
                                    if (l % 2 != 0)
                                    {
                                        cell11 = new Cell().Add(new Paragraph(name[l])).SetMaxWidth(150).SetFontSize(10)
                                                       .SetBorder(Border.NO_BORDER)
                                                       .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK).SetFont(normal)
                                                       .SetTextAlignment(TextAlignment.LEFT);
                                        T11.AddCell(cell11);
                                    }
                                    else
                                    {
                                        cell11 = new Cell().Add(new Paragraph(name[l])).SetMaxWidth(150).SetFontSize(10)
                                                     .SetBorder(Border.NO_BORDER)
                                                     .SetBackgroundColor(new DeviceRgb(211, 211, 211))
                                                     .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK).SetFont(normal)
                                                     .SetTextAlignment(TextAlignment.LEFT);
                                        T11.AddCell(cell11);
                                    }

                                    for (int m = j; m < debitlist.Count; m++)
                                    {
                                        if (m % 2 != 0)
                                        {
                                            cell11 = new Cell().Add(new Paragraph(debitlist[m])).SetFontSize(10)
                                                            .SetBorder(Border.NO_BORDER)
                                                            .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK).SetFont(normal)
                                                            .SetTextAlignment(TextAlignment.RIGHT);
                                            T11.AddCell(cell11);
                                        }
                                        else
                                        {
                                            cell11 = new Cell().Add(new Paragraph(debitlist[m])).SetFontSize(10)
                                                     .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                                                     .SetBorder(Border.NO_BORDER).SetFont(normal)
                                                     .SetBackgroundColor(new DeviceRgb(211, 211, 211))
                                                     .SetTextAlignment(TextAlignment.RIGHT);
                                            T11.AddCell(cell11);
                                        }



                                        for (int n = j; n < creditlist.Count; n++)
                                        {
                                            if (n % 2 != 0)
                                            {
                                                cell11 = new Cell().Add(new Paragraph(creditlist[n])).SetFontSize(10)
                                                                .SetBorder(Border.NO_BORDER)
                                                                .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK).SetFont(normal)
                                                                .SetTextAlignment(TextAlignment.RIGHT);
                                                T11.AddCell(cell11);
                                            }
                                            else
                                            {
                                                cell11 = new Cell().Add(new Paragraph(creditlist[n])).SetFontSize(10)
                                                                .SetBorder(Border.NO_BORDER)
                                                                .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                                                                .SetBackgroundColor(new DeviceRgb(211, 211, 211)).SetFont(normal)
                                                                .SetTextAlignment(TextAlignment.RIGHT);
                                                T11.AddCell(cell11);
                                            }

                                            //for bal in rs
                                            for (int o = j; o < closinglist.Count; o++)
                                            {
                                                // The balance cell ends the row and sets flag to the
                                                // row's parity, as in the six-column builder.
                                                if (o % 2 != 0)
                                                {
                                                    flag = 1;

                                                    cell11 = new Cell().Add(new Paragraph(closinglist[o])).SetFontSize(10)
                                                        .SetBorder(Border.NO_BORDER)
                                                        .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                                                        .SetFont(normal)
                                                        .SetTextAlignment(TextAlignment.RIGHT);
                                                    T11.AddCell(cell11);
                                                }
                                                else
                                                {
                                                    flag = 0;
                                                    cell11 = new Cell().Add(new Paragraph(closinglist[o])).SetFontSize(10)
                                                                    .SetBorder(Border.NO_BORDER)
                                                                    .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                                                                    .SetBackgroundColor(new DeviceRgb(211, 211, 211)).SetFont(normal)
                                                                    .SetTextAlignment(TextAlignment.RIGHT);
                                                    T11.AddCell(cell11);
                                                }
                                                // These breaks end each nested loop after one pass,
                                                // which keeps each outer iteration at exactly one
                                                // row.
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
                            confromity = i;
                            break;
                        }
                    }
                    // The span of four covers both date columns, Inst. No and Tran. Particulars,
                    // so the totals sit under Debit, Credit and Balance.
                    cell11 = new Cell(1, 4).Add(new Paragraph("Total")).SetFontSize(12).SetFont(normal).SetBorder(Border.NO_BORDER).SetBackgroundColor(new DeviceRgb(20, 108, 180)).SetFontColor(iText.Kernel.Colors.ColorConstants.WHITE)
                                .SetPaddingRight(20)
                                .SetTextAlignment(TextAlignment.RIGHT);
                    T11.AddCell(cell11);
                    cell11 = new Cell().Add(new Paragraph(ToCurrency(PrineRo.Views.Enquiries.details.DebitTotal.ToString()))).SetFontSize(10)
                                .SetFont(normal).SetBorder(Border.NO_BORDER).SetBackgroundColor(new DeviceRgb(20, 108, 180)).SetFontColor(iText.Kernel.Colors.ColorConstants.WHITE)
                                .SetTextAlignment(TextAlignment.RIGHT);
                    T11.AddCell(cell11);

                    cell11 = new Cell().Add(new Paragraph(ToCurrency(PrineRo.Views.Enquiries.details.CreditTotal.ToString()))).SetFontSize(10)
                                .SetFont(normal).SetBorder(Border.NO_BORDER).SetBackgroundColor(new DeviceRgb(20, 108, 180)).SetFontColor(iText.Kernel.Colors.ColorConstants.WHITE)
                                .SetTextAlignment(TextAlignment.RIGHT);
                    T11.AddCell(cell11);

                    // details.Total is printed as stored, without ToCurrency. Both builders read
                    // their totals from Enquiries.details, not from data.
                    cell11 = new Cell().Add(new Paragraph(PrineRo.Views.Enquiries.details.Total)).SetFontSize(10).SetFont(normal).SetBorder(Border.NO_BORDER)
                                .SetBackgroundColor(new DeviceRgb(20, 108, 180)).SetFontColor(iText.Kernel.Colors.ColorConstants.WHITE)
                                .SetTextAlignment(TextAlignment.RIGHT);
                    T11.AddCell(cell11);
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }

                //for note please regerds info:
                Table T13 = new Table(2).UseAllAvailableWidth().SetMarginTop(10);
                Cell c13 = new Cell(1, 2).SetHorizontalAlignment(HorizontalAlignment.CENTER);
                Cell c131 = new Cell(1, 2).Add(new Paragraph("Legend for transactions in your account statement")).SetTextAlignment(TextAlignment.CENTER)
                        .SetFontSize(11).SetFont(bold)
                        .SetBorder(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK);
                T13.AddCell(c131);
                c13 = new Cell().Add(new Paragraph("IMPS - IMPS Transaction")).SetFont(normal)
                        .SetBorderLeft(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetBorderRight(Border.NO_BORDER)
                        .SetBorderBottom(Border.NO_BORDER).SetFontSize(9)

                    .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                        .SetTextAlignment(TextAlignment.LEFT);
                T13.AddCell(c13);
                c13 = new Cell().Add(new Paragraph("BR/IMPS - Branch Channel IMPS Transaction")).SetTextAlignment(TextAlignment.LEFT)
                        .SetFontSize(9).SetFont(normal)
                        .SetBorderLeft(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetBorderBottom(Border.NO_BORDER)
                        .SetBorderRight(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                        .SetBackgroundColor(ColorConstants.WHITE)
                        .SetVerticalAlignment(VerticalAlignment.MIDDLE);
                T13.AddCell(c13);

                c13 = new Cell().Add(new Paragraph("UPI - UPI Transaction")).SetTextAlignment(TextAlignment.LEFT)
                        .SetFontSize(9).SetBorderTop(Border.NO_BORDER).SetBorderBottom(Border.NO_BORDER).SetFont(normal)
                        .SetBorderLeft(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetBorder(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK).SetBackgroundColor(ColorConstants.WHITE)
                        .SetVerticalAlignment(VerticalAlignment.MIDDLE);
                T13.AddCell(c13);
                c13 = new Cell().Add(new Paragraph("ATMWDL - ATM Withdrawal")).SetTextAlignment(TextAlignment.LEFT)
                        .SetFontSize(9).SetFont(normal).SetBorderTop(Border.NO_BORDER).SetBorderBottom(Border.NO_BORDER)
                        .SetBorderLeft(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetBorderRight(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK).SetBackgroundColor(ColorConstants.WHITE)
                        .SetVerticalAlignment(VerticalAlignment.MIDDLE);
                T13.AddCell(c13);
                c13 = new Cell().Add(new Paragraph("POS - Point of Sale/ E-commerce")).SetTextAlignment(TextAlignment.LEFT)
                        .SetFontSize(9).SetFont(normal)
                        .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                        .SetBorderLeft(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetBorderTop(Border.NO_BORDER).SetBorderBottom(Border.NO_BORDER)
                        .SetBackgroundColor(ColorConstants.WHITE)
                        .SetVerticalAlignment(VerticalAlignment.MIDDLE);
                T13.AddCell(c13);
                c13 = new Cell().Add(new Paragraph("AEPS - Aadhaar-enabled Payment")).SetTextAlignment(TextAlignment.LEFT)
                        .SetFontSize(9).SetFont(normal).SetBorderTop(Border.NO_BORDER).SetBorderBottom(Border.NO_BORDER)
                        .SetBorderLeft(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetBorderRight(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))

                        .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK)
                        .SetBackgroundColor(ColorConstants.WHITE)
                        .SetVerticalAlignment(VerticalAlignment.MIDDLE);
                T13.AddCell(c13);

                c13 = new Cell().Add(new Paragraph("CGTRF - Mobile Banking Within-Bank Transfer")).SetTextAlignment(TextAlignment.LEFT)
                        .SetFontSize(9).SetFont(normal).SetBorderTop(Border.NO_BORDER).SetBorderBottom(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1)).SetFont(normal)
                        .SetBorderLeft(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK).SetBackgroundColor(ColorConstants.WHITE)
                        .SetVerticalAlignment(VerticalAlignment.MIDDLE);

                T13.AddCell(c13);

                c13 = new Cell().Add(new Paragraph("")).SetTextAlignment(TextAlignment.CENTER)
                        .SetFontSize(9).SetFont(normal).SetBorderTop(Border.NO_BORDER).SetBorderBottom(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetFontColor(iText.Kernel.Colors.ColorConstants.BLACK).SetBorderLeft(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 1))
                        .SetBorderRight(new SolidBorder(iText.Kernel.Colors.ColorConstants.BLACK, 2))
                        .SetBackgroundColor(ColorConstants.WHITE)
                        .SetVerticalAlignment(VerticalAlignment.MIDDLE);
                T13.AddCell(c13);

                // The document is created here, and only the title, the header table, the period
                // line and the transaction table are added to it.
                PdfDocument pdfDocument = new PdfDocument(pdfwriter);

                Document document = new Document(pdfDocument, PageSize.A4, false);
                document.SetTopMargin(80);
                document.Add(accountBalance);
                document.Add(T12);
                document.Add(pr1);
                document.Add(T11);

                // pageCount is read after the transaction table, which is the last element added.
                // The header and footer loop therefore reaches every page.
                int pageCount = pdfDocument.GetNumberOfPages();
                for (int i = 1; i <= pageCount; i++)
                {
                    document.ShowTextAligned(new Paragraph(String.Format("\tPages " + i + " of " + pdfDocument.GetNumberOfPages()))
                                .SetFontSize(10).SetBold()
                                .SetFontSize(11)
                                .SetPaddingTop(-50)
                                .SetFontColor(ColorConstants.GRAY).SetBold(),
                                550, 750, i, TextAlignment.RIGHT, VerticalAlignment.TOP, 0);
                    // A fresh Image per page at the same fixed spot as the six-column statement,
                    // all sharing the single decoded imageData.
                    Image firstImage = new Image(imageData);
                    firstImage.SetFixedPosition(i, 30, 780).SetMaxHeight(70).SetMaxWidth(200);
                    document.Add(firstImage);

                    document.ShowTextAligned(new Paragraph(String.Format("This is a system-generated statement, no signature is required.\n Customers are requested to immediately notify the Bank of any discrepancy in the statement"))
                                .SetFontSize(10).SetBold()
                                .SetFontSize(10).SetPaddingTop(10)

                                .SetFontColor(ColorConstants.LIGHT_GRAY).SetBold(),
                                300, 45, i, TextAlignment.CENTER, VerticalAlignment.TOP, 0);
                }

                // Closing writes the plain file and releases stream, so the encryption pass below
                // can open the file by path.
                document.Close();

                try
                {
                    // The same single password is used for user and owner. A null PDFPSWD throws
                    // into the empty catch and leaves the plain file's name as the result.
                    byte[] userpassword = System.Text.Encoding.ASCII.GetBytes(data.PDFPSWD);
                    byte[] ownerpassword = System.Text.Encoding.ASCII.GetBytes(data.PDFPSWD);
                    PdfReader pdfReader = new PdfReader(filePath);
                    // Like the other builder, this records the unencrypted file's path statically
                    // once the reader has opened it.
                    OblaVo.Models.PrintPDFInfo.DeletepdfPath = filePath;
                    sPhyLocaltionPath = ("DRAVIMEX-Passbook" + DateTime.Now.ToString()).Replace("/", " ");
                    Pdfnamepath = sPhyLocaltionPath + ".pdf";
                    // Opening with FileMode.Create truncates any encrypted copy already made in
                    // the same second under this name.
                    stream = new FileStream(System.IO.Path.Combine(filepath, (sPhyLocaltionPath + ".pdf").ToString()), FileMode.Create);
                    filePath = stream.Name;
                    WriterProperties writerProperties = new WriterProperties();
                    // The permissions and cipher match PdfEpassBook: print-only for user-password
                    // readers, AES-128, and unencrypted metadata.
                    writerProperties.SetStandardEncryption(
                       userpassword,
                       ownerpassword,
                       EncryptionConstants.ALLOW_PRINTING
                       , EncryptionConstants.ENCRYPTION_AES_128 | EncryptionConstants.DO_NOT_ENCRYPT_METADATA
                    );

                    // Creating a PdfWriter  
                    PdfWriter writer = new PdfWriter(stream, writerProperties);
                    // Copying through a reader/writer pair produces the encrypted file. Closing
                    // the writer and reader afterwards releases both files.
                    PdfDocument pdfDocument1 = new PdfDocument(pdfReader, writer);
                    pdfDocument1.Close();
                    writer.Close();
                    pdfReader.Close();
                }
                catch (Exception)
                {

                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            return Pdfnamepath;
        }


        /// <summary>
        /// Pdfnamepath is a bare file name such as one returned by the builders. It is resolved
        /// against the same Personal folder they write to. It shadows the field of the same name,
        /// so the field is neither read nor changed here.
        /// </summary>
        public void OpenPdf(string Pdfnamepath)
        {
            try
            {
                var dir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                string filePath = System.IO.Path.Combine(dir, Pdfnamepath);
                Java.IO.File file = new Java.IO.File(filePath);
                // Opening the file first makes a missing name fail here, and the catch swallows it
                // before any URI or intent is built. The flush and close leave the file unchanged.
                FileStream fs = System.IO.File.Open(filePath, FileMode.Open);
                fs.Flush();
                fs.Close();
                // GetUriForFile turns the private path into a content URI that another app can
                // read. It throws unless the manifest declares a FileProvider with the authority
                // package name plus ".fileprovider" whose paths cover this folder.
                Android.Net.Uri path = FileProvider.GetUriForFile(Xamarin.Forms.Forms.Context, (Xamarin.Forms.Forms.Context.ApplicationContext.PackageName + ".fileprovider"), file);

                // The provider resolves the MIME type from the file's extension, so a name ending
                // in ".pdf" gives application/pdf. The viewer chosen depends on that type.
                string mimeType = Xamarin.Forms.Forms.Context.ContentResolver.GetType(path);
                Intent pdfIntent = new Intent(Intent.ActionView);
                pdfIntent.SetDataAndType(path, mimeType);

                // SetFlags replaces every flag, so the read grant has to be added after it.
                // Without GrantReadUriPermission the viewer cannot open the content URI. NoHistory
                // keeps the viewer out of the back stack once the user leaves it.
                pdfIntent.SetFlags(ActivityFlags.NoHistory | ActivityFlags.BroughtToFront);
                pdfIntent.AddFlags(ActivityFlags.GrantReadUriPermission);
                // StartActivity throws when no installed app handles the intent, and the catch
                // swallows that, so the call returns without any visible result.
                Xamarin.Forms.Forms.Context.StartActivity(pdfIntent);
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }


        public void GeneratePDF(string Data)
        {

        }
        /// <summary>
        /// Flattens a bitmap into packed 24-bit RGB, top row first and left to right within each
        /// row, dropping alpha. A bitmap 2 pixels wide and 3 high gives 18 bytes, red first for
        /// each pixel. If reading a pixel throws, it returns the bytes gathered up to that point.
        /// </summary>
        private byte[] GetRgbBytes(Android.Graphics.Bitmap image)
        {
            List<byte> _bytes = new List<byte>();
            try
            {
                for (int y = 0; y < image.Height; y++)
                {
                    for (int x = 0; x < image.Width; x++)
                    {
                        // GetPixel returns a packed ARGB int. Wrapping it in
                        // Android.Graphics.Color splits it into the byte channels read on the next
                        // line.
                        var pixel = new Android.Graphics.Color(image.GetPixel(x, y));
                        _bytes.AddRange(new byte[] { pixel.R, pixel.G, pixel.B });
                    }
                }

                return _bytes.ToArray();
            }
            catch (Exception)
            {
                return _bytes.ToArray();
            }
        }
    }
}
