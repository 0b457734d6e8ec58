/*
 * Drives the static PDFPrinter into an in-memory PDF and reads the result back with PdfPig to
 * check page text, word positions and images. The constructor resets PDFPrinter's static flags,
 * line counter and barcode list, then creates the Letter document and writer and opens it, so
 * every test starts from the same state. Close finishes the document and parses its bytes. A temp
 * folder per test instance holds form and image files and is deleted in Dispose.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using GardeRen;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Xunit;
using PdfDocument = UglyToad.PdfPig.PdfDocument;

namespace Tests.GardeRen
{
    /// <summary>PDFPrinter keeps its drawing state in static fields, so its tests never run in parallel.</summary>
    [CollectionDefinition("PDFPrinter", DisableParallelization = true)]
    public class PDFPrinterCollection { }

    [Collection("PDFPrinter")]
    public class PDFPrinterTests : IDisposable
    {
        /// <summary>
        /// Base64 image data that the image test writes to disk; the assertions there expect each
        /// picture to be 4 samples wide.
        /// </summary>
        const string Jpeg = "/9j/4AAQSkZJRgABAQAAAQABAAD/2wBDABALDA4MChAODQ4SERATGCgaGBYWGDEjJR0oOjM9PDkzODdASFxOQERXRTc4UG1RV19iZ2hnPk1xeXBkeFxlZ2P/wAALCAAEAAQBAREA/8QAFAABAAAAAAAAAAAAAAAAAAAABf/EABQQAQAAAAAAAAAAAAAAAAAAAAD/2gAIAQEAAD8AMf/Z";
        const string Bmp = "Qk1mAAAAAAAAADYAAAAoAAAABAAAAAQAAAABABgAAAAAADAAAADEDgAAxA4AAAAAAAAAAAAAHh7IHh7IHh7IHh7IHh7IHh7IHh7IHh7IHh7IHh7IHh7IHh7IHh7IHh7IHh7IHh7I";

        readonly MemoryStream stream = new MemoryStream();
        readonly string dir = Path.Combine(Path.GetTempPath(), "garderen-" + Guid.NewGuid().ToString("N"));

        public PDFPrinterTests()
        {
            // A fixed en-US culture makes the separators and dollar format in the expected
            // strings, such as 1,234,567 and $1,234.00, independent of the machine.
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("en-US");
            Directory.CreateDirectory(dir);
            // Tests change these static flags, so each instance resets them before any drawing.
            PDFPrinter.testing = PDFPrinter.fillAll = PDFPrinter.bParens = PDFPrinter.bPrintZeros = false;
            PDFPrinter.fillAllPreview = true;
            PDFPrinter.lineiterator = 0;
            PDFPrinter.clear();
            PDFPrinter.barcodeText.Clear();
            // The caller opens the document and hands it to PDFPrinter.
            PDFPrinter.docsize = PageSize.Letter;
            PDFPrinter.document = new Document(PDFPrinter.docsize);
            // In iText the writer must be attached to the document before Open, or the document
            // has no output.
            PDFPrinter.writer = PdfWriter.GetInstance(PDFPrinter.document, stream);
            PDFPrinter.document.Open();
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// MemoryStream.ToArray works even after the stream is closed, which matters because
        /// closing the document can close the stream it writes to.
        /// </summary>
        PdfDocument Close()
        {
            PDFPrinter.document.Close();
            return PdfDocument.Open(stream.ToArray());
        }

        [Fact]
        public void FormPagePrintsFieldsOverTheImportedForm()
        {
            // Builds a one-page template PDF with known text, so finding that text on page 1
            // proves the form was imported under the fields.
            string form = Path.Combine(dir, "form.pdf");
            Document d = new Document(PageSize.Letter);
            PdfWriter.GetInstance(d, new FileStream(form, FileMode.Create));
            d.Open();
            d.Add(new Paragraph("FORM TEMPLATE"));
            d.Close();

            PDFPrinter.newPage(form, "Form A", 1);
            PDFPrinter.printText(10, 5, "JOHN Q PUBLIC");
            PDFPrinter.printNum(40, 6, 1234567, "num");
            PDFPrinter.printDollar(40, 7, 1234, "dollar");
            PDFPrinter.printCheckBox(10, 8, true, "yes");
            PDFPrinter.printCheckBox(12, 8, false, "no");
            PDFPrinter.printSSN(10, 9, "123-45-6789", "ssn");
            PDFPrinter.printDate(10, 10, "07/04/2025", "date", 0);
            // A form file that does not exist still produces a page, carrying the not-released
            // notice checked on page 2.
            PDFPrinter.newPage("no-such-form.pdf", "Form B", 1);

            using (PdfDocument pdf = Close())
            {
                string text = pdf.GetPage(1).Text;
                // The SSN prints masked down to its last four digits, and date format 0 turns
                // 07/04/2025 into 07/04/25.
                foreach (string s in new[] { "FORM TEMPLATE", "JOHN Q PUBLIC", "1,234,567", "$1,234.00", "XXXXX6789", "07/04/25" })
                    Assert.Contains(s, text);
                // No run of the hidden SSN digits may appear; 1,234,567 has commas, so it cannot
                // match 12345.
                Assert.DoesNotContain("12345", text);
                // The SSN mask letters also read X, so only the ticked box may use bold Helvetica,
                // and the unticked box adds no bold X.
                Assert.Single(pdf.GetPage(1).Letters, l => l.Value == "X" && l.FontName.Contains("Helvetica-Bold"));
                Assert.Contains("Form B HAS NOT BEEN RELEASED", pdf.GetPage(2).Text);
            }
        }

        [Fact]
        public void SupportStatementPrintsHeaderTitleColumnsRowsAndTotal()
        {
            PDFPrinter.newPage();
            PDFPrinter.startSupportDoc("WAGE STATEMENT", "JOHN Q PUBLIC", "123-45-6789");
            PDFPrinter.addTitleBreak("Wages");
            PDFPrinter.addThreeColumn("Payer", 40, "Form", 60, "Amount");
            PDFPrinter.printThreeColumnRow("ACME CORP", "W-2", 1234, "amount");
            // A zero-amount row is skipped entirely, which the DoesNotContain check below
            // confirms.
            PDFPrinter.printThreeColumnRow("IDLE INC", "W-2", 0, "amount");
            PDFPrinter.printTwoColumnTotal("Total", 0, 1234);

            // After these calls lineiterator must be 11, so any change in how many rows the
            // header, title, columns or rows take shows up here.
            Assert.Equal(11f, PDFPrinter.lineiterator);
            using (PdfDocument pdf = Close())
            {
                string text = pdf.GetPage(1).Text;
                // PdfPig's page text joins letters without spaces, so a row's payer, form and
                // amount read as one run, and the total as Total1,234.
                foreach (string s in new[] { "JOHN Q PUBLIC", "XXX-XX-6789", "WAGE STATEMENT", "Wages", "Payer", "Amount", "ACME CORPW-21,234", "Total1,234" })
                    Assert.Contains(s, text);
                Assert.DoesNotContain("IDLE INC", text);
                // The amounts, ending at column 76.5, stay on the Letter page.
                Assert.InRange(pdf.GetPage(1).GetWords().Max(w => w.BoundingBox.Right), 500, 612);
            }
        }

        [Fact]
        public void SupportStatementContinuesOnANewPageAtRow59()
        {
            PDFPrinter.newPage();
            PDFPrinter.startSupportDoc("WAGE STATEMENT", "JOHN Q PUBLIC", "123-45-6789");
            PDFPrinter.addTitleBreak("Wages");
            // Sixty rows overflow one page: items through 52 fit on page 1 and the rest go to page
            // 2 under a repeated header.
            for (int i = 1; i <= 60; i++)
                PDFPrinter.printTwoItem("Item " + i, i);

            using (PdfDocument pdf = Close())
            {
                Assert.Equal(2, pdf.NumberOfPages);
                var words = pdf.GetPage(1).GetWords().ToList();
                Assert.Contains(words, w => w.Text == "52");
                Assert.DoesNotContain(words, w => w.Text == "53");
                // The note is right-aligned on the amounts' edge.
                Assert.Equal(words.Where(w => w.Text == "52").Max(w => w.BoundingBox.Right), words.Single(w => w.Text.EndsWith("page...")).BoundingBox.Right, 0);
                // On page 2 the title gains - Continued..., and each item name and amount run
                // together, as in Item 5353.
                string text2 = pdf.GetPage(2).Text;
                foreach (string s in new[] { "WAGE STATEMENT", "Wages - Continued...", "Item 5353", "Item 6060" })
                    Assert.Contains(s, text2);
            }
        }

        [Fact]
        public void PrintJPEGAndPrintBMPPlaceTheImageAtTheGridPosition()
        {
            string jpg = Path.Combine(dir, "logo.jpg"), bmp = Path.Combine(dir, "logo.bmp");
            File.WriteAllBytes(jpg, Convert.FromBase64String(Jpeg));
            File.WriteAllBytes(bmp, Convert.FromBase64String(Bmp));
            PDFPrinter.newPage();
            PDFPrinter.printJPEG(5, 10, jpg);
            PDFPrinter.printBMP(20, 10, bmp);

            using (PdfDocument pdf = Close())
            {
                // Sorting by left edge makes images[0] the JPEG at column 5 and images[1] the BMP
                // at column 20.
                var images = pdf.GetPage(1).GetImages().OrderBy(i => i.BoundingBox.Left).ToList();
                Assert.Equal(2, images.Count);
                Assert.All(images, i => Assert.Equal(4, i.WidthInSamples));
                // Column x starts at 14.4 + 7.2x points; the bottom edge is row y + 1.
                Assert.Equal(50.4, images[0].BoundingBox.Left, 1);
                Assert.Equal(158.4, images[1].BoundingBox.Left, 1);
                // Row 10's bottom edge is row 11, 11 × 11.7 = 128.7 points below the 792-point
                // top, so 663.3 from the bottom.
                Assert.Equal(792 - 11 * 11.7, images[0].BoundingBox.Bottom, 1);
            }
        }

        [Fact]
        public void AddToBarcodeAddsOneCleanedEntryPerField()
        {
            PDFPrinter.AddToBarcode("John-Doe/3*", 10);
            PDFPrinter.AddToBarcode((string)null, 5);
            PDFPrinter.AddToBarcode(123456, 4);
            PDFPrinter.AddToBarcode(0, 4);
            PDFPrinter.AddToBarcode(0, 4, true);
            PDFPrinter.AddToBarcode(true, 1);
            PDFPrinter.AddToBarcode(false, 1);
            PDFPrinter.AddToBarcode(1234.567, "0.00", 6);
            PDFPrinter.AddToBarcode(2.5f, "0.0", 3);

            // Each call adds one entry cut to its field length: the name is upper-cased with the
            // hyphen dropped, null gives an empty entry, 123456 is cut to 1234, zero is empty
            // unless the third argument is true, true gives X and false nothing, and 1234.567
            // formats as 1234.57 before being cut to six characters, 1234.5.
            Assert.Equal(new[] { "JOHNDOE/3*", "", "1234", "", "0", "X", "", "1234.5", "2.5" }, PDFPrinter.barcodeText);
        }

        [Fact]
        public void DateFormatWidensASixDigitYearFromItsDigits()
        {
            // Only the digits decide the year, 95 becoming 1995 and 25 becoming 2025, and the
            // trailing space or dot is dropped.
            Assert.Equal("07-04-1995", PDFPrinter.DateFormat("07-04-95 ", "MM-DD-YYYY"));
            Assert.Equal("07/04/2025", PDFPrinter.DateFormat("07/04/25.", "MM/DD/YYYY"));
        }

        [Theory]
        [InlineData("JOHN Q PUBLIC JR", "JOHN", "Q", "PUBLIC", "JR")]
        [InlineData("JOHN SMITH", "JOHN", "", "SMITH", "")]
        [InlineData("CHER", "CHER", "", "", "")]
        public void SplitNameGivesFirstMiddleLastAndSuffix(string name, string first, string middle, string last, string suffix)
        {
            string f = null, m = null, l = null, s = null;
            // One word fills only the first name and two words fill first and last, leaving the
            // other parts as empty strings rather than null.
            PDFPrinter.SplitName(name, ref f, ref m, ref l, ref s);
            Assert.Equal(new[] { first, middle, last, suffix }, new[] { f, m, l, s });
        }

        [Fact]
        public void PrintFEINPrintsAllNineDigits()
        {
            PDFPrinter.newPage();
            // The nine digits gain a hyphen after the second, and 12-3456789 must be the whole
            // page text.
            PDFPrinter.printFEIN(10, 5, "123456789", "fein", 0, 0);
            using (PdfDocument pdf = Close())
                Assert.Equal("12-3456789", pdf.GetPage(1).Text);
        }

        [Fact]
        public void BeneficiaryPercentagePrintsTheFloatAsGiven()
        {
            PDFPrinter.newPage();
            // The percentage must print with all the digits given, not rounded to a fixed number
            // of places.
            PDFPrinter.printBeneficiary("JANE DOE", "1 MAIN ST", "TOWN ST 12345", "123456789", 33.3333f, "", 500);
            using (PdfDocument pdf = Close())
                Assert.Contains(pdf.GetPage(1).GetWords(), w => w.Text == "33.3333");
        }

        [Fact]
        public void ParenthesisedNegativesDropTheMinusSign()
        {
            PDFPrinter.newPage();
            // With bParens on, each of the three calls prints -2500 as (2500) with no minus sign.
            PDFPrinter.bParens = true;
            PDFPrinter.printDNC(40, 5, -2500, "a", "0");
            PDFPrinter.printDNC(40, 6, -2500, "b");
            PDFPrinter.printDNCZ(40, 7, -2500, "c", "0");
            using (PdfDocument pdf = Close())
                Assert.Equal("(2500).(2500).(2500).", pdf.GetPage(1).Text);
        }

        [Fact]
        public void FillAllSamplesShowTheFieldLength()
        {
            PDFPrinter.newPage();
            // With fillAll on, fields print samples showing their length instead of the values,
            // five digits for printN and five letters for printA, and the SSN text field prints
            // differently once fillAllPreview is switched off.
            PDFPrinter.fillAll = true;
            PDFPrinter.printN(10, 5, "7", "n", 5);
            PDFPrinter.printA(10, 6, "a", "a", 5);
            PDFPrinter.printText(10, 7, "text", "SSN", 5);
            PDFPrinter.fillAllPreview = false;
            PDFPrinter.printText(10, 8, "text", "SSN", 5);
            using (PdfDocument pdf = Close())
                Assert.Equal("12345ABCDESSNXXXXXXX", pdf.GetPage(1).Text);
        }

        [Fact]
        public void SevenColumnLTKeepsAShortLastTitleOnOneLine()
        {
            PDFPrinter.newPage();
            PDFPrinter.lineiterator = 10;
            // A short last title must not be wrapped, so (Loss) keeps the same bottom edge as the
            // single-line title A.
            PDFPrinter.addSevenColumnLT("A", 10, "B", 20, "C", 30, "D", 40, "E", 50, "F", 60, "Gain (Loss)");
            using (PdfDocument pdf = Close())
            {
                var words = pdf.GetPage(1).GetWords().ToList();
                Assert.Equal(words.Single(w => w.Text == "A").BoundingBox.Bottom, words.Single(w => w.Text == "(Loss)").BoundingBox.Bottom, 1);
            }
        }
    }
}
