/*
 * Holds the shared drawing state and helpers that fill a character-grid form on a PDF page through
 * iTextSharp. The string helpers clean, uppercase and cut field values to fixed widths. The print
 * methods turn a grid column x and row y into page points and draw text, numbers, check marks and
 * filled ovals on the shared content byte cb. Every field is static, so all callers share one
 * page, one cb and one set of modes; cb and docsize must be set, and a font chosen on cb, before
 * any print method runs, since only the check box and yes/no methods choose a font themselves.
 * Each print method picks what to draw from the modes: testing draws the var label, fillAll draws
 * sample values, and otherwise the real value is drawn.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.codec;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace GardeRen
{
    public partial class PDFPrinter
    {
        public static Document document = null;
        public static PdfWriter writer = null;
        public static PdfReader reader = null;
        public static bool printgrid = false;
        /// <summary>
        /// Page rectangle whose Height is the top edge that row positions are measured down from;
        /// every print method reads it, so it must be set before drawing.
        /// </summary>
        public static Rectangle docsize = null;
        /// <summary>
        /// Content layer all print methods draw on. Each method opens and closes its own text block
        /// with BeginText and EndText, so the methods can be called in any order.
        /// </summary>
        public static PdfContentByte cb = null;
        /// <summary>
        /// Height in points of one grid row. Text on row y gets its baseline at docsize.Height -
        /// 11.7y - 21.4, so on a 792-point Letter page row 0 sits at 770.6 and row 10 at 653.6.
        /// </summary>
        public static float lineheight = (float)11.7;
        /// <summary>
        /// Width in points of one grid column, one 12 point Courier character. With it, grid column x
        /// lands at 14.4 + 7.2x points from the left edge, so x = 10 gives 86.4 and the 82 columns of
        /// printGrid span a Letter page.
        /// </summary>
        public static float linewidth = (float)7.2;
        /// <summary>
        /// When true, the print methods draw the var label passed to them instead of the data, and
        /// CharKeep and NumericAndHyphenOnly stop filtering and pass input through.
        /// </summary>
        public static bool testing = false;
        /// <summary>
        /// When true, printText(x, y, text, var, length), printA, printN, printNum, printNC2,
        /// printD, printCA, printNumf, printFloat and the five-argument printCheckBox draw sample
        /// content in place of the data: padded labels, letter or digit runs, or the class's
        /// fillAllStr, fillAllInt, fillAllFormat and fillAllFloatFormat values. The other print
        /// methods do not read it.
        /// </summary>
        public static bool fillAll = false;
        /// <summary>
        /// Read only in fillAll mode by printText(x, y, text, var, length), printNum and printNumf:
        /// true draws the var label, padded with X where a length is given, and false draws
        /// fillAllStr or fillAllInt.
        /// </summary>
        public static bool fillAllPreview = true;
        public static float lineiterator = 0;
        public static float divider1, divider2, divider3, divider4, divider5, divider6, divider7, divider8;
        public static string docTitle = "", lastTitleBreak = "";
        public static string Name;
        public static string Num;

        /// <summary>
        /// Entry point of a native print library. The license strings are marshalled explicitly as
        /// ANSI (LPStr); filename and password get DllImport's default string marshalling, which is
        /// also ANSI because no CharSet is set.
        /// </summary>
        [DllImport("wPDFViewPlus03.dll")]
        public static extern int pdfPrint(string filename, string password, [MarshalAs(UnmanagedType.LPStr)]string license_name, [MarshalAs(UnmanagedType.LPStr)] string license_key, int license_code, [MarshalAs(UnmanagedType.LPStr)]string options);

        /// <summary>
        /// Right-justifies s in a field of n characters, e.g. PadLeft("42", 5) gives "   42" and
        /// PadLeft("123456", 4) gives "1234". Unlike Left it reads s.Length first, so a null s
        /// throws.
        /// </summary>
        public static string PadLeft(string s, int n)
        {
            int str_len = s.Length;

            // Checks the length of input string (s) 
            // If str_len is greater, return fixed width string from left 
            if (str_len == n)
                return s;
            else if (str_len > n)
                return Left(s, n);

            // Else return String by padding spaces. 
            // The + operator concatenates 
            // padding with original string. 
            else
                return new string(' ', n - str_len) + s;
        }

        /// <summary>
        /// First length characters of input, or all of it when shorter, e.g. Left("ABCDEF", 4)
        /// gives "ABCD"; null and empty both come back as "", so callers can pass unchecked field
        /// values.
        /// </summary>
        public static string Left(string input, int length)
        {
            if (string.IsNullOrEmpty(input))
                return "";
            else
            {
                if (input.Length < length)
                {
                    return input;
                }
                else
                {
                    return input.Substring(0, length);
                }
            }
        }

        /// <summary>
        /// Last length characters, e.g. Right("ABCDEF", 2) gives "EF"; null or empty input gives ""
        /// and a shorter input comes back whole.
        /// </summary>
        public static string Right(string input, int length)
        {
            if (string.IsNullOrEmpty(input))
                return "";
            else
            {
                if (input.Length > length)
                {
                    return input.Substring(input.Length - length);
                }
                else
                {
                    return input;
                }
            }
        }

        /// <summary>
        /// Zero-based substring that never runs past the end: a start beyond the last index gives
        /// "" and a length that overruns is clipped, e.g. Mid("ABCDEF", 4, 5) gives "EF" and
        /// Mid("ABC", 3, 1) gives "".
        /// </summary>
        public static string Mid(string input, int start, int length)
        {
            if (string.IsNullOrEmpty(input) || start > input.Length - 1)
                return "";
            else
            {
                if (input.Length - start < length)
                {
                    return input.Substring(start, input.Length - start);
                }
                else
                {
                    return input.Substring(start, length);
                }
            }
        }
        /// <summary>
        /// Tail of s from zero-based index i, e.g. Mid("THE ACME", 4) gives "ACME"; the index is
        /// not one-based. For non-empty s, i must lie between 0 and s.Length, or Substring throws.
        /// </summary>
        public static string Mid(string s, int i)
        { // VisualBasic MID() function for csharp
            if (string.IsNullOrEmpty(s))
                return "";
            else
            {
                int maxLength = s.Length - i + 1;//Maximum length without raising error
                if (s.Length - i < maxLength)
                {
                    return s.Substring(i, s.Length - i);
                }
                else
                {
                    return s.Substring(i, maxLength);
                }
            }

        }

        /// <summary>
        /// Replaces every occurrence of r1 with r2, returning "" rather than null for null or empty
        /// s.
        /// </summary>
        public static string CharSwap(string s, string r1, string r2)
        {
            if (string.IsNullOrEmpty(s))
                return "";
            else
            {
                return s.Replace(r1, r2);
            }
        }

        /// <summary>
        /// True when every character is a digit or a hyphen, so "12-3456789" passes and "12
        /// 3456789" fails. An empty string passes, and in testing mode the check is skipped and
        /// true comes back. Outside testing a null sIn throws in the loop, and char.IsDigit also
        /// accepts non-ASCII decimal digits.
        /// </summary>
        public static bool NumericAndHyphenOnly(string sIn)
        {
            bool boolReturn = true;
            if (!testing)
            {
                foreach (char c in sIn)
                {
                    if (!char.IsDigit(c) && (c != '-'))
                    {
                        boolReturn = false;
                    }
                }
            }
            return boolReturn;
        }

        /// <summary>
        /// Builds a four-character key from a name: uppercase it, drop a leading "THE ", keep only
        /// A–Z, 0–9 and "&amp;", then take four. For example "The Smith &amp; Co" becomes "SMITH
        /// &amp; CO", then "SMITH&amp;CO", then "SMIT". In testing mode CharKeep filters nothing,
        /// so "Al Co" yields "AL C" instead of "ALCO".
        /// </summary>
        public static string NameControl(string sLast)
        {
            if (!string.IsNullOrEmpty(sLast))
            {
                sLast = sLast.ToUpper();
                // The four-character test includes the space, so "THEODORE" keeps its THE and
                // gives "THEO"; Mid(sLast, 4) then skips exactly those four characters.
                if (Left(sLast, 4) == "THE ")
                    sLast = PDFPrinter.Mid(sLast, 4);
                return Left(CharKeepAN(sLast, "&"), 4);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Keeps only characters char.IsDigit accepts, e.g. "(555) 123-4567" gives "5551234567";
        /// null or empty gives "".
        /// </summary>
        public static string NumOnly(string input)
        {
            if (string.IsNullOrEmpty(input))
                return "";
            else
                return new string(input.Where(char.IsDigit).ToArray());
        }

        /// <summary>
        /// Keeps ASCII letters and spaces, dropping accented letters and everything else, and
        /// uppercases afterwards if asked, e.g. "O'Neil Jr." gives "ONeil Jr" or, with toUpper,
        /// "ONEIL JR".
        /// </summary>
        public static string AlphaOnly(string input, bool toUpper = false)
        {
            if (string.IsNullOrEmpty(input))
                return "";
            else
            {
                Regex rgx = new Regex("[^a-zA-Z ]");
                if (toUpper)
                    return rgx.Replace(input, "").ToUpper();
                else
                    return rgx.Replace(input, "");
            }
        }

        /// <summary>
        /// Keeps ASCII letters and digits only, without spaces, so "A-1 B" gives "A1B"; case is
        /// left as given.
        /// </summary>
        public static string AlphaNumOnly(string input)
        {
            if (string.IsNullOrEmpty(input))
                return "";
            else
                return Regex.Replace(input, "[^A-Za-z0-9]", "");
        }

        /// <summary>
        /// Removes every character not listed in sKeep by matching the class [^sKeep]. The match is
        /// case-sensitive, so CharKeep("abc", "ABC") gives "". sKeep goes into the class without
        /// escaping, so a '\\' or ']', or a '-' placed between two characters, can be read as class
        /// syntax rather than kept literally. In testing mode the input comes back unfiltered.
        /// </summary>
        public static string CharKeep(string input, string sKeep)
        {
            if (string.IsNullOrEmpty(input))
                return "";
            else if (testing)
                return input;
            else
                return Regex.Replace(input, "[^" + sKeep + "]", "");
        }

        /// <summary>
        /// Keeps uppercase A–Z, digits and the extra characters in sKeep; lowercase letters are
        /// removed, e.g. CharKeepAN("ab12", "") gives "12", so NameControl uppercases before
        /// calling it.
        /// </summary>
        public static string CharKeepAN(string sIn, string sKeep)
        { return CharKeep(sIn, "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789" + sKeep); }

        /// <summary>
        /// Uppercases, then keeps only A–Z and 0–9, e.g. "ab-12 c" gives "AB12C". Null passes
        /// through as null, unlike Left, CharKeep and most other helpers, which return "", so
        /// callers must handle a null result.
        /// </summary>
        public static string ELFFormatAN(string sIn)
        {
            if (sIn == null)
            {
                return sIn;
            }
            else return CharKeep(sIn.ToUpper(), "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789");
        }

        /// <summary>
        /// Same filter plus the characters in sKeep, e.g. with sKeep "-" the value "ab-12" gives
        /// "AB-12".
        /// </summary>
        public static string ELFFormatAN(string sIn, string sKeep)
        {
            if (sIn == null)
            {
                return sIn;
            }
            else return CharKeep(sIn.ToUpper(), "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789" + sKeep);
        }

        /// <summary>
        /// Filters as above, then keeps the first length characters: ("12-34 ab", 5) gives "1234AB"
        /// and then "1234A".
        /// </summary>
        public static string ELFFormatAN(string sIn, int length)
        {
            if (sIn == null)
            {
                return sIn;
            }
            else
            {
                return (PDFPrinter.Left(CharKeep(sIn.ToUpper(), "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789"), length));
            }
        }

        /// <summary>
        /// Filters with the extra sKeep characters before cutting, so ("12-34 ab", 5, "-") gives
        /// "12-34AB" and then "12-34".
        /// </summary>
        public static string ELFFormatAN(string sIn, int length, string sKeep)
        {
            if (sIn == null)
            {
                return sIn;
            }
            else
            {
                return (PDFPrinter.Left(CharKeep(sIn.ToUpper(), "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789" + sKeep), length));
            }
        }

        /// <summary>
        /// Turns each parenthesis into a space rather than deleting it, so "(555)123-4567" becomes
        /// " 555 123-4567" with its length unchanged; null gives "".
        /// </summary>
        public static string PhoneDeleteParan(string sIn)
        {
            string sRetval = CharSwap(sIn, "(", " ");
            sRetval = CharSwap(sRetval, ")", " ");
            return sRetval;
        }

        /// <summary>
        /// Resets the eight divider positions and the two title strings; cb, docsize, the modes and
        /// lineiterator keep their values.
        /// </summary>
        public static void clear()
        {
            divider1 = 0;
            divider2 = 0;
            divider3 = 0;
            divider4 = 0;
            divider5 = 0;
            divider6 = 0;
            divider7 = 0;
            divider8 = 0;
            docTitle = "";
            lastTitleBreak = "";
        }

        /// <summary>
        /// Draws text left-aligned, starting at column x with its baseline on row y, whatever the
        /// testing and fillAll modes, in whatever font is current on cb.
        /// </summary>
        public static void printText(float x, float y, string text)
        {
            cb.BeginText();
            // Horizontal: 7.2 × 2.5 − 3.6 + 7.2x = 14.4 + 7.2x points. Vertical: Height − 11.7y −
            // (23.4 − 2) = Height − 11.7y − 21.4, so column 10, row 10 on a 792-point page lands
            // at (86.4, 653.6). Most text methods below repeat these two expressions.
            cb.ShowTextAligned(Element.ALIGN_LEFT, (text), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            cb.EndText();
        }

        public static void printText(int align, float x, float y, string text)
        {
            // Returning before BeginText means a null value leaves no empty text block in the
            // stream.
            if (text == null)
                return;
            cb.BeginText();
            cb.ShowTextAligned(align, (text), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            cb.EndText();
        }

        /// <summary>
        /// Draws text with the given Element alignment, or the var label when testing; outside
        /// testing a null text draws nothing, though the empty text block is still written.
        /// </summary>
        public static void printText(int align, float x, float y, string text, string var)
        {
            cb.BeginText();
            if (!testing && text != null)
                cb.ShowTextAligned(align, (text), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            else if (testing)
                cb.ShowTextAligned(align, (var), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            cb.EndText();
        }

        /// <summary>
        /// Like the overload above, but both the value and the label are cut to length characters
        /// by Left, e.g. length 3 turns "ABCDE" into "ABC".
        /// </summary>
        public static void printText(int align, float x, float y, string text, string var, int length)
        {
            cb.BeginText();
            if (!testing && text != null)
                cb.ShowTextAligned(align, Left(text, length), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            else if (testing)
                cb.ShowTextAligned(align, Left(var, length), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            cb.EndText();
        }

        /// <summary>
        /// Centres text on column x rather than starting there; it has no null check and no testing
        /// or fillAll handling.
        /// </summary>
        public static void printTextCenter(float x, float y, string text)
        {
            cb.BeginText();
            cb.ShowTextAligned(Element.ALIGN_CENTER, (text), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            cb.EndText();
        }

        /// <summary>
        /// Left-aligned form of the text-or-label overload: var when testing, else text when it is
        /// not null.
        /// </summary>
        public static void printText(float x, float y, string text, string var)
        {
            cb.BeginText();
            if (!testing && text != null)
                cb.ShowTextAligned(Element.ALIGN_LEFT, (text), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            else if (testing)
                cb.ShowTextAligned(Element.ALIGN_LEFT, (var), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            cb.EndText();
        }

        /// <summary>
        /// In fillAll mode the label, or fillAllStr outside the preview, is padded with X to length
        /// and drawn, e.g. ("SSN", 5) shows "SSNXX". This branch ignores text, and in the preview it
        /// throws if var is null.
        /// </summary>
        public static void printText(float x, float y, string text, string var, int length)
        {
            cb.BeginText();
            if (fillAll)
            {
                if (!fillAllPreview)
                    var = fillAllStr;
                // Taking care of lengths that are too short
                if (var.Length < length)
                    var = var.PadRight(length, 'X');
                // Left only matters when var is longer than length, e.g. "ACCOUNT" at length 4
                // draws "ACCO". The testing branch below draws var uncut, and the last branch cuts
                // the real text.
                cb.ShowTextAligned(Element.ALIGN_LEFT, Left(var, length), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            }
            else if (testing)
                cb.ShowTextAligned(Element.ALIGN_LEFT, var, linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            else if (!testing && text != null)
                cb.ShowTextAligned(Element.ALIGN_LEFT, Left(text, length), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            cb.EndText();
        }

        /// <summary>
        /// Draws an alphabetic field. In fillAll mode it shows var padded with X when testing,
        /// otherwise the first length letters of a 104-letter A–Z run, e.g. length 30 gives A to Z
        /// then "ABCD". Without fillAll, testing draws var uncut and normal mode draws text cut to
        /// length.
        /// </summary>
        public static void printA(float x, float y, string text, string var, int length)
        {
            cb.BeginText();
            if (fillAll)
            {
                // var must not be null here, and outside testing length must not exceed 104 or
                // Substring throws.
                if (testing)
                    text = var.PadRight(length, 'X');
                else
                    text = new string("ABCDEFGHIJKLMNOPQRSTUVWXYZ" + "ABCDEFGHIJKLMNOPQRSTUVWXYZ" + "ABCDEFGHIJKLMNOPQRSTUVWXYZ" + "ABCDEFGHIJKLMNOPQRSTUVWXYZ").Substring(0, length);
                cb.ShowTextAligned(Element.ALIGN_LEFT, Left(text, length), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            }
            else if (testing)
                cb.ShowTextAligned(Element.ALIGN_LEFT, var, linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            else if (!testing && text != null)
                cb.ShowTextAligned(Element.ALIGN_LEFT, Left(text, length), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            cb.EndText();
        }

        /// <summary>
        /// Numeric twin of printA: in fillAll mode outside testing it draws the first length
        /// characters of "1234567890" repeated four times, e.g. length 12 gives "123456789012";
        /// length may not exceed 40.
        /// </summary>
        public static void printN(float x, float y, string text, string var, int length)
        {
            cb.BeginText();
            if (fillAll)
            {
                if (testing)
                    text = var.PadRight(length, 'X');
                else
                    text = new string("1234567890" + "1234567890" + "1234567890" + "1234567890").Substring(0, length);
                cb.ShowTextAligned(Element.ALIGN_LEFT, Left(text, length), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            }
            else if (testing)
                cb.ShowTextAligned(Element.ALIGN_LEFT, var, linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            else if (!testing && text != null)
                cb.ShowTextAligned(Element.ALIGN_LEFT, Left(text, length), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            cb.EndText();
        }

        /// <summary>
        /// Draws text rotated 90 degrees, reading upward. The anchor shifts to column x + 1 and row
        /// y − 1: 14.4 + 7.2(x + 1) across and Height − 11.7y − 9.7 up, one column right of and one
        /// row above printText's anchor for the same x and y.
        /// </summary>
        public static void printText90(int align, float x, float y, string text, string var)
        {
            cb.BeginText();
            if (!testing && text != null)
                cb.ShowTextAligned(align, (text), linewidth * (float)2.5 - (float)3.6 + (x + 1) * linewidth, docsize.Height - (y - 1) * lineheight - ((2 * lineheight) - (float)2), 90);
            else if (testing)
                cb.ShowTextAligned(align, (var), linewidth * (float)2.5 - (float)3.6 + (x + 1) * linewidth, docsize.Height - (y - 1) * lineheight - ((2 * lineheight) - (float)2), 90);
            cb.EndText();
        }

        /// <summary>
        /// Left-aligned form of the rotated draw, with the same anchor shift.
        /// </summary>
        public static void printText90(float x, float y, string text, string var)
        {
            cb.BeginText();
            if (!testing && text != null)
                cb.ShowTextAligned(Element.ALIGN_LEFT, (text), linewidth * (float)2.5 - (float)3.6 + (x + 1) * linewidth, docsize.Height - (y - 1) * lineheight - ((2 * lineheight) - (float)2), 90);
            else if (testing)
                cb.ShowTextAligned(Element.ALIGN_LEFT, (var), linewidth * (float)2.5 - (float)3.6 + (x + 1) * linewidth, docsize.Height - (y - 1) * lineheight - ((2 * lineheight) - (float)2), 90);
            cb.EndText();
        }

        /// <summary>
        /// Draws an integer right-aligned so its last character ends at column x. Normal mode
        /// formats with "n0", meaning thousands separators and no decimals in the current culture,
        /// e.g. 1234567 gives "1,234,567" under en-US, and leaves zero blank.
        /// </summary>
        public static void printNum(float x, float y, int num, string var)
        {
            cb.BeginText();
            if (fillAll)
            {
                // The preview draws the label as is; otherwise fillAllInt replaces num.
                if (fillAllPreview)
                    cb.ShowTextAligned(Element.ALIGN_RIGHT, var, linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
                else
                {
                    num = fillAllInt;
                    cb.ShowTextAligned(Element.ALIGN_RIGHT, string.Format("{0:n0}", num), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
                }
            }
            else if (!testing)
            {
                if (num != 0)
                    cb.ShowTextAligned(Element.ALIGN_RIGHT, string.Format("{0:n0}", num), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            }
            else
                cb.ShowTextAligned(Element.ALIGN_RIGHT, var, linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            cb.EndText();
        }

        /// <summary>
        /// Same as printNum, except that in fillAll preview the label is padded with X to length,
        /// e.g. "AMT" at 6 gives "AMTXXX"; the formatted number itself is never cut to length.
        /// </summary>
        public static void printNum(float x, float y, int num, string var, int length)
        {
            cb.BeginText();
            if (fillAll)
            {
                if (fillAllPreview)
                    cb.ShowTextAligned(Element.ALIGN_RIGHT, var.PadRight(length, 'X'), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
                else
                {
                    num = fillAllInt;
                    cb.ShowTextAligned(Element.ALIGN_RIGHT, string.Format("{0:n0}", num), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
                }
            }
            else if (!testing)
            {
                if (num != 0)
                    cb.ShowTextAligned(Element.ALIGN_RIGHT, string.Format("{0:n0}", num), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            }
            else
                cb.ShowTextAligned(Element.ALIGN_RIGHT, var, linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            cb.EndText();
        }

        /// <summary>
        /// Right-aligned integer with plain ToString and no separators, e.g. 1234567 gives
        /// "1234567" and −42 gives "-42". Zero is blank outside testing, and fillAll is not
        /// consulted.
        /// </summary>
        public static void printNC(float x, float y, int num, string var)
        {
            cb.BeginText();
            if (!testing && num != 0)
                cb.ShowTextAligned(Element.ALIGN_RIGHT, num.ToString(), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            else if (testing)
                cb.ShowTextAligned(Element.ALIGN_RIGHT, var, linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            cb.EndText();
        }
        /// <summary>
        /// Right-aligned integer cut to length digits, with negatives in parentheses when bParens
        /// is set, e.g. −42 gives "(42)". Left keeps the leading digits, so 123456 at length 4
        /// draws "1234".
        /// </summary>
        public static void printNC2(float x, float y, int num, string var, int length)
        {
            // This zero check runs before any mode test, so with bPrintZeros off a zero draws
            // nothing even when testing or fillAll is on.
            if (num == 0 && !bPrintZeros)
                return;
            string sSample = "1234567890";
            cb.BeginText();
            // The first else belongs to the inner if (testing); the later else if (testing)
            // belongs to this outer condition, so it draws var when testing without fillAll.
            // Testing with fillAll draws "1234567890" cut to length instead, and a zero reaching
            // here outside both modes draws nothing.
            if ((!testing && num != 0) || fillAll)
                if (testing)
                    cb.ShowTextAligned(Element.ALIGN_RIGHT, Left(sSample, length), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
                else
                {
                    // With fillAll on and testing off, this path draws the real num, not a sample.
                    if (bParens && num < 0)
                    {
                        cb.ShowTextAligned(Element.ALIGN_RIGHT, "(" + Left((num * -1).ToString(), length) + ")", linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
                    }
                    else
                        cb.ShowTextAligned(Element.ALIGN_RIGHT, Left(num.ToString(), length), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
                }
            else if (testing)
                cb.ShowTextAligned(Element.ALIGN_RIGHT, var, linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            cb.EndText();
        }
        /// <summary>
        /// Right-aligned integer with "n0" separators and optional parentheses for negatives. Its
        /// zero check runs only outside testing, and in normal mode zero never draws, even with
        /// bPrintZeros on, because of the num != 0 test below.
        /// </summary>
        public static void printD(float x, float y, int num, string var, int length = 8)
        {
            if (num == 0 && !bPrintZeros && !testing)
                return;
            cb.BeginText();
            // Outside testing, fillAll formats the real num with fillAllFormat rather than a
            // sample value.
            if (fillAll)
            {
                if (testing)
                {
                    // var is a string, so the n0 format has no effect and the label is drawn as
                    // is.
                    cb.ShowTextAligned(Element.ALIGN_RIGHT, string.Format("{0:n0}", var), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
                }
                else
                    cb.ShowTextAligned(Element.ALIGN_RIGHT, string.Format("{0:" + fillAllFormat + "}", num), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            }
            else
            if (!testing)
            {
                if (num != 0)
                {
                    // The closing parenthesis sits inside the format string after the placeholder:
                    // −1234 becomes 1234, formats as "1,234)", and gains the leading "(" to give
                    // "(1,234)".
                    if ((num > 0) || !bParens)
                        cb.ShowTextAligned(Element.ALIGN_RIGHT, string.Format("{0:n0}", num), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
                    else
                        cb.ShowTextAligned(Element.ALIGN_RIGHT, "(" + string.Format("{0:n0})", -num), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
                }
            }
            else
                cb.ShowTextAligned(Element.ALIGN_RIGHT, var, linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            cb.EndText();
        }

        /// <summary>
        /// Right-aligned integer in the caller's format followed by a period, e.g. 1500 with
        /// "#,##0" gives "1,500." and −1500 with bParens gives "(1,500).". fillAll is not
        /// consulted.
        /// </summary>
        public static void printDNC(float x, float y, int num, string var, string sFormat)
        {
            cb.BeginText();
            if (testing)
                cb.ShowTextAligned(Element.ALIGN_RIGHT, var, linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            else
            {
                if (num == 0 && !bPrintZeros)
                {
                    // Closing the text block here keeps the BeginText above matched by an EndText
                    // on this early-return path too.
                    cb.EndText();
                    return;
                }
                if (bParens && num < 0)
                    cb.ShowTextAligned(Element.ALIGN_RIGHT, "(" + string.Format("{0:" + sFormat + "}", -num) + ").", linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);

                else
                    cb.ShowTextAligned(Element.ALIGN_RIGHT, string.Format("{0:" + sFormat + "}", num) + ".", linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            }
            cb.EndText();
        }

        /// <summary>
        /// Fixed format "###########0": no separators and at least one digit, so zero with
        /// bPrintZeros on gives "0." and 1234567 gives "1234567.".
        /// </summary>
        public static void printDNC(float x, float y, int num, string var)
        {
            cb.BeginText();
            if (testing)
                cb.ShowTextAligned(Element.ALIGN_RIGHT, var, linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            else
            {
                if (num == 0 && !bPrintZeros)
                {
                    cb.EndText();
                    return;
                }

                if (bParens && num < 0)
                    cb.ShowTextAligned(Element.ALIGN_RIGHT, "(" + string.Format("{0:###########0}", -num) + ").", linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);

                else
                    cb.ShowTextAligned(Element.ALIGN_RIGHT, string.Format("{0:###########0}", num) + ".", linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            }
            cb.EndText();
        }

        /// <summary>
        /// Like printDNC but appends ".00": 1500 with "#,##0" gives "1,500.00", and zero with
        /// bPrintZeros on draws the fixed "0.00" whatever sFormat is. The parenthesised branch
        /// appends ")." without ".00", so −1500 gives "(1,500).".
        /// </summary>
        public static void printDNCZ(float x, float y, int num, string var, string sFormat)
        {
            cb.BeginText();
            if (testing)
                cb.ShowTextAligned(Element.ALIGN_RIGHT, var, linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            else
            {
                if (num == 0 && !bPrintZeros)
                {
                    cb.EndText();
                    return;
                }
                if (bParens && num < 0)
                    cb.ShowTextAligned(Element.ALIGN_RIGHT, "(" + string.Format("{0:" + sFormat + "}", -num) + ").", linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
                else if (num == 0)
                    cb.ShowTextAligned(Element.ALIGN_RIGHT, "0.00", linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
                else
                    cb.ShowTextAligned(Element.ALIGN_RIGHT, string.Format("{0:" + sFormat + "}", num) + ".00", linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            }
            cb.EndText();
        }

        /// <summary>
        /// Right-aligned integer that keeps "n0" separators while it has at most iDigits digits and
        /// drops them beyond that: with iDigits 7, 1234567 draws "1,234,567", but 12345678 exceeds
        /// 9999999 and draws "12345678". fillAll always draws fillAllInt, with no preview case.
        /// </summary>
        public static void printCA(float x, float y, int num, string var, int iDigits)
        {
            cb.BeginText();
            // nMax is computed before any mode test, so iDigits must lie between 1 and 9 in every
            // mode: 0 leaves an empty string that Convert.ToInt32 rejects, and 10 or more gives a
            // value above int.MaxValue that overflows.
            string sMax = Left("999999999999", iDigits);
            int nMax = System.Convert.ToInt32(sMax);
            if (fillAll)
            {
                num = fillAllInt;
                cb.ShowTextAligned(Element.ALIGN_RIGHT, string.Format("{0:n0}", num), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            }
            else if (!testing)
            {
                if (num != 0)
                {
                    if (num > nMax)
                        cb.ShowTextAligned(Element.ALIGN_RIGHT, string.Format("{0:D}", num), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
                    else
                        cb.ShowTextAligned(Element.ALIGN_RIGHT, string.Format("{0:n0}", num), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
                }
            }
            else
                cb.ShowTextAligned(Element.ALIGN_RIGHT, var, linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            cb.EndText();
        }

        /// <summary>
        /// Rotated, right-aligned "n0" integer using printText90's shifted anchor; zero is blank
        /// outside testing, and fillAll is not consulted.
        /// </summary>
        public static void printNum90(float x, float y, int num, string var)
        {
            cb.BeginText();
            if (testing)
                cb.ShowTextAligned(Element.ALIGN_RIGHT, var, linewidth * (float)2.5 - (float)3.6 + (x + 1) * linewidth, docsize.Height - (y - 1) * lineheight - ((2 * lineheight) - (float)2), 90);
            else if (num != 0)
                cb.ShowTextAligned(Element.ALIGN_RIGHT, string.Format("{0:n0}", num), linewidth * (float)2.5 - (float)3.6 + (x + 1) * linewidth, docsize.Height - (y - 1) * lineheight - ((2 * lineheight) - (float)2), 90);
            cb.EndText();
        }

        /// <summary>
        /// Unlike printNum it does not skip zero: normal mode formats every num, zero included,
        /// with sIntegerFormat. fillAll outside preview formats fillAllInt with fillAllFormat.
        /// </summary>
        public static void printNumf(float x, float y, int num, string var)
        {
            cb.BeginText();
            if (fillAll)
            {
                if (fillAllPreview)
                    cb.ShowTextAligned(Element.ALIGN_RIGHT, var, linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
                else
                {
                    num = fillAllInt;
                    cb.ShowTextAligned(Element.ALIGN_RIGHT, string.Format("{0:" + fillAllFormat + "}", num), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
                }
            }
            else if (!testing)
            {
                cb.ShowTextAligned(Element.ALIGN_RIGHT, string.Format("{0:" + sIntegerFormat + "}", num), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            }
            else
                cb.ShowTextAligned(Element.ALIGN_RIGHT, var, linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            cb.EndText();
        }
        /// <summary>
        /// The preview label is padded with X to length, and formatted values are cut to length by
        /// Left, which keeps the leading characters, e.g. "1,234,567" at length 5 becomes "1,234".
        /// </summary>
        public static void printNumf(float x, float y, int num, string var, int length)
        {
            cb.BeginText();
            if (fillAll)
            {
                if (fillAllPreview)
                {
                    cb.ShowTextAligned(Element.ALIGN_RIGHT, var.PadRight(length, 'X'), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
                }
                else
                {
                    num = fillAllInt;
                    cb.ShowTextAligned(Element.ALIGN_RIGHT, Left(string.Format("{0:" + sIntegerFormat + "}", num), length), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
                }
            }
            else if (!testing)
            {
                cb.ShowTextAligned(Element.ALIGN_RIGHT, Left(string.Format("{0:" + sIntegerFormat + "}", num), length), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            }
            else
                cb.ShowTextAligned(Element.ALIGN_RIGHT, var, linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            cb.EndText();
        }

        /// <summary>
        /// In fillAll mode the text fillAllFloatFormat itself is drawn, not a formatted number.
        /// </summary>
        public static void printFloat(float x, float y, float num, string format, string var)
        {
            cb.BeginText();
            if (fillAll)
            {
                if (!testing)
                {
                    cb.ShowTextAligned(Element.ALIGN_RIGHT, fillAllFloatFormat, linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
                }
                else
                    cb.ShowTextAligned(Element.ALIGN_RIGHT, var, linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            }
            else if (!testing)
            {
                // Zero, including negative zero, draws nothing; other values use the caller's
                // format, e.g. 12.5 with "0.00" gives "12.50".
                if (!(num == 0))
                    cb.ShowTextAligned(Element.ALIGN_RIGHT, string.Format("{0:" + format + "}", num), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            }
            else
                cb.ShowTextAligned(Element.ALIGN_RIGHT, var, linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            cb.EndText();
        }

        /// <summary>
        /// Double version of printFloat without a fillAll branch: zero is blank outside testing,
        /// and other values use format.
        /// </summary>
        public static void printDouble(float x, float y, double num, string format, string var)
        {
            cb.BeginText();
            if (!testing)
            {
                if (!(num == 0))
                    cb.ShowTextAligned(Element.ALIGN_RIGHT, string.Format("{0:" + format + "}", num), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            }
            else
                cb.ShowTextAligned(Element.ALIGN_RIGHT, var, linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            cb.EndText();
        }

        /// <summary>
        /// Currency format with two decimals in the current culture, e.g. 1234 gives "$1,234.00"
        /// under en-US; zero is blank, and fillAll is not consulted.
        /// </summary>
        public static void printDollar(float x, float y, int num, string var)
        {
            cb.BeginText();
            if (!testing)
            {
                if (num != 0)
                    cb.ShowTextAligned(Element.ALIGN_RIGHT, string.Format("{0:C2}", num), linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            }
            else
                cb.ShowTextAligned(Element.ALIGN_RIGHT, var, linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (y) * lineheight - ((2 * lineheight) - (float)2), 0);
            cb.EndText();
        }

        /// <summary>
        /// Marks a box with an "X" in the class's bhelvetica font, centred on column x. The mark's
        /// baseline is Height − 11.7(y + 1), 9.7 points above printText's baseline for the same
        /// row, e.g. 780.3 against 770.6 for row 0 on a 792-point page. Outside testing, fillAll
        /// marks every box.
        /// </summary>
        public static void printCheckBox(float x, float y, bool input, string var)
        {
            // SaveState and RestoreState bracket the font change, so the font that was current
            // before the call is back in force for the next print method.
            cb.SaveState();
            cb.BeginText();
            if (!testing)
            {
                if (input || fillAll)
                {
                    cb.SetFontAndSize(bhelvetica, 12);
                    cb.ShowTextAligned(Element.ALIGN_CENTER, "X", linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (lineheight * (y + 1)), 0);
                }
            }
            else
            {
                cb.SetFontAndSize(bhelvetica, 12);
                cb.ShowTextAligned(Element.ALIGN_CENTER, "X", linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (lineheight * (y + 1)), 0);
                cb.SetFontAndSize(courier, 12);
                // In testing mode the label starts half a column right of the mark, in the class's
                // courier font at 12 points, e.g. x = 10 puts the mark's centre at 86.4 and the
                // label's start at 90.0.
                cb.ShowTextAligned(Element.ALIGN_LEFT, var, linewidth * (float)2.5 - (float)3.6 + (x + (float)0.5) * linewidth, docsize.Height - (lineheight * (y + 1)), 0);
            }
            cb.EndText();
            cb.RestoreState();
        }

        /// <summary>
        /// Same mark at a caller-chosen point size, used for both the mark and the testing label;
        /// unlike the first overload it ignores fillAll.
        /// </summary>
        public static void printCheckBox(float x, float y, bool input, string var, int size)
        {
            cb.SaveState();
            cb.BeginText();
            if (!testing)
            {
                if (input)
                {
                    cb.SetFontAndSize(bhelvetica, size);
                    cb.ShowTextAligned(Element.ALIGN_CENTER, "X", linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (lineheight * (y + 1)), 0);
                }
            }
            else
            {
                cb.SetFontAndSize(bhelvetica, size);
                cb.ShowTextAligned(Element.ALIGN_CENTER, "X", linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (lineheight * (y + 1)), 0);
                cb.SetFontAndSize(courier, size);
                cb.ShowTextAligned(Element.ALIGN_LEFT, var, linewidth * (float)2.5 - (float)3.6 + (x + (float)0.5) * linewidth, docsize.Height - (lineheight * (y + 1)), 0);
            }
            cb.EndText();
            cb.RestoreState();
        }

        /// <summary>
        /// Draws a filled, stroked ellipse in the current fill and stroke colours, centred on
        /// column x and row y + 1, length columns wide and height rows tall; no text is drawn
        /// outside testing.
        /// </summary>
        public static void printFillBox(float x, float y, float length, float height, bool input, string var)
        {
            cb.SaveState();
            if (!testing)
            {
                if (input)
                {
                    // Bounding corners lie at x ± length/2 columns and y + 1 ∓ height/2 rows, so x
                    // = 10, y = 0, length 2, height 1 gives left 79.2 and right 93.6, top Height −
                    // 5.85 and bottom Height − 17.55.
                    cb.Ellipse(linewidth * (float)2.5 - (float)3.6 + (x - (length / 2)) * linewidth, docsize.Height - (lineheight * (y + 1 - (height / 2))), linewidth * (float)2.5 - (float)3.6 + (x + (length / 2)) * linewidth, docsize.Height - (lineheight * (y + 1 + (height / 2))));
                    cb.FillStroke();
                }
            }
            else
            {
                cb.Ellipse(linewidth * (float)2.5 - (float)3.6 + (x - (length / 2)) * linewidth, docsize.Height - (lineheight * (y + 1 - (height / 2))), linewidth * (float)2.5 - (float)3.6 + (x + (length / 2)) * linewidth, docsize.Height - (lineheight * (y + 1 + (height / 2))));
                cb.FillStroke();
                cb.BeginText();
                // The testing label starts at column x + length and row y + 1 + height, right of
                // and below the ellipse, in whatever font is current on cb.
                cb.ShowTextAligned(Element.ALIGN_LEFT, var, linewidth * (float)2.5 - (float)3.6 + (x + length) * linewidth, docsize.Height - (lineheight * (y + 1 + height)), 0);
                cb.EndText();
            }
            cb.RestoreState();
        }

        /// <summary>
        /// Outside testing it marks one of two boxes: the one at (x, y) when input is true, else
        /// the one at (a, b), both placed like printCheckBox. Testing marks both and labels the
        /// first box with var; fillAll is not consulted.
        /// </summary>
        public static void printYesNo(float x, float y, bool input, float a, float b, string var)
        {
            cb.SaveState();
            cb.BeginText();
            if (!testing)
            {
                if (input)
                {
                    cb.SetFontAndSize(bhelvetica, 12);
                    cb.ShowTextAligned(Element.ALIGN_CENTER, "X", linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (lineheight * (y + 1)), 0);
                }
                else
                {
                    cb.SetFontAndSize(bhelvetica, 12);
                    cb.ShowTextAligned(Element.ALIGN_CENTER, "X", linewidth * (float)2.5 - (float)3.6 + a * linewidth, docsize.Height - (lineheight * (b + 1)), 0);
                }
            }
            else
            {
                cb.SetFontAndSize(bhelvetica, 12);
                cb.ShowTextAligned(Element.ALIGN_CENTER, "X", linewidth * (float)2.5 - (float)3.6 + x * linewidth, docsize.Height - (lineheight * (y + 1)), 0);
                cb.SetFontAndSize(courier, 12);
                cb.ShowTextAligned(Element.ALIGN_LEFT, var, linewidth * (float)2.5 - (float)3.6 + (x + (float)0.5) * linewidth, docsize.Height - (lineheight * (y + 1)), 0);
                cb.SetFontAndSize(bhelvetica, 12);
                cb.ShowTextAligned(Element.ALIGN_CENTER, "X", linewidth * (float)2.5 - (float)3.6 + a * linewidth, docsize.Height - (lineheight * (b + 1)), 0);
            }
            cb.EndText();
            cb.RestoreState();
        }
    }
}
