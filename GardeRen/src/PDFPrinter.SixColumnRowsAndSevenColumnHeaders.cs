/*
 * Draws ruled table rows and column headers onto the PDF content stream cb, one row per call,
 * using static state shared with the rest of PDFPrinter. The two header methods store their x
 * arguments in divider1 through divider6, draw a boxed header band and move lineiterator past it.
 * The printSixColumnRow overloads then read divider1 through divider5 to draw each row's cell
 * borders and place its six values, so a header call must come before the rows that rely on its
 * dividers. Layout is in row and column units: lineiterator counts rows down from docsize.Height,
 * and column positions run from the fixed left edge 3 to the right edge 77 in linewidth steps.
 * Rows move to a new page themselves when lineiterator reaches 59; headers do not.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace GardeRen
{
    public partial class PDFPrinter
    {
        #region columns

        /// <summary>
        /// Draws one bordered row whose last cell holds a double shown with format; note that the
        /// argument order puts item6 and format between item3 and item4. When item1 is empty and
        /// testing is off, nothing is drawn and lineiterator is left unchanged. lineWidth, default
        /// 1, sets the stroke width for this row's borders and also for the continuation underline
        /// when a page break happens.
        /// </summary>
        public static void printSixColumnRow(string item1, string item2, int item3, double item6, string format, int item4, int item5, float lineWidth = 1f)
        {

            // Only item1 is tested, so a row with an empty first cell is dropped even if its other
            // values are set. A null item1 is not equal to "" and so passes the guard.
            if (item1 != "" || testing)
            {
                cb.SetFontAndSize(helvetica, 9);
                
                // Any lineiterator of 59 or more moves to a new page before drawing. Because this
                // file advances lineiterator by 1, 1.5 or 2.5, it can hold fractions: a row at
                // 58.5 is still drawn on the current page.
                if (lineiterator >= 59)
                {
                    cb.SetColorFill(Black, 1.0f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    // The notice is right-aligned at 76.5, half a unit inside the right border at
                    // 77, on the row the table would otherwise have used.
                    printText(  Element.ALIGN_RIGHT, 76.5f, lineiterator - .05f, "Continued on next page...");
                    // NewPage ends the current page, so everything drawn after it lands on the
                    // next page of the same document.
                    document.NewPage();
                    // Row 6 is where the continued table resumes. startSupportDoc is called after
                    // the reset and receives the stored docTitle, Name and Num.
                    lineiterator = 6;
                    startSupportDoc(docTitle, Name, Num);
                    // Fill and italic font are set again after startSupportDoc, so the
                    // continuation title is italic 9 whatever that call leaves set in cb.
                    cb.SetColorFill(Black, 1.0f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    // The text of lastTitleBreak is printed with " - Continued..." appended, at
                    // 3.2, just inside the left border at 3.
                    printText(  3.2f, lineiterator - .05f, lastTitleBreak + " - Continued...");
                    // This underline spans the full table width from 3 to 77, two row heights
                    // below lineiterator. That is exactly where the next row's top border falls
                    // once lineiterator becomes 7. It is only added to the path here and gets
                    // stroked together with the row below.
                    cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                    cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                    // After this, lineiterator is 7 and the row box drawn next spans from 8 to 9
                    // row heights below the page top.
                    lineiterator += 1;
                }
                // Restores regular 9-point text after the break branch switched to italic. When no
                // break happened, this just repeats the font already set.
                cb.SetColorFill(Black, 1.0f);
                cb.SetFontAndSize(helvetica, 9);
                // The row box spans from one to two row heights below lineiterator, measured down
                // from docsize.Height because PDF y grows upward. Each x is linewidth * 5 / 2 -
                // 3.6f plus a column position times linewidth. Verticals go at 3, divider1 to
                // divider5 and 77, giving six cells. For example, with lineiterator 10 the box
                // lies between Height - 11*lineheight and Height - 12*lineheight.
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                // Top and bottom borders across the whole width. Each row advances lineiterator by
                // exactly one, so this row's bottom coincides with the next row's top.
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                // The width is set just before Stroke, so it applies to every segment built above,
                // including the continuation underline after a page break.
                cb.SetLineWidth(lineWidth);
                cb.Stroke();

                // Text sits at lineiterator - .05 in row units. Text values start half a unit
                // right of their cell's left divider, while numbers sit half a unit left of their
                // cell's right divider. Here item3 fills the cell ending at divider3, item4 the
                // one ending at divider4, item5 the one ending at divider5, and item6 lies against
                // the outer border at 76.5.
                printText(  3 + .5f, lineiterator - .05f, item1, "item1");
                printText(  divider1 + .5f, lineiterator - .05f, item2, "item2");
                printNum(  divider3 - .5f, lineiterator - .05f, item3, "item3");
                printNum(  divider4 - .5f, lineiterator - .05f, item4, "item4");
                printNum(  divider5 - .5f, lineiterator - .05f, item5, "item5");
                // item6 goes to printDouble together with the caller's format string, so its text
                // form is decided there.
                printDouble(  76.5f, lineiterator - .05f, item6, format, "item6");

                // Advancing exactly one row makes consecutive rows share borders.
                lineiterator += 1;
            }
        }

        /// <summary>
        /// Same layout as the double-valued overload, but every numeric cell takes an int, item6 is
        /// placed with printNum instead of a formatted double, and the border width is fixed at 1.
        /// </summary>
        public static void printSixColumnRow(string item1, string item2, int item3, int item4, int item5, int item6)
        {

            if (item1 != "" || testing)
            {
                cb.SetFontAndSize(helvetica, 9);
                // The page-break block is identical in all four overloads. A change to the
                // threshold, the reset row or the continuation text has to be made in each copy.
                if (lineiterator >= 59)
                {
                    cb.SetColorFill(Black, 1.0f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(  Element.ALIGN_RIGHT, 76.5f, lineiterator - .05f, "Continued on next page...");
                    document.NewPage();
                    lineiterator = 6;
                    startSupportDoc(docTitle, Name, Num);
                    cb.SetColorFill(Black, 1.0f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(  3.2f, lineiterator - .05f, lastTitleBreak + " - Continued...");
                    cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                    cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                    // Skips the continuation line so the next row box starts on the underline
                    // drawn above.
                    lineiterator += 1;
                }
                cb.SetColorFill(Black, 1.0f);
                cb.SetFontAndSize(helvetica, 9);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                // Fixed at 1 here, unlike the first overload's lineWidth parameter and the .5 used
                // by the all-text overload.
                cb.SetLineWidth(1);
                cb.Stroke();

                // Only the first two cells are text. Items 3 to 6 are numbers placed against the
                // right side of their cells, at divider3, divider4, divider5 and 76.5.
                printText(  3 + .5f, lineiterator - .05f, item1);
                printText(  divider1 + .5f, lineiterator - .05f, item2);
                printNum(  divider3 - .5f, lineiterator - .05f, item3, "test");
                printNum(  divider4 - .5f, lineiterator - .05f, item4, "test");
                printNum(  divider5 - .5f, lineiterator - .05f, item5, "test");
                printNum(  76.5f, lineiterator - .05f, item6, "test");

                lineiterator += 1;
            }
        }

        /// <summary>
        /// Variant where the third cell is also text. item3 starts at divider2 + .5, and only items
        /// 4 to 6 are numbers placed at the right side of their cells.
        /// </summary>
        public static void printSixColumnRow(string item1, string item2, string item3, int item4, int item5, int item6)
        {
            if (item1 != "" || testing)
            {
                cb.SetFontAndSize(helvetica, 9);
                // Same break rule as the other overloads: at 59 or more the notice, new page,
                // header call and continuation title come before this row is drawn.
                if (lineiterator >= 59)
                {
                    cb.SetColorFill(Black, 1.0f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(  Element.ALIGN_RIGHT, 76.5f, lineiterator - .05f, "Continued on next page...");
                    document.NewPage();
                    lineiterator = 6;
                    startSupportDoc(docTitle, Name, Num);
                    cb.SetColorFill(Black, 1.0f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(  3.2f, lineiterator - .05f, lastTitleBreak + " - Continued...");
                    cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                    cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                    lineiterator += 1;
                }
                cb.SetColorFill(Black, 1.0f);
                cb.SetFontAndSize(helvetica, 9);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                // Border width 1, as in the all-integer overload.
                cb.SetLineWidth(1);
                cb.Stroke();

                printText(  3 + .5f, lineiterator - .05f, item1);
                printText(  divider1 + .5f, lineiterator - .05f, item2);
                // item3 is left-placed in the divider2 to divider3 cell, which the integer
                // overloads fill from the right with printNum.
                printText(  divider2 + .5f, lineiterator - .05f, item3);
                printNum(  divider4 - .5f, lineiterator - .05f, item4, "test");
                printNum(  divider5 - .5f, lineiterator - .05f, item5, "test");
                printNum(  76.5f, lineiterator - .05f, item6, "test");

                lineiterator += 1;
            }
        }

        /// <summary>
        /// All-text variant: the first five cells hold strings placed from their left dividers, and
        /// only item6 is a number, placed at 76.5. Borders are stroked at .5, the same width the
        /// header methods use.
        /// </summary>
        public static void printSixColumnRow(string item1, string item2, string item3, string item4, string item5, int item6)
        {
            if (item1 != "" || testing)
            {
                cb.SetFontAndSize(helvetica, 9);

                if (lineiterator >= 59)
                {
                    cb.SetColorFill(Black, 1.0f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(  Element.ALIGN_RIGHT, 76.5f, lineiterator - .05f, "Continued on next page...");
                    document.NewPage();
                    // As in the other overloads, the continued table resumes at row 6, and the
                    // continuation line takes that row.
                    lineiterator = 6;
                    startSupportDoc(docTitle, Name, Num);
                    cb.SetColorFill(Black, 1.0f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(  3.2f, lineiterator - .05f, lastTitleBreak + " - Continued...");
                    cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                    cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                    lineiterator += 1;
                }
                cb.SetColorFill(Black, 1.0f);
                cb.SetFontAndSize(helvetica, 9);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (2) * lineheight);
                // The thinner .5 width applies to the whole path, including any continuation
                // underline added during a page break.
                cb.SetLineWidth(.5f);
                cb.Stroke();

                printText(  3 + .5f, lineiterator - .05f, item1);
                printText(  divider1 + .5f, lineiterator - .05f, item2);
                printText(  divider2 + .5f, lineiterator - .05f, item3);
                // item4 and item5 start at divider3 + .5 and divider4 + .5, each at the left of
                // its own cell.
                printText(  divider3 + .5f, lineiterator - .05f, item4, "test");
                printText(  divider4 + .5f, lineiterator - .05f, item5, "test");
                // The single number sits at 76.5, half a unit inside the right border.
                printNum(  76.5f, lineiterator - .05f, item6, "test");

                lineiterator += 1;
            }
        }

        /// <summary>
        /// Sets the column layout and draws a header box one and a half rows tall with seven
        /// centred bold titles. x1 to x6 are stored as divider1 to divider6 and stay in effect for
        /// every later call that reads them, until another header call replaces them. The cells
        /// come out in order only when 3 &lt; x1 &lt; ... &lt; x6 &lt; 77. No page-break check is
        /// made, so the header is drawn at the current lineiterator whatever its value.
        /// </summary>
        public static void addSevenColumn(string title1, float x1, string title2, float x2, string title3, float x3, string title4, float x4, string title5, float x5, string title6, float x6, string title7)
        {
            // The assignments come first because every x coordinate below reads the divider
            // fields, not the parameters.
            divider1 = x1; divider2 = x2; divider3 = x3; divider4 = x4; divider5 = x5; divider6 = x6;
            // The header box runs from 1 to 2.5 row heights below lineiterator, half a row taller
            // than a data row, with a vertical at every divider including divider6. The row
            // methods draw verticals only at divider1 through divider5.
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (2.5f) * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - (2.5f) * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - (2.5f) * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - (2.5f) * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - (2.5f) * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - (2.5f) * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider6 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider6 * linewidth, docsize.Height - lineiterator * lineheight - (2.5f) * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (2.5f) * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (2.5f) * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (2.5f) * lineheight);
            // The width is set once for the whole path, so every header rule is .5.
            cb.SetLineWidth(.5f);
            cb.Stroke();

            // Each title is centred on the midpoint of its cell: with x1 = 10, the first title is
            // centred at (3 + 10) / 2 = 6.5. Titles sit at lineiterator + 0.25, lower than row
            // text at - .05, and nothing here splits a long title.
            cb.SetFontAndSize(bhelvetica, 9);
            printText(  Element.ALIGN_CENTER, ((3f + divider1) / 2), lineiterator + 0.25f, title1);
            printText(  Element.ALIGN_CENTER, ((divider1 + divider2) / 2), lineiterator + 0.25f, title2);
            printText(  Element.ALIGN_CENTER, ((divider2 + divider3) / 2), lineiterator + 0.25f, title3);
            printText(  Element.ALIGN_CENTER, ((divider3 + divider4) / 2), lineiterator + 0.25f, title4);
            printText(  Element.ALIGN_CENTER, ((divider4 + divider5) / 2), lineiterator + 0.25f, title5);
            printText(  Element.ALIGN_CENTER, ((divider5 + divider6) / 2), lineiterator + 0.25f, title6);
            printText(  Element.ALIGN_CENTER, ((77 + divider6) / 2), lineiterator + 0.25f, title7);
            // Advancing 1.5 rows puts the next row's top border, at lineiterator + 1, exactly on
            // the header's bottom edge. Starting from 10, the header ends at 12.5 and the next row
            // starts at 11.5 + 1 = 12.5.
            lineiterator += 1.5f;
        }

        /// <summary>
        /// Same column setup as addSevenColumn, but with a two-line header: the box is 2.5 rows
        /// tall, titles use a 6-point bold font, and each title is split by stringBreak into two
        /// lines.
        /// </summary>
        public static void addSevenColumnLT(string title1, float x1, string title2, float x2, string title3, float x3, string title4, float x4, string title5, float x5, string title6, float x6, string title7)
        {
            divider1 = x1; divider2 = x2; divider3 = x3; divider4 = x4; divider5 = x5; divider6 = x6;
            // Verticals and borders run from 1 to 3.5 row heights below lineiterator, one row
            // deeper than in addSevenColumn, to hold both title lines.
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (3.5f) * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - (3.5f) * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - (3.5f) * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - (3.5f) * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - (3.5f) * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - (3.5f) * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider6 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider6 * linewidth, docsize.Height - lineiterator * lineheight - (3.5f) * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (3.5f) * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (1) * lineheight);
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - (3.5f) * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - (3.5f) * lineheight);
            cb.SetLineWidth(.5f);
            cb.Stroke();

            // Six-point bold is used for both lines of every title.
            cb.SetFontAndSize(bhelvetica, 6);
            // one and two are reused for each title; every stringBreak call overwrites both.
            string one, two;
            // stringBreak receives the title with its cell's left and right column positions, here
            // 3 and divider1, and returns an upper part in one and a lower part in two. The upper
            // part is printed at lineiterator + 0.25 and the lower part one row below it, both
            // centred on the cell midpoint.
            stringBreak(title1, 3, divider1, out one, out two);
            printText(  Element.ALIGN_CENTER, ((3f + divider1) / 2), lineiterator + 0.25f, one);
            printText(  Element.ALIGN_CENTER, ((3f + divider1) / 2), 1 + lineiterator + 0.25f, two);
            stringBreak(title2, divider1, divider2, out one, out two);
            printText(  Element.ALIGN_CENTER, ((divider1 + divider2) / 2), lineiterator + 0.25f, one);
            printText(  Element.ALIGN_CENTER, ((divider1 + divider2) / 2), 1 + lineiterator + 0.25f, two);
            stringBreak(title3, divider2, divider3, out one, out two);
            printText(  Element.ALIGN_CENTER, ((divider2 + divider3) / 2), lineiterator + 0.25f, one);
            printText(  Element.ALIGN_CENTER, ((divider2 + divider3) / 2), 1 + lineiterator + 0.25f, two);
            stringBreak(title4, divider3, divider4, out one, out two);
            printText(  Element.ALIGN_CENTER, ((divider3 + divider4) / 2), lineiterator + 0.25f, one);
            printText(  Element.ALIGN_CENTER, ((divider3 + divider4) / 2), 1 + lineiterator + 0.25f, two);
            stringBreak(title5, divider4, divider5, out one, out two);
            printText(  Element.ALIGN_CENTER, ((divider4 + divider5) / 2), lineiterator + 0.25f, one);
            printText(  Element.ALIGN_CENTER, ((divider4 + divider5) / 2), 1 + lineiterator + 0.25f, two);
            stringBreak(title6, divider5, divider6, out one, out two);
            printText(  Element.ALIGN_CENTER, ((divider5 + divider6) / 2), lineiterator + 0.25f, one);
            printText(  Element.ALIGN_CENTER, ((divider5 + divider6) / 2), 1 + lineiterator + 0.25f, two);
            // The last cell takes 77, the fixed right border, as its right bound, the same edge
            // the rows use.
            stringBreak(title7, divider6, 77, out one, out two);
            printText(  Element.ALIGN_CENTER, ((divider6 + 77) / 2), lineiterator + 0.25f, one);
            printText(  Element.ALIGN_CENTER, ((divider6 + 77) / 2), 1 + lineiterator + 0.25f, two);

            // Advancing 2.5 rows lines the next row's top, at lineiterator + 1, up with the header
            // bottom. Starting from 10, the header ends at 13.5 and the next row starts at 12.5 +
            // 1 = 13.5.
            lineiterator += 2.5f;
        }

        #endregion

    }
}
