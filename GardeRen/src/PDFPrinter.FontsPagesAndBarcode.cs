using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using iTextSharp.text;
using iTextSharp.text.pdf;



namespace GardeRen
{
    public partial class PDFPrinter
    {
    //  Global PDF variables
        public static BaseFont       courier  = BaseFont.CreateFont("Courier", "Cp1252", false);
        public static BaseFont       bcourier = BaseFont.CreateFont("Courier-Bold", "Cp1252", false);
        public static BaseFont       checkbox = BaseFont.CreateFont("Helvetica-Bold", "Cp1252", false);
        public static BaseFont       helvetica= BaseFont.CreateFont("Helvetica", "Cp1252", false);
        public static BaseFont       ihelvetica= BaseFont.CreateFont("Helvetica-Oblique", "Cp1252", false);
        public static BaseFont       bhelvetica = BaseFont.CreateFont("Helvetica-Bold", "Cp1252", false);
        /// <summary>
        /// Arial is embedded and read from this path when the class is first used, else its metric twin
        /// Liberation Sans (fonts-liberation), so one must exist then; the other fonts are standard PDF
        /// fonts and are not embedded.
        /// </summary>
        public static BaseFont       arial    = BaseFont.CreateFont(File.Exists("C:\\Windows\\Fonts\\Arial.ttf") ? "C:\\Windows\\Fonts\\Arial.ttf" : "/usr/share/fonts/truetype/liberation/LiberationSans-Regular.ttf", "Cp1252", true);
        public static PdfSpotColor   Black    = new PdfSpotColor("Black", 0, BaseColor.Black);
        public static PdfSpotColor   Gray     = new PdfSpotColor("Gray", 0, BaseColor.LightGray);
        public static PdfSpotColor   Red      = new PdfSpotColor("Red", 0, BaseColor.Red);

        public static void PrintLineTotal(string sDescription, double total1, int total2, int total3, int total4, int total5, int total6)
        {
            cb.SetLineWidth(1.3f);
            // (linewidth * 5) / 2 - 3.6f is the left edge of column 0; the vertical value starts
            // at the page top because PDF y grows upward. The box spans rows lineiterator+1 to
            // lineiterator+3.
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - (lineiterator * lineheight) - 1 * lineheight);
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - (lineiterator * lineheight) - 3 * lineheight);
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider1 * linewidth, docsize.Height - (lineiterator * lineheight) - 1 * lineheight);
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider1 * linewidth, docsize.Height - (lineiterator * lineheight) - 3 * lineheight);
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider2 * linewidth, docsize.Height - (lineiterator * lineheight) - 1 * lineheight);
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider2 * linewidth, docsize.Height - (lineiterator * lineheight) - 3 * lineheight);
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider3 * linewidth, docsize.Height - (lineiterator * lineheight) - 1 * lineheight);
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider3 * linewidth, docsize.Height - (lineiterator * lineheight) - 3 * lineheight);
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider4 * linewidth, docsize.Height - (lineiterator * lineheight) - 1 * lineheight);
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider4 * linewidth, docsize.Height - (lineiterator * lineheight) - 3 * lineheight);
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider5 * linewidth, docsize.Height - (lineiterator * lineheight) - 1 * lineheight);
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider5 * linewidth, docsize.Height - (lineiterator * lineheight) - 3 * lineheight);
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider6 * linewidth, docsize.Height - (lineiterator * lineheight) - 1 * lineheight);
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider6 * linewidth, docsize.Height - (lineiterator * lineheight) - 3 * lineheight);
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - (lineiterator * lineheight) - 1 * lineheight);
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - (lineiterator * lineheight) - 3 * lineheight);
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - (lineiterator * lineheight) - 1 * lineheight);
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - (lineiterator * lineheight) - 1 * lineheight);
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - (lineiterator * lineheight) - 3 * lineheight);
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - (lineiterator * lineheight) - 3 * lineheight);

            // One Stroke call draws every path queued above, so all the lines share the 1.3 width.
            cb.Stroke();
            cb.SetFontAndSize(bhelvetica, 9);

            // lineiterator is raised before the text and again after it, so this total takes two
            // rows and the text sits inside the box.
            lineiterator++;
            printText(Element.ALIGN_LEFT, 4, lineiterator - 0.05f, sDescription, "sDescription");
            printDouble(divider2 - 0.5f, (lineiterator - 0.05f), total1, "###.000", "float");
            printNum(divider3 - 0.5f, (lineiterator - 0.05f), total2, "test");
            printNum(divider4 - 0.5f, (lineiterator - 0.05f), total3, "test");
            printNum(divider5 - 0.5f, (lineiterator - 0.05f), total4, "test");
            printNum(divider6 - 0.5f, (lineiterator - 0.05f), total5, "test");
            printNum(76.5f, (lineiterator - 0.05f), total6, "test");
            lineiterator++;
        }

        public static void PrintOneColumnTotal(string sDescription, int total)
        {
            cb.SetLineWidth(1.3f);

            // The box is one row high, and lineiterator moves on by one after the text.
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - (lineiterator * lineheight) - 1 * lineheight);
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - (lineiterator * lineheight) - 2 * lineheight);
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - (lineiterator * lineheight) - 1 * lineheight);
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - (lineiterator * lineheight) - 2 * lineheight);
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - (lineiterator * lineheight) - 1 * lineheight);
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - (lineiterator * lineheight) - 1 * lineheight);
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - (lineiterator * lineheight) - 2 * lineheight);
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - (lineiterator * lineheight) - 2 * lineheight);

            cb.Stroke();
            cb.SetFontAndSize(bhelvetica, 9);

            printText(Element.ALIGN_LEFT, 4, lineiterator - 0.05f, sDescription, "sDescription");
            printNum(76.5f, (lineiterator - 0.05f), total, "total");
            lineiterator++;
        }

    ///<summary>
    ///<para> Adds the grey text background for proposed forms </para>
    /// </summary>
        public static void printWaterMark(string text, bool mark)
        {
            if (mark)
            {
                // SaveState and RestoreState keep the gray fill and the 48 point size from
                // carrying over to later text on the page.
                cb.SaveState();
                cb.SetColorFill(Gray, 1.0f);
                cb.SetFontAndSize(bhelvetica, 48);
                cb.BeginText();
                // ALIGN_CENTER centers the text at column 40, and 52.3 is the rotation in degrees,
                // which gives the diagonal mark.
                cb.ShowTextAligned(Element.ALIGN_CENTER, text, ((linewidth * 5) / 2 - 3.6f) + (40f * linewidth), docsize.Height - (32f * lineheight) - (2 * lineheight - 2), 52.3f);
                cb.EndText();
                cb.RestoreState();
            }
        }

        public static string Mask(string ssn)
        {
            if (!string.IsNullOrEmpty(ssn))
            {
                Regex regex = new Regex("[^-]");
                // Only the characters before the last four are masked, and hyphens among them are
                // kept, so a formatted number keeps its shape.
                string first_part = Left(ssn, ssn.Length - 4);
                string last_part = Right(ssn, 4);
                first_part = regex.Replace(first_part, "X");
                return first_part + last_part;
            }
            else
            {
                return "";
            }
        }

    ///<summary>
    ///<para>Special case for SSN, masks all but the last four digits and prints it in three groups as though there were boxes on the form.</para>
    /// </summary>
        public static void printSSN(float x, float y, string ssn, string var, float spacing = 0f)
        {
            cb.BeginText();
            // In testing mode the variable name is printed in place of the number, so a layout can
            // be checked without real data.
            if (!testing && !string.IsNullOrEmpty(ssn))
            {
                ssn= Mask(ssn);
                // Only letters and digits survive, so the X marks from Mask stay and the hyphens
                // go, leaving the groups to be placed by position alone.
                Regex regex = new Regex("[^a-zA-Z0-9]");             // identifies non-alphanumeric characters
                ssn = regex.Replace(ssn, "");                       // removes non alphanumeric characters
                // The SSN must still hold nine characters after masking and stripping, or
                // Substring throws; "123-45-6789" prints as XXX, XX and 6789.
                cb.ShowTextAligned(Element.ALIGN_LEFT, ssn.Substring(0,3), (linewidth * 5) / 2    - 3.6f + x * linewidth,                   docsize.Height - y * lineheight - (2 * lineheight - 2), 0);
                // The second group starts 3 columns after x and the third 5 columns after x;
                // spacing widens each gap so the groups can line up with printed boxes.
                cb.ShowTextAligned(Element.ALIGN_LEFT, ssn.Substring(3,2), (linewidth * 5) / 2    - 3.6f + (x + 3 + spacing) * linewidth,     docsize.Height - y * lineheight -(2 * lineheight - 2), 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, ssn.Substring(5,4), (linewidth * 5) / 2    - 3.6f + (x + 5 + (2 * spacing)) * linewidth, docsize.Height - y * lineheight - (2 * lineheight - 2), 0);
            }
            else if (testing)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, var, (linewidth * 5) / 2 - 3.6f + x * linewidth, docsize.Height - y * lineheight - (2 * lineheight - 2), 0);
            }
            cb.EndText();
        }

        public static string FormatSSN(string s)                   // Formats SSN so it has hyphens after the third and fifth digit
        {
            string sDigits = NumOnly(s);                            // removes non-numeric characters
            if (sDigits.Length == 9)
                return Left(sDigits, 3) + "-" + Mid(sDigits, 3, 2) + "-" + Right(sDigits, 4);
            else return s;                                     // does not change input if it is not 9 digits
        }

    ///<summary>
    ///<para>Outputs a new page and begins the template for the new page to the PDF Filestream </para>
    /// </summary>
        public static void newPage(string form, string formName, int pageNumber)
        { // overload 1 imports and AddTemplates the appropriate FORM.PDF
            document.NewPage();

            // cb is taken again after NewPage, and the fill color and font are set again each
            // time, so every page starts from black 12 point Courier.
            cb = writer.DirectContent;        // line 1
            cb.SetColorFill(Black, 1.0f);
            cb.SetFontAndSize(courier, 12);
            if (File.Exists(form))
            {
                // reader is replaced on each call. The template is drawn before any field text, so
                // later text lands on top of the form.
                reader = new PdfReader(form);
                PdfImportedPage page1 = writer.GetImportedPage(reader, pageNumber);
                cb.AddTemplate(page1, 0, 0);
            }
            else printWaterMark("" + formName + " HAS NOT BEEN RELEASED", true);
        }

        public static void newPage()
        { // overload 2 just begins new page
            document.NewPage();

            cb = writer.DirectContent;        // line 1
            cb.SetColorFill(Black, 1.0f);
            cb.SetFontAndSize(courier, 12);
        }

        public static List<String> barcodeText = new List<String>();

        /// <summary>
        /// Every call adds exactly one entry, even for empty input, so each field keeps its fixed
        /// place in barcodeText.
        /// </summary>
        public static void AddToBarcode(string item, int length)   // fixed length strings (e.g. SSN). Checks for Null values.
        {
            if (!string.IsNullOrEmpty(item))
            {
                item = item.ToUpper();                              // converts item to upper case
                // Upper case comes first, so lower-case letters are kept instead of being removed
                // by the filter.
                Regex regex = new Regex("[^A-Z0-9 /*]");                // identifies characters that cannot be converted to barcode
                item = regex.Replace(item, "");                     // removes unreadable characters (for barcode purposes)
                barcodeText.Add(Left(item, length));
            }
            else barcodeText.Add("");

        }

        public static  void AddToBarcode(int item, int length, bool zeroes = false)     // overload for integers
        {
            // Zero counts as a missing value and gives an empty entry unless zeroes is set.
            if (item != 0) barcodeText.Add(Left(item.ToString(), length));
            else
            {
                if (zeroes) barcodeText.Add("0");                  // overloaded to allow for zeroes if desired
                else barcodeText.Add("");
            }
        }


        public static void AddToBarcode(bool item, int length)     // overload for boolean values
        {
              // A length of 0 gives an empty entry, and any length above 1 throws because "X" has
              // only one character.
              if (item) barcodeText.Add(("X").Substring(0, length));         // adds X for true value
              else barcodeText.Add("");                            // adds blank for false value
        }


        public static void AddToBarcode(float item, string format, int length)    // overload for floats
        {
            // ToString(format) follows the current culture, so the decimal separator can change
            // from one machine to another.
            barcodeText.Add(Left(item.ToString(format), length));             // converts float to the specified string then adds it
        }

        public static void AddToBarcode(double item, string format, int length)    // overload for doubles
        {
            barcodeText.Add(Left(item.ToString(format), length));             // converts double to the specified string then adds it
        }


    ///<summary>
    ///<para>Imports logo as jpeg or bmp to the PDF Filestream </para>
    /// </summary>
        public static void printJPEG(float x, float y, String filepath)
        {
            iTextSharp.text.Image logo = iTextSharp.text.Image.GetInstance(filepath);
            // The image is placed by its lower-left corner, so y + 1 sets its bottom edge one row
            // below the text baseline row y.
            logo.SetAbsolutePosition((linewidth * 5) / 2 - 3.6f + x * linewidth, docsize.Height - (y + 1) * lineheight);
            cb.AddImage(logo);
        }

        public static void printBMP(float x, float y, String filepath)
        {
            iTextSharp.text.Image logo = iTextSharp.text.Image.GetInstance(filepath);
            logo.SetAbsolutePosition((linewidth * 5) / 2 - 3.6f + x * linewidth, docsize.Height - (y + 1) * lineheight);
            cb.AddImage(logo);
        }

    ///<summary>
    ///<para>Converts MM/DD/YYYY to YYYYMMDD </para>
    /// </summary>
        public static string DTOS(string d1)
        {
            // This needs exactly two-digit month and day; "04/15/2013" becomes "20130415".
            return d1.Substring(6, 4) + d1.Substring(0, 2) + d1.Substring(3, 2);
        }

    ///<summary>
    ///<para>Returns number of days between two M/D/YYYY dates </para>
    /// </summary>
        public static int Days(string d1, string d2)
        {
            // A null date gives 0 instead of throwing. DateTime.Parse uses the current culture and
            // throws on text it cannot read.
            if (d1 == null || d2 == null) return 0;
            else
            {
                DateTime firstDate = DateTime.Parse(d1);
                DateTime secondDate = DateTime.Parse(d2);
                TimeSpan days = secondDate - firstDate;
                // The result is negative when d2 comes before d1, and only whole days count.
                return days.Days;
            }
        }

    ///<summary>
    ///<para>Splits a full name into first, middle, last, and suffix</para>
    /// </summary>
        public static void SplitName(string sName, ref string sFirst, ref string sMiddle, ref string sLast, ref string sSuffix)
        {
            // On null the ref outputs keep whatever they held before; on any other input all four
            // are cleared first.
            if (sName == null) return;
            int i = sName.IndexOf(' ');
            sFirst = "";
            sLast = "";
            sMiddle = "";
            sSuffix = "";
            if (i != -1)                                             // looks for first names
            {
                sFirst = Left(sName, i);
                sName = Mid(sName, i);
                sName = sName.TrimStart();
                // A single character followed by a space is taken as a middle initial.
                if (Mid(sName, 1, 1) == " ")                        // if a MI is detected via the presence of a space
                {
                    sMiddle = Left(sName, 1);
                    sLast = Mid(sName, 2);
                    sLast = sLast.TrimStart();
                }
                else                                                // else no MI is detected
                {
                    sLast = sName;
                    sLast = sLast.TrimStart();
                }
                // Any text after a space in the remaining last name is treated as a suffix.
                i = sLast.IndexOf(' ');                             // looks for last name suffixes (e.g. JR, SR, II, etc)
                if (i != -1)
                {
                    sSuffix = Mid(sLast, i).TrimStart();
                    sLast = Left(sLast, i);
                }
            }
            else sFirst = sName;
        }

    ///<summary>
    ///<para>Global printing parameter, if the parentheses around negative numbers are desired</para>
    /// </summary>
        public static bool bParens = false;
        public static bool bPrintZeros = false;

    ///<summary>
    ///<para>Global printing parameters, to signify many characters to print</para>
    /// <para>fillAllInt, fillAllFormat, fillAllFloat, fillAllFloatFormat, and fillAllStr are formatted appropriately to signify the most possible characters in its position</para>
    /// </summary>
        public static int fillAllInt = 99999999;
        /// <summary>
        /// The fillAll values fill a field with as many characters as it can hold, to check layout.
        /// </summary>
        public static string fillAllFormat = "9999999999";
        public static string fillAllFloatFormat = "999.9999";
        public static string fillAllStr = "X";
        public static double fillAllFloat = 1.239999;

    ///<summary> 
    ///<para> format for integers, sometimes used as TEST FORMAT </para>
    /// </summary>
        public static string sIntegerFormat = "###########0";

    ///<summary>
    ///<para> Needed for printing in Schedule E </para>
    /// </summary>
        public static int schELine = 1;

    ///<summary> 
    ///<para> Tax Year Markers, actual strings </para>
    /// </summary>
        public static string sLongTaxYear = "2013";
        /// <summary>
        /// These year strings are fixed values and do not come from the form data.
        /// </summary>
        public static string sShortTaxYear = "13";

    ///<summary> 
    ///<para> Document Specific Options Markers, if unused, = -1 </para>
    /// </summary>
        public static int iSelected = -1;
    }
}
