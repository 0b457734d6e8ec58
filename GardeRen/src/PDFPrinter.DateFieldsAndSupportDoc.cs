/*
 * Draws form fields and support-document tables onto a PDF page through the shared content object
 * cb. Everything sits on a character grid: x counts columns of linewidth from a left offset of
 * linewidth * 5 / 2 - 3.6, and y counts rows of lineheight down from the top of docsize. The field
 * printers clean their input and draw it, or, when the shared testing flag is set, draw
 * placeholder marks and the var label so a layout can be checked. The table methods share
 * lineiterator, the next free row: startSupportDoc draws the page frame and sets it to 6, and
 * addTitleBreak, addTwoColumn, addLine and printTwoItem draw a boxed row there and advance it.
 * printTwoItem starts a new page past row 59 and redraws the header from Name, Num, docTitle and
 * lastTitleBreak, so startSupportDoc and a title break must run first. printGrid overlays a
 * numbered ruler of the whole grid.
 */
using System;
using System.Linq;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Image = System.Drawing.Image;
using Rectangle = iTextSharp.text.Rectangle;
using System.Text.RegularExpressions;
using Font = System.Drawing.Font;

#nullable disable

namespace GardeRen
{
    public partial class PDFPrinter
    {
        /// <summary>
        /// Marks one of two answer boxes with a bold X: the box at column x, row y when input is
        /// true, otherwise the box at a, b. In testing mode both boxes get an X, and var is written
        /// in courier half a column right of the first box so both positions can be checked at
        /// once. The baseline here is Height - (y + 1) * lineheight, about one row higher than the
        /// baseline the date and spaced-text printers use for the same y.
        /// </summary>
        public static void printYesNo(float x, float y, bool input, float a, float b, string var, int size)
        {
            // SaveState and RestoreState keep the fonts set below from carrying over into later
            // drawing on cb.
            cb.SaveState();
            cb.BeginText();
            if (!testing)
            {
                if (input)
                {
                    cb.SetFontAndSize(bhelvetica, size);
                    // Column 0 lies at linewidth * 5 / 2 - 3.6. With a linewidth of 7.2 that is
                    // 14.4 points, and column 3 is at 14.4 + 21.6 = 36.
                    cb.ShowTextAligned(Element.ALIGN_CENTER, "X", linewidth * 5 / 2 - 3.6f + x * linewidth, (docsize.Height - (lineheight * (y + 1))), 0);
                }
                else
                {
                    cb.SetFontAndSize(bhelvetica, size);
                    cb.ShowTextAligned(Element.ALIGN_CENTER, "X", linewidth * 5 / 2 - 3.6f + a * linewidth, (docsize.Height - (lineheight * (b + 1))), 0);
                }
            }
            else
            {
                cb.SetFontAndSize(bhelvetica, size);
                cb.ShowTextAligned(Element.ALIGN_CENTER, "X", linewidth * 5 / 2 - 3.6f + x * linewidth, (docsize.Height - (lineheight * (y + 1))), 0);
                // Courier is used only for the label, and the font is switched back to bold before
                // the second X is drawn.
                cb.SetFontAndSize(courier, size);
                cb.ShowTextAligned(Element.ALIGN_LEFT, var, linewidth * 5 / 2 - 3.6f + (x + 0.5f) * linewidth, (docsize.Height - (lineheight * (y + 1))), 0);
                cb.SetFontAndSize(bhelvetica, size);
                cb.ShowTextAligned(Element.ALIGN_CENTER, "X", linewidth * 5 / 2 - 3.6f + a * linewidth, (docsize.Height - (lineheight * (b + 1))), 0);
            }
            cb.EndText();
            cb.RestoreState();
        }

        /// <summary>
        /// Writes text one character per box, each centered at column x + i * spacing, after
        /// removing every character other than ASCII letters, digits and spaces. For "A-B" with
        /// spacing 2, the dash is removed and A and B land at x and x + 2. Kept spaces still use up
        /// a box. No font is set here, so whatever font is current on cb is used. The baseline is
        /// Height - (y + 2) * lineheight + 2.
        /// </summary>
        public static void printSpacedText(float x, float y, string text, float spacing, string var)
        {
            cb.BeginText();
            // With testing off and text null, nothing is drawn, but the BeginText and EndText
            // calls still pair up. In testing mode only the var label is written, left-aligned at
            // x.
            if (!testing && text != null)
            {
                // The character class is ASCII only, so accented letters are removed along with
                // punctuation.
                Regex rgx = new Regex("[^a-zA-Z0-9 ]");
                text = rgx.Replace(text, "");
                for (int i = 0; i < text.Length; i++)
                {
                    cb.ShowTextAligned(Element.ALIGN_CENTER, text[i].ToString(), linewidth * 5 / 2 - 3.6f + (x + i * spacing) * linewidth, (docsize.Height - y * lineheight) - (2 * lineheight - 2), 0);
                }
            }
            else if (testing)
                cb.ShowTextAligned(Element.ALIGN_LEFT, var, linewidth * 5 / 2 - 3.6f + x * linewidth, (docsize.Height - y * lineheight) - (2 * lineheight - 2), 0);
            cb.EndText();
        }

        /// <summary>
        /// Uses the same box layout as printSpacedText, but the filter also removes spaces. "AB 12"
        /// therefore fills four consecutive boxes at x, x + spacing, x + 2 * spacing and x + 3 *
        /// spacing with no empty box between them. Here spacing is a whole number of columns.
        /// </summary>
        public static void printCCode(float x, float y, string text, int spacing, string var)
        {
            cb.BeginText();
            if (!testing && text != null)
            {
                Regex rgx = new Regex("[^a-zA-Z0-9]");
                text = rgx.Replace(text, "");
                for (int i = 0; i < text.Length; i++)
                {
                    cb.ShowTextAligned(Element.ALIGN_CENTER, text[i].ToString(), linewidth * 5 / 2 - 3.6f + (x + i * spacing) * linewidth, (docsize.Height - y * lineheight) - (2 * lineheight - 2), 0);
                }
            }
            else if (testing)
                cb.ShowTextAligned(Element.ALIGN_LEFT, var, linewidth * 5 / 2 - 3.6f + x * linewidth, (docsize.Height - y * lineheight) - (2 * lineheight - 2), 0);
            cb.EndText();
        }

        /// <summary>
        /// Rewrites a date string into one of four layouts, chosen by an exact match on sFormat.
        /// "VARIOUS" and "INHERITED" pass through unchanged. Otherwise the string is reduced by
        /// NumOnly, and only results of 6 or 8 characters are rewritten. Any other length, or a
        /// format string that is not one of the four, returns sDate as it was given.
        /// </summary>
        public static string DateFormat(string sDate, string sFormat)
        {
            if (sDate == "VARIOUS" || sDate == "INHERITED")
                return sDate;

            else
            {
                string date = NumOnly(sDate);
                string fdate = sDate;
                // In the eight-character case the year is copied from the last two or last four
                // characters, so a two-digit layout drops the century.
                if (date.Length == 8)
                {
                    if (sFormat == "MM-DD-YY")
                        fdate = Left(date, 2) + "-" + Mid(date, 2, 2) + "-" + Right(date, 2);
                    if (sFormat == "MM-DD-YYYY")
                        fdate = Left(date, 2) + "-" + Mid(date, 2, 2) + "-" + Right(date, 4);
                }
                if (date.Length == 6)
                {
                    if (sFormat == "MM-DD-YY")
                        fdate = Left(date, 2) + "-" + Mid(date, 2, 2) + "-" + Right(date, 2);
                    if (sFormat == "MM-DD-YYYY")
                    {
                        // Six characters give only a two-digit year, so the century is chosen by a
                        // pivot: 00 through 30 become 20xx and 31 through 99 become 19xx. For
                        // example, "25" yields 2025 and "85" yields 1985. Convert.ToInt32 throws
                        // if the last two characters are not an integer.
                        if (Convert.ToInt32(Right(date, 2)) <= 30)
                            fdate = Left(date, 2) + "-" + Mid(date, 2, 2) + "-20" + Right(date, 2);
                        else
                            fdate = Left(date, 2) + "-" + Mid(date, 2, 2) + "-19" + Right(date, 2);
                    }
                }
                // The slash layouts repeat the dash logic with a different separator. The dash and
                // slash blocks never both fire, because sFormat can equal only one of the strings.
                if (date.Length == 8)
                {
                    if (sFormat == "MM/DD/YY")
                        fdate = Left(date, 2) + "/" + Mid(date, 2, 2) + "/" + Right(date, 2);
                    if (sFormat == "MM/DD/YYYY")
                        fdate = Left(date, 2) + "/" + Mid(date, 2, 2) + "/" + Right(date, 4);
                }
                if (date.Length == 6)
                {
                    if (sFormat == "MM/DD/YY")
                        fdate = Left(date, 2) + "/" + Mid(date, 2, 2) + "/" + Right(date, 2);
                    if (sFormat == "MM/DD/YYYY")
                    {
                        if (Convert.ToInt32(Right(date, 2)) <= 30)
                            fdate = Left(date, 2) + "/" + Mid(date, 2, 2) + "/20" + Right(date, 2);
                        else
                            fdate = Left(date, 2) + "/" + Mid(date, 2, 2) + "/19" + Right(date, 2);
                    }
                }
                return fdate;
            }
        }

        /// <summary>
        /// Prints a date built from the digits in text as month, day and a two-digit year. With
        /// spacing 0 the parts are joined with slashes: eight digits d0 through d7 print as
        /// d0d1/d2d3/d6d7, because Substring(6, 2) skips the century, and six digits print as
        /// d0d1/d2d3/d4d5. With spacing set, month, day and year go to columns x, x + spacing and x
        /// + 2 * spacing, but only for eight digits. Any other digit count opens and closes a text
        /// block and draws nothing.
        /// </summary>
        public static void printDate(float x, float y, string text, string var, float spacing)
        {
            string num = "";
            // Null or empty text leaves num empty. Outside testing that sends text unchanged to
            // printText, and in testing mode var is printed instead.
            if (!String.IsNullOrEmpty(text))
                num = new string(text.Where(char.IsDigit).ToArray());
            if (!testing && num != "")
            {
                cb.BeginText();
                if (spacing == 0 && num.Length == 8)
                {
                    cb.ShowTextAligned(Element.ALIGN_LEFT, num.Substring(0, 2) + "/" + num.Substring(2, 2) + "/" + num.Substring(6, 2), linewidth * 5 / 2 - 3.6f + x * linewidth, (docsize.Height - y * lineheight) - (2 * lineheight - 2), 0);
                }
                if (spacing == 0 && num.Length == 6)
                {
                    cb.ShowTextAligned(Element.ALIGN_LEFT, num.Substring(0, 2) + "/" + num.Substring(2, 2) + "/" + num.Substring(4, 2), linewidth * 5 / 2 - 3.6f + x * linewidth, (docsize.Height - y * lineheight) - (2 * lineheight - 2), 0);
                }
                if (spacing != 0 && num.Length == 8)
                {
                    cb.ShowTextAligned(Element.ALIGN_LEFT, num.Substring(0, 2), linewidth * 5 / 2 - 3.6f + x * linewidth, (docsize.Height - y * lineheight) - (2 * lineheight - 2), 0);
                    cb.ShowTextAligned(Element.ALIGN_LEFT, num.Substring(2, 2), linewidth * 5 / 2 - 3.6f + (x + spacing) * linewidth, (docsize.Height - y * lineheight) - (2 * lineheight - 2), 0);
                    cb.ShowTextAligned(Element.ALIGN_LEFT, num.Substring(6, 2), linewidth * 5 / 2 - 3.6f + (x + 2 * spacing) * linewidth, (docsize.Height - y * lineheight) - (2 * lineheight - 2), 0);
                }
                cb.EndText();
            }
            else
            {
                if (!testing && num == "")
                {
                    printText(x, y, text);
                }
                if (testing)
                    printText(x, y, var);
            }
        }

        /// <summary>
        /// Works like printDate, except that eight digits keep all four year digits through
        /// Substring(4, 4), in both the joined and the spaced layout. Six digits still print a
        /// two-digit year with slashes. Six digits with spacing set draw nothing.
        /// </summary>
        public static void printDateFour(float x, float y, string text, string var, float spacing)
        {
            string num = "";
            if (!String.IsNullOrEmpty(text))
                num = new string(text.Where(char.IsDigit).ToArray());
            if (!testing && num != "")
            {
                cb.BeginText();
                if (spacing == 0 && num.Length == 8)
                {
                    cb.ShowTextAligned(Element.ALIGN_LEFT, num.Substring(0, 2) + "/" + num.Substring(2, 2) + "/" + num.Substring(4, 4), linewidth * 5 / 2 - 3.6f + x * linewidth, (docsize.Height - y * lineheight) - (2 * lineheight - 2), 0);

                }
                if (spacing == 0 && num.Length == 6)
                {
                    cb.ShowTextAligned(Element.ALIGN_LEFT, num.Substring(0, 2) + "/" + num.Substring(2, 2) + "/" + num.Substring(4, 2), linewidth * 5 / 2 - 3.6f + x * linewidth, (docsize.Height - y * lineheight) - (2 * lineheight - 2), 0);
                }
                if (spacing != 0 && num.Length == 8)
                {
                    cb.ShowTextAligned(Element.ALIGN_LEFT, num.Substring(0, 2), linewidth * 5 / 2 - 3.6f + x * linewidth, (docsize.Height - y * lineheight) - (2 * lineheight - 2), 0);
                    cb.ShowTextAligned(Element.ALIGN_LEFT, num.Substring(2, 2), linewidth * 5 / 2 - 3.6f + (x + spacing) * linewidth, (docsize.Height - y * lineheight) - (2 * lineheight - 2), 0);
                    cb.ShowTextAligned(Element.ALIGN_LEFT, num.Substring(4, 4), linewidth * 5 / 2 - 3.6f + (x + 2 * spacing) * linewidth, (docsize.Height - y * lineheight) - (2 * lineheight - 2), 0);
                }
                cb.EndText();
            }
            else
            {
                if (!testing && num == "")
                {
                    printText(x, y, text);
                }
                if (testing)
                    printText(x, y, var);
            }
        }

        /// <summary>
        /// Prints only month and day, at x and x + spacing, and only for eight digits with a
        /// non-zero spacing. With spacing 0, or with six digits, it opens and closes a text block
        /// and draws nothing. Text with no digits, and testing mode, fall back to printText as in
        /// printDate.
        /// </summary>
        public static void printDateNoYear(float x, float y, string text, string var, float spacing)
        {
            string num = "";
            if (!String.IsNullOrEmpty(text))
                num = new string(text.Where(char.IsDigit).ToArray());
            if (!testing && num != "")
            {
                cb.BeginText();
                if (spacing != 0 && num.Length == 8)
                {
                    cb.ShowTextAligned(Element.ALIGN_LEFT, num.Substring(0, 2), linewidth * 5 / 2 - 3.6f + x * linewidth, (docsize.Height - y * lineheight) - (2 * lineheight - 2), 0);
                    cb.ShowTextAligned(Element.ALIGN_LEFT, num.Substring(2, 2), linewidth * 5 / 2 - 3.6f + (x + spacing) * linewidth, (docsize.Height - y * lineheight) - (2 * lineheight - 2), 0);
                }
                cb.EndText();
            }
            else
            {
                if (!testing && num == "")
                {
                    printText(x, y, text);
                }
                if (testing)
                    printText(x, y, var);
            }
        }

        /// <summary>
        /// Prints the parts of a date through printText without reformatting them: Left(date, 2) at
        /// x, Mid(date, 3, 2) at x + 3 and Right(date, 4) at x + 7, each labelled var. Outside
        /// testing, the first two parts are skipped when date has five or fewer characters, which
        /// leaves only the year. date must not be null, because its Length is read first.
        /// </summary>
        public static void printDateNoSlash(float x, float y, string date, string var)
        {
            if (date.Length > 5 || testing)
            {
                printText(x, y, Left(date, 2), var);
                printText(x + 3, y, Mid(date, 3, 2), var);
            }
            printText(x + 7, y, Right(date, 4), var);
        }

        /// <summary>
        /// Same as the overload above, but the year is placed yearSpacing columns from x instead of
        /// at the fixed offset of 7.
        /// </summary>
        public static void printDateNoSlash(float x, float y, string date, string var, int yearSpacing)
        {
            if (date.Length > 5 || testing)
            {
                printText(x, y, Left(date, 2), var);
                printText(x + 3, y, Mid(date, 3, 2), var);
            }
            printText(x + yearSpacing, y, Right(date, 4), var);
        }

        /// <summary>
        /// Writes the letters and digits of text and drops every other character. With spacing 0,
        /// the whole cleaned string goes to x in one call labelled var. Otherwise each character
        /// gets its own column at x + i * spacing, and every label is "X" except the last, which is
        /// "X" + var. With spacing 2, "A-B-C" puts A, B and C at x, x + 2 and x + 4.
        /// </summary>
        public static void printSeperatedText(float x, float y, string text, string var, float spacing, int numberOfExptectedItems)
        {
            string num = "";
            if (!String.IsNullOrEmpty(text))
                num = new string(text.Where(char.IsLetterOrDigit).ToArray());
            if (!testing && num != "")
            {
                if (spacing == 0)
                {
                    printText(x, y, num, var);
                }
                if (spacing != 0 && num.Length == numberOfExptectedItems)
                {
                    for (int i = 0; i < numberOfExptectedItems - 1; i++)
                    {
                        printText(x + (spacing * i), y, num.Substring(i, 1), "X");
                    }
                    printText(x + (spacing * (numberOfExptectedItems - 1)), y, num.Substring(numberOfExptectedItems - 1, 1), "X" + var);
                }
                // When the count differs from numberOfExptectedItems, every character found is
                // still placed from x onward. A short value therefore leaves the trailing boxes
                // empty, and a long one runs past the last expected box.
                if (spacing != 0 && !(num.Length == numberOfExptectedItems))
                {
                    for (int i = 0; i < num.Length - 1; i++)
                    {
                        printText(x + (spacing * i), y, num.Substring(i, 1), "X");
                    }
                    printText(x + (spacing * (num.Length - 1)), y, num.Substring(num.Length - 1, 1), "X" + var);
                }
            }
            else
            {
                if (!testing && num == "")
                {
                    printText(x, y, text);
                }
                // Testing fills exactly numberOfExptectedItems boxes with "X" at the same spacing,
                // so the layout can be checked without data.
                if (testing)
                {
                    num = "X";
                    for (int i = 0; i < numberOfExptectedItems - 1; i++)
                    {
                        printText(x + (spacing * i), y, num.Substring(0, 1), "X");
                    }
                    printText(x + (spacing * (numberOfExptectedItems - 1)), y, num.Substring(0, 1), "X" + var);
                }
            }
        }

        /// <summary>
        /// Prints a nine-digit identifier built from the digits in text. With spacing and gap both
        /// 0, it is printed in one call as two digits, a dash and seven digits. With both non-zero,
        /// each digit gets its own box at x + i * spacing, and gap is added from the third digit
        /// on: spacing 2 and gap 1 put the digits at x, x + 2, x + 5, x + 7 and so on up to x + 17.
        /// A digit count other than nine, or only one of spacing and gap being zero, draws nothing.
        /// </summary>
        public static void printFEIN(float x, float y, string text, string var, float gap, float spacing)
        {
            string num = "";
            if (!String.IsNullOrEmpty(text))
                num = new string(text.Where(char.IsDigit).ToArray());
            if (!testing && num != "")
            {
                if (spacing == 0 && gap == 0 && num.Length == 9)
                {
                    printText(x, y, num.Substring(0, 2) + "-" + num.Substring(2, 7), var);
                }
                if (spacing != 0 && gap != 0 && num.Length == 9)
                {
                    printText(x, y, num.Substring(0, 1), "X");
                    printText(x + (spacing), y, num.Substring(1, 1), "X");
                    printText(x + (spacing * 2) + gap, y, num.Substring(2, 1), "X");
                    printText(x + (spacing * 3) + gap, y, num.Substring(3, 1), "X");
                    printText(x + (spacing * 4) + gap, y, num.Substring(4, 1), "X");
                    printText(x + (spacing * 5) + gap, y, num.Substring(5, 1), "X");
                    printText(x + (spacing * 6) + gap, y, num.Substring(6, 1), "X");
                    printText(x + (spacing * 7) + gap, y, num.Substring(7, 1), "X");
                    printText(x + (spacing * 8) + gap, y, num.Substring(8, 1), var);

                }
            }
            else
            {
                if (!testing && num == "")
                {
                    printText(x, y, text);
                }
                // Testing draws the digits 1 through 9 in the boxed layout whatever spacing and
                // gap are, and labels only the last digit with "X" + var.
                if (testing)
                {
                    num = "123456789";
                    printText(x, y, num.Substring(0, 1), "X");
                    printText(x + (spacing), y, num.Substring(1, 1), "X");
                    printText(x + (spacing * 2) + gap, y, num.Substring(2, 1), "X");
                    printText(x + (spacing * 3) + gap, y, num.Substring(3, 1), "X");
                    printText(x + (spacing * 4) + gap, y, num.Substring(4, 1), "X");
                    printText(x + (spacing * 5) + gap, y, num.Substring(5, 1), "X");
                    printText(x + (spacing * 6) + gap, y, num.Substring(6, 1), "X");
                    printText(x + (spacing * 7) + gap, y, num.Substring(7, 1), "X");
                    printText(x + (spacing * 8) + gap, y, num.Substring(8, 1), "X" + var);
                }
            }
        }

        /// <summary>
        /// Overlays a reference grid on the page. Hairline verticals, 0.03 wide, are drawn one
        /// linewidth apart from column 0 through column 81 and labelled every fifth column along
        /// row 0. Horizontals are drawn every lineheight up from the bottom and labelled every
        /// fifth line at column 0.5. Both sets are stroked together. Heavier 1.2 crosses are then
        /// drawn, and the line width is reset to 1 for later drawing.
        /// </summary>
        public static void printGrid()
        {

            // This local courier hides any member named courier, such as the one printYesNo uses,
            // within this method only.
            BaseFont courier = BaseFont.CreateFont("Courier", "Cp1252", false);
            cb.SetColorFill(Black, 1);
            cb.SetFontAndSize(courier, 12);
            int j = 0;
            cb.SetLineWidth(.03f);
            for (float i = linewidth * 5 / 2 - 3.6f; j <= 81; i = (i + linewidth))
            {
                cb.MoveTo(i, docsize.Height - lineheight);
                cb.LineTo(i, lineheight);
                if (j % 5 == 0 && j != 0)
                    printText(j, 0, j.ToString());
                j++;
            }
            j = 0;
            // Each horizontal runs from the mirror of the column-0 offset at the right edge back
            // to column 0, and the lines stop below the top edge of docsize.
            for (float i = lineheight; i < docsize.Height; i = (i + lineheight))
            {
                cb.MoveTo(docsize.Width - (linewidth * 5 / 2 - 3.6f), i);
                cb.LineTo(linewidth * 5 / 2 - 3.6f, i);
                if (j % 5 == 0)
                    printText((float)0.5, j, j.ToString());
                j++;
            }
            cb.SetColorStroke(Black, 1);
            cb.Stroke();
            cb.SetLineWidth(1.2f);
            // Each cross is centered on column p * 5, for p from 5 through 75 in steps of 5, and
            // at height i * 5 * lineheight above the bottom, for i from 1 through 12. The bar
            // extends one column to each side and the upright one lineheight above and below.
            for (int i = 1; i < 13; i++)
                for (int p = 1; p < 16; p++)
                {
                    cb.MoveTo((p * 5) * (linewidth) + linewidth + linewidth * 5 / 2 - 3.6f, i * 5 * lineheight);
                    cb.LineTo((p * 5) * (linewidth) - linewidth + linewidth * 5 / 2 - 3.6f, i * 5 * lineheight);
                    cb.MoveTo((p * 5) * (linewidth) + linewidth * 5 / 2 - 3.6f, (i * 5 * lineheight) + lineheight);
                    cb.LineTo((p * 5) * (linewidth) + linewidth * 5 / 2 - 3.6f, (i * 5 * lineheight) - lineheight);
                }
            cb.Stroke();
            cb.SetLineWidth(1);
        }

        /// <summary>
        /// Draws the fixed header and frame of a support page. It stores name and num in Name and
        /// Num, and title in docTitle, so printTwoItem can redraw the same header after a page
        /// break. cb is read again from writer.DirectContent on each call, including the call made
        /// after document.NewPage. lineiterator is set to 6, the first row below the header band.
        /// </summary>
        public static void startSupportDoc(string title, string name, string num)
        {
            Name = name;
            Num = num;
            cb = writer.DirectContent;
            cb.SetColorFill(Black, 1);
            cb.SetLineWidth(1.5f);
            cb.SetFontAndSize(bhelvetica, 9);
            // The name at column 1 and the Mask result of num at column 72 sit in row 1, above the
            // frame's top rule at row 3.
            printText(1, 1, name);
            printText(72, 1, Mask(num));
            cb.SetFontAndSize(bhelvetica, 13f);
            lineiterator = 6;
            // The two verticals sit one column inside the margins and run from 3 rows below the
            // top to 3 rows above the bottom. Each is extended 0.75 points past its ends, half the
            // 1.5 line width, so it covers the thickness of the horizontal rules at the corners.
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + linewidth, (docsize.Height) - lineheight * 3 + (float)0.75);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + linewidth, lineheight * 3 - (float)0.75);
            cb.MoveTo(docsize.Width - (linewidth * 5 / 2 - 3.6f + linewidth), (docsize.Height) - lineheight * 3 + (float)0.75);
            cb.LineTo(docsize.Width - (linewidth * 5 / 2 - 3.6f + linewidth), lineheight * 3 - (float)0.75);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + linewidth, (docsize.Height) - lineheight * 3);
            cb.LineTo(docsize.Width - (linewidth * 5 / 2 - 3.6f + linewidth), (docsize.Height) - lineheight * 3);
            // The rules at rows 3 and 6 bound the title band, and the last rule closes the frame 3
            // rows above the bottom.
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + linewidth, (docsize.Height) - lineheight * 6);
            cb.LineTo(docsize.Width - (linewidth * 5 / 2 - 3.6f + linewidth), (docsize.Height) - lineheight * 6);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + linewidth, lineheight * 3);
            cb.LineTo(docsize.Width - (linewidth * 5 / 2 - 3.6f + linewidth), lineheight * 3);
            cb.Stroke();
            printTextCenter(40, 3, title);
            docTitle = title;
        }

        /// <summary>
        /// Adds one boxed row, with item1 at column 3.5 and item2 passed to printNum at column
        /// 76.5. Outside testing, a row whose item2 is 0 is skipped completely and does not advance
        /// lineiterator.
        /// </summary>
        public static void printTwoItem(string item1, int item2)
        {
            if (item2 != 0 || testing)
            {
                cb.SetColorFill(Black, 1);
                cb.SetFontAndSize(helvetica, 9);
                // Once lineiterator reaches 59 the page is full. A right-aligned italic note is
                // written, a new page is started, the header is redrawn, and the last title break
                // is repeated with " - Continued..." above a rule. That rule lies 8 rows below the
                // top, which is exactly the top edge of the row drawn next at lineiterator 7.
                if (lineiterator >= 59)
                {
                    cb.SetColorFill(Black, 1);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(Element.ALIGN_RIGHT, (float)76.5, lineiterator - (float)0.05, "Continued on next page...");
                    document.NewPage();
                    lineiterator = 6;
                    startSupportDoc(docTitle, Name, Num);
                    cb.SetColorFill(Black, 1);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText((float)3.2, lineiterator - (float)0.05, lastTitleBreak + " - Continued...");
                    cb.SetLineWidth(1);
                    cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.0f * lineheight);
                    cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.0f * lineheight);
                    lineiterator++;
                }
                cb.SetColorFill(Black, 1);
                cb.SetFontAndSize(helvetica, 9);
                cb.SetLineWidth(1);
                // Only the two sides and the bottom rule are drawn, between lineiterator + 1 and
                // lineiterator + 2 rows below the top. The top edge comes from the bottom rule of
                // whatever was drawn before: a previous row, a title break or the continuation
                // rule.
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.0f * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.0f * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.0f * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.0f * lineheight);
                cb.Stroke();
                printText((float)3.5, lineiterator - (float)0.05, item1);
                printNum(76.5f, lineiterator - 0.05f, item2, "test");
                lineiterator++;
            }
        }

        /// <summary>
        /// Draws a closed box one row tall with the description in bold at column 3.5, then
        /// advances one row. It does not check the row-59 limit that printTwoItem applies.
        /// </summary>
        public static void addLine(string description)
        {
            cb.SetLineWidth(.5f);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.0f * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.0f * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.0f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.0f * lineheight);
            cb.Stroke();
            cb.SetFontAndSize(bhelvetica, 9);
            printText((float)3.5, lineiterator - (float)0.05, description);
            lineiterator++;
        }

        /// <summary>
        /// Draws a closed box 1.5 rows tall, from lineiterator + 1 to lineiterator + 2.5 rows below
        /// the top, and centers the title in 12-point bold at column 40, a quarter row below
        /// lineiterator. The title is stored in lastTitleBreak for the continuation line
        /// printTwoItem writes after a page break.
        /// </summary>
        public static void addTitleBreak(string title)
        {
            cb.SetLineWidth(.5f);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.5f * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.5f * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.5f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.5f * lineheight);
            cb.Stroke();
            cb.SetFontAndSize(bhelvetica, 12);
            printTextCenter(40, lineiterator + (float)0.25, title);
            lastTitleBreak = title;
            // Advancing 1.5 rows makes the next row's top meet this box's bottom. Starting from
            // row 10, the box ends at 12.5, and the next row starts at 11.5 + 1 = 12.5.
            lineiterator += (float)1.5;
        }

        /// <summary>
        /// Same as the overload above, but the title's font size is chosen by the caller.
        /// </summary>
        public static void addTitleBreak(string title, int fontSize)
        {
            cb.SetLineWidth(.5f);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.5f * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.5f * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.5f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.5f * lineheight);
            cb.Stroke();
            cb.SetFontAndSize(bhelvetica, fontSize);
            printTextCenter(40, lineiterator + (float)0.25, title);
            lastTitleBreak = title;
            lineiterator += (float)1.5;
        }

        /// <summary>
        /// Draws an empty closed box one row tall at lineiterator, with no text, and does not
        /// advance lineiterator. The next row-drawing call therefore lands on the same row unless
        /// lineiterator is moved elsewhere.
        /// </summary>
        public static void printOneColumnRow(bool addLineWidth = true)
        {
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.0f * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.0f * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.0f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.0f * lineheight);
            // The width is set after the path is built but before Stroke, and it still applies,
            // because a PDF stroke uses the line width in force when it is painted. When
            // addLineWidth is false, the width already set on cb is used.
            if (addLineWidth)
            {
                cb.SetLineWidth(1);
            }
            cb.Stroke();
        }

        /// <summary>
        /// Draws a header box 1.5 rows tall, split by a vertical at column x1, which is kept in
        /// divider1. title1 is centered between column 3 and the divider, with the var label, and
        /// title2 between the divider and column 77. With x1 = 50 the titles center at 26.5 and
        /// 63.5.
        /// </summary>
        public static void addTwoColumn(string title1, float x1, string title2, string var)
        {
            divider1 = x1;
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.5f * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.5f * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.5f * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.5f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.5f * lineheight);
            cb.SetLineWidth(.5f);
            cb.Stroke();
            cb.SetFontAndSize(bhelvetica, 10);
            printText(Element.ALIGN_CENTER, (3 + divider1) / 2, lineiterator + (float)0.25, title1, var);
            printText(Element.ALIGN_CENTER, (77 + divider1) / 2, lineiterator + (float)0.25, title2);
            // Uses the same 1.5-row advance as addTitleBreak, so the next row's top meets this
            // box's bottom.
            lineiterator += (float)1.5;


        }

        /// <summary>
        /// Same as the overload above, except that title1 is printed without a var label.
        /// </summary>
        public static void addTwoColumn(string title1, float x1, string title2)
        {
            divider1 = x1;
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.5f * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.5f * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.5f * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 1.0f * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.5f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, (docsize.Height) - lineiterator * lineheight - 2.5f * lineheight);
            cb.SetLineWidth(.5f);
            cb.Stroke();
            cb.SetFontAndSize(bhelvetica, 10);
            printText(Element.ALIGN_CENTER, (3 + divider1) / 2, lineiterator + (float)0.25, title1);
            printText(Element.ALIGN_CENTER, (77 + divider1) / 2, lineiterator + (float)0.25, title2);
            lineiterator += (float)1.5;


        }
    }
}
