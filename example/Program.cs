using System;
using System.IO;
using System.Text;
using BaseLibrary;
using GardeRen;
using iTextSharp.text;
using iTextSharp.text.pdf;
using NorbeVia;

namespace Example
{
    /// <summary>
    /// Runs one job of each library: a paged file, a PDF page handed to the viewer, and two calls
    /// to the API server that NORBEVIA_SERVER_URL names (the stand-in in stubs/ApiServer).
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            string dir = Path.Combine(Path.GetTempPath(), "libraries-example");
            Directory.CreateDirectory(dir);

            // BaseLibrary: a ZLib-compressed, encrypted paged file with a named page.
            string pagedFile = Path.Combine(dir, "example.pfs");
            byte[] key = BaseLibrary.Utilities.NewKey();
            using (PagedFileStreamWriter writer = new PagedFileStreamWriter(pagedFile, CompressionMode.ZLib, key))
            {
                Streamer.WriteString(writer, "Hello from a paged file.");
                writer.WriteNamedPage("notes", new MemoryStream(Encoding.UTF8.GetBytes("A named page.")));
            }
            using (PagedFileStreamReader reader = new PagedFileStreamReader(pagedFile, key))
            {
                Console.WriteLine("Paged file: read \"" + Streamer.ReadString(reader) + "\" and the named page \""
                    + Encoding.UTF8.GetString(reader.ReadNamedPage("notes").ToArray()) + "\"; CheckHash: " + reader.CheckHash());
            }

            // GardeRen: the caller opens the document and hands it to PDFPrinter.
            string pdfFile = Path.Combine(dir, "example.pdf");
            PDFPrinter.docsize = PageSize.Letter;
            PDFPrinter.document = new Document(PDFPrinter.docsize);
            PDFPrinter.writer = PdfWriter.GetInstance(PDFPrinter.document, new FileStream(pdfFile, FileMode.Create));
            PDFPrinter.document.Open();
            PDFPrinter.newPage();
            PDFPrinter.startSupportDoc("WAGE STATEMENT", "JOHN Q PUBLIC", "123-45-6789");
            PDFPrinter.addTitleBreak("Wages");
            PDFPrinter.addThreeColumn("Payer", 40, "Form", 60, "Amount");
            PDFPrinter.printThreeColumnRow("ACME CORP", "W-2", 41250, "wages1");
            PDFPrinter.printThreeColumnRow("BETA LLC", "1099", 1800, "wages2");
            PDFPrinter.printTwoColumnTotal("Total", 0, 43050);
            PDFPrinter.printText(2, 20, "Signed");
            PDFPrinter.printCheckBox(8, 20, true, "signed");
            PDFPrinter.printDate(10, 20, "04/15/2025", "date", 0);
            PDFPrinter.document.Close();
            Console.WriteLine("PDF: " + pdfFile);
            SelnerelUtils.CallViewer(pdfFile);

            // NorbeVia: two calls to the server at the address the setting gives.
            APIClient client = APIClient.Instance;
            Console.WriteLine("Echo: \"" + client.RequestEchoText() + "\"");
            Console.WriteLine("Server enabled for 2024: " + client.CheckLive("2024").isEnabled + " (connection " + client.ConnectionState + ")");
        }
    }
}
