/*
 * Draws table rows one at a time onto the shared PDF content stream cb. Each row is a band one
 * line height tall, bounded by vertical rules at column 3, at divider1 through divider4 and at
 * column 77, plus a bottom rule. The methods read and advance the shared static cursor
 * lineiterator, so rows must be drawn in page order, and each call lands directly below the
 * previous one; a row's top edge is the bottom rule of whatever was drawn above it. Once the
 * cursor has reached 59, a method first closes the page with a continuation note, starts a new
 * page through startSupportDoc, repeats lastTitleBreak as an italic heading and resumes below it.
 * The overloads differ in which cells receive text, integers or a formatted double, in font and in
 * stroke width; printFiveColumnRowNoItems draws an empty box whose height can be stretched.
 */
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Drawing.Printing;
using System.Drawing;
using GardeRen;
using System.Net.WebSockets;
using static iTextSharp.text.Font;

namespace GardeRen
{
    public partial class PDFPrinter
    {
        /// <summary>
        /// Draws the grid of a row with no text and with extraHeight extra line heights added to
        /// the bottom of every vertical rule and to the bottom rule. Example: with extraHeight 2
        /// and lineiterator 10, the rules run from Height − 11 down to Height − 14 line heights,
        /// and the cursor ends at 12. There is no trailing increment as in the text overloads, so
        /// the next row's top, at Height − 13 line heights, is one line above this box's bottom;
        /// with the default 0 the cursor does not move at all.
        /// </summary>
        public static void printFiveColumnRowNoItems(int extraHeight = 0)
        {

            // This font is replaced in the break branch and set again after it, so it only matters
            // if neither happens to change it.
            cb.SetFontAndSize(helvetica, 9);
            // Page-break check, based on the cursor alone. The whole break block is repeated word
            // for word in every method here, so a change to the continuation layout has to be made
            // in each of them.
            if (lineiterator >= 59)
            {
                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(ihelvetica, 9f);
                // The note is right-aligned at 76.5, half a column inside the right border at 77,
                // and sits on the line the row would have used. The −0.05 offset matches the one
                // every cell text in these methods uses.
                printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - 0.05f, "Continued on next page...");
                document.NewPage();
                // The cursor is set to 6 before startSupportDoc runs, so the header call sees the
                // new page's starting line and receives the same docTitle, Name and Num used on
                // the first page.
                lineiterator = 6.0f;
                startSupportDoc(docTitle, Name, Num);
                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(ihelvetica, 9);
                // Repeats the last section title in italics at column 3.2, just left of the 3.5
                // inset used for the first cell's text, so the continued table is labelled.
                printText(3.2f, lineiterator - 0.05f, lastTitleBreak + " - Continued...");
                // This rule lies two line heights below the heading's line. After the increment
                // below, it coincides with the top of the next row band. Example: with the cursor
                // at 6 the rule is at Height − 8 line heights, and a row at 7 starts at Height −
                // (7+1) = Height − 8, so the rule becomes that row's top border. It is only added
                // to the path here and is stroked together with the row's rules.
                cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                lineiterator++;
            }
            cb.SetColorFill(Black, 1f);
            cb.SetFontAndSize(helvetica, 9);
                
            // X positions convert column units to points as linewidth × 2.5 − 3.6 + column ×
            // linewidth, so the table spans columns 3 to 77, 74 column widths. Y counts down from
            // the page top: a row at cursor L occupies Height − (L+1) to Height − (L+2) line
            // heights, here stretched by extraHeight.
            cb.MoveTo(linewidth*5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f + extraHeight) * lineheight);

                
            // The four inner dividers are shared fields, so rows drawn by these methods keep
            // matching column boundaries only as long as those fields are not changed between
            // calls.
            cb.MoveTo(linewidth*5.0f / 2.0f - 3.6f + (divider1) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth*5.0f / 2.0f - 3.6f + (divider1) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f + extraHeight) * lineheight);


            cb.MoveTo(linewidth*5.0f / 2.0f - 3.6f + (divider2) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth*5.0f / 2.0f - 3.6f + (divider2) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f + extraHeight) * lineheight);

                
            cb.MoveTo(linewidth*5.0f / 2.0f - 3.6f + (divider3) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth*5.0f / 2.0f - 3.6f + (divider3) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f + extraHeight) * lineheight);

                
            cb.MoveTo(linewidth*5.0f / 2.0f - 3.6f + (divider4) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth*5.0f / 2.0f - 3.6f + (divider4) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f + extraHeight) * lineheight);

            cb.MoveTo(linewidth*5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth*5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f + extraHeight) * lineheight);

            // Only a bottom rule is drawn; the top edge comes from the row above or from the
            // continuation heading's rule.
            cb.MoveTo(linewidth*5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f + extraHeight) * lineheight);
            cb.LineTo(linewidth*5.0f / 2.0f - 3.6f + (77.0f) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f + extraHeight) * lineheight);

            // MoveTo and LineTo only build a path, and nothing appears until Stroke. Stroke draws
            // every segment added since the last stroke, including the continuation rule if a page
            // break happened, at the width set just before.
            cb.SetLineWidth(1f);
            cb.Stroke();
            // Adding extraHeight alone leaves the cursor on the box's last extra line rather than
            // below the box.
            lineiterator += extraHeight;
        }

        /// <summary>
        /// Writes two text cells and three integer cells. item1 starts at 3.5 and item2 at divider1
        /// + 0.5, half a column in from their left edges. item3, item4 and item5 go half a column
        /// left of divider3, divider4 and the right border at 77, at the right ends of the third,
        /// fourth and fifth cells. lineWidth sets this row's stroke width, including any
        /// continuation rule from a page break.
        /// </summary>
        public static void printFiveColumnRow(string item1, string item2, int item3, int item4, int item5, float lineWidth)
        {

            cb.SetFontAndSize(helvetica, 9);
            if (lineiterator >= 59)
            {
                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(ihelvetica, 9f);
                printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - 0.05f, "Continued on next page...");
                document.NewPage();
                lineiterator = 6.0f;
                startSupportDoc(docTitle, Name, Num);
                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(ihelvetica, 9);
                printText(3.2f, lineiterator - 0.05f, lastTitleBreak + " - Continued...");
                cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                lineiterator++;
            }
            // Fill colour and regular 9 pt Helvetica are restored here because the break branch
            // may have left italic as the current font.
            cb.SetColorFill(Black, 1f);
            cb.SetFontAndSize(helvetica, 9);
            // Same grid as every row here: left border, four dividers, right border, then the
            // bottom rule at offset 2.
            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider1) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider1) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider2) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider2) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider3) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider3) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider4) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider4) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);

            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);

            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);
            // The caller's width applies to the whole path built above, not just to this row's own
            // rules.
            cb.SetLineWidth(lineWidth);
            cb.Stroke();
            // Text is drawn after Stroke and is not part of the path. Its y argument, lineiterator
            // − 0.05, is in the same line units as the cursor.
            printText(3.5f, lineiterator - 0.05f, item1, "item1");
            printText(divider1 + 0.5f, lineiterator - 0.05f, item2, "item2");
            // Nothing is written starting at divider2 + 0.5; item3 is placed at the right end of
            // the cell that begins at divider2.
            printNum(divider3 - 0.5f, lineiterator - 0.05f, item3, "item3");
            printNum(divider4 - 0.5f, lineiterator - 0.05f, item4, "item4");
            printNum(76.5f, lineiterator - 0.05f, item5, "item5");
            // Moving the cursor one line makes this row's bottom rule the next row's top edge.
            lineiterator++;
        }
        /// <summary>
        /// Same layout and lineWidth handling as the integer overload above, except that the fourth
        /// cell holds a double written through printDouble with the caller's format string, placed
        /// at divider4 − 0.5.
        /// </summary>
        public static void printFiveColumnRow(string item1, string item2, int item3, double item4, string format, int item5, float lineWidth)
        {

            cb.SetFontAndSize(helvetica, 9);
            if (lineiterator >= 59)
            {
                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(ihelvetica, 9f);
                printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - 0.05f, "Continued on next page...");
                document.NewPage();
                lineiterator = 6.0f;
                startSupportDoc(docTitle, Name, Num);
                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(ihelvetica, 9);
                printText(3.2f, lineiterator - 0.05f, lastTitleBreak + " - Continued...");
                cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                lineiterator++;
            }
            // Regular font and colour are re-established after the break branch, as in the other
            // overloads.
            cb.SetColorFill(Black, 1f);
            cb.SetFontAndSize(helvetica, 9);
            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider1) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider1) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider2) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider2) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider3) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider3) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider4) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider4) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);

            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);

            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);
            // As with the integer overload, this width also covers the continuation rule if the
            // page broke in this call.
            cb.SetLineWidth(lineWidth);
            cb.Stroke();
            printText(3.5f, lineiterator - 0.05f, item1, "item1");
            printText(divider1 + 0.5f, lineiterator - 0.05f, item2, "item2");
            printNum(divider3 - 0.5f, lineiterator - 0.05f, item3, "item3");
            // The format string is passed through unchanged; how it shapes the number is decided
            // by printDouble.
            printDouble(divider4 - 0.5f, lineiterator - 0.05f, item4, format, "item4");
            printNum(76.5f, lineiterator - 0.05f, item5, "item5");
            lineiterator++;
        }
        /// <summary>
        /// Four text cells and a trailing integer. item1 to item4 start half a column right of the
        /// left border, divider1, divider2 and divider3, and item5 is placed at 76.5 next to the
        /// right border. forAck switches the cell text from Helvetica 9 pt to Courier 12 pt; the
        /// stroke width is fixed at 1.
        /// </summary>
        public static void printFiveColumnRow(string item1, string item2, string item3, string item4, int item5, bool forAck = false)
        {

            cb.SetFontAndSize(helvetica, 9);
            if (lineiterator >= 59)
            {
                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(ihelvetica, 9f);
                printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - 0.05f, "Continued on next page...");
                document.NewPage();
                lineiterator = 6.0f;
                startSupportDoc(docTitle, Name, Num);
                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(ihelvetica, 9);
                printText(3.2f, lineiterator - 0.05f, lastTitleBreak + " - Continued...");
                cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                lineiterator++;
            }
            cb.SetColorFill(Black, 1f);
            // The font is chosen after the break check, so a continuation note and heading are
            // always italic 9 pt, even when forAck is true.
            if (forAck)
                cb.SetFontAndSize(courier, 12);
            else
                cb.SetFontAndSize(helvetica, 9);
            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider1) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider1) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider2) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider2) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider3) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider3) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider4) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider4) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);

            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);

            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);
            // Fixed width of 1, also applied to any continuation rule in this path.
            cb.SetLineWidth(1f);
            cb.Stroke();
            printText(3.5f, lineiterator - 0.05f, item1, "item1");
            printText(divider1 + 0.5f, lineiterator - 0.05f, item2, "item2");
            // Here the third and fourth cells get left-inset text, whereas the numeric overloads
            // put their values at the right ends of those cells.
            printText(divider2 + 0.5f, lineiterator - 0.05f, item3, "item3");
            printText(divider3 + 0.5f, lineiterator - 0.05f, item4, "item4");
            // item5 is the only numeric cell in this overload.
            printNum(76.5f, lineiterator - 0.05f, item5, "item5");
            lineiterator++;
        }

        /// <summary>
        /// Same cells, placement and font as the overload that takes lineWidth, with the stroke
        /// width fixed at 1.
        /// </summary>
        public static void printFiveColumnRow(string item1, string item2, int item3, int item4, int item5)
        {

            cb.SetFontAndSize(helvetica, 9);
            if (lineiterator >= 59)
            {
                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(ihelvetica, 9f);
                printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - 0.05f, "Continued on next page...");
                document.NewPage();
                lineiterator = 6.0f;
                startSupportDoc(docTitle, Name, Num);
                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(ihelvetica, 9);
                printText(3.2f, lineiterator - 0.05f, lastTitleBreak + " - Continued...");
                cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                lineiterator++;
            }
            // Restores the regular font after a possible italic break heading.
            cb.SetColorFill(Black, 1f);
            cb.SetFontAndSize(helvetica, 9);
            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider1) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider1) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider2) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider2) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider3) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider3) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider4) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider4) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);

            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);

            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);
            // A width of 1 is used for the row rules and any continuation rule stroked with them.
            cb.SetLineWidth(1f);
            cb.Stroke();
            printText(3.5f, lineiterator - 0.05f, item1, "item1");
            printText(divider1 + 0.5f, lineiterator - 0.05f, item2, "item2");
            // item3 and item4 are positioned half a column left of divider3 and divider4, at the
            // right ends of the third and fourth cells.
            printNum(divider3 - 0.5f, lineiterator - 0.05f, item3, "item3");
            printNum(divider4 - 0.5f, lineiterator - 0.05f, item4, "item4");
            printNum(76.5f, lineiterator - 0.05f, item5, "item5");
            lineiterator++;
        }

        /// <summary>
        /// One text cell followed by four integers. title1 starts at 3.5 in the first cell, and
        /// num1 to num4 are placed half a column left of divider2, divider3, divider4 and 77, at
        /// the right ends of cells two to five. Nothing starts at divider1 + 0.5.
        /// </summary>
        public static void printFiveColumnRow(string title1, int num1, int num2, int num3, int num4)
        {

            cb.SetFontAndSize(helvetica, 9);
            if (lineiterator >= 59)
            {
                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(ihelvetica, 9f);
                printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - 0.05f, "Continued on next page...");
                document.NewPage();
                lineiterator = 6.0f;
                startSupportDoc(docTitle, Name, Num);
                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(ihelvetica, 9);
                printText(3.2f, lineiterator - 0.05f, lastTitleBreak + " - Continued...");
                cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                lineiterator++;
            }
            // Fill colour and font are set again because the break branch may have switched to
            // italic.
            cb.SetColorFill(Black, 1f);
            cb.SetFontAndSize(helvetica, 9);
            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider1) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider1) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider2) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider2) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider3) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider3) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider4) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider4) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);

            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);

            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);
            cb.SetLineWidth(1f);
            cb.Stroke();
            printText(3.5f, lineiterator - 0.05f, title1, "title1");
            // num1 is placed at the right end of the second cell, where the string overloads put
            // the start of item2 at divider1 + 0.5.
            printNum(divider2 - 0.5f, lineiterator - 0.05f, num1, "num1");
            printNum(divider3 - 0.5f, lineiterator - 0.05f, num2, "num2");
            printNum(divider4 - 0.5f, lineiterator - 0.05f, num3, "num3");
            // num4 shares the 76.5 position that the break note also uses for its right alignment.
            printNum(76.5f, lineiterator - 0.05f, num4, "num4");
            lineiterator++;
        }

        /// <summary>
        /// Writes five left-inset text cells, each starting half a column right of its left
        /// boundary. fontSize affects only the cell text: the break note and heading stay italic 9
        /// pt, and the band height and rules do not change with it. Example: fontSize 12 enlarges
        /// the five strings while the row still occupies exactly one line height.
        /// </summary>
        public static void printFiveColumnRow(string title1, string title2, string title3, string title4, string title5, float fontSize = 9f)
        {

            // This call is overridden in the break branch and repeated after it, so fontSize
            // reaches the cell text whether or not the page broke.
            cb.SetFontAndSize(helvetica, fontSize);
            if (lineiterator >= 59)
            {
                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(ihelvetica, 9f);
                printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - 0.05f, "Continued on next page...");
                document.NewPage();
                lineiterator = 6.0f;
                startSupportDoc(docTitle, Name, Num);
                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(ihelvetica, 9);
                printText(3.2f, lineiterator - 0.05f, lastTitleBreak + " - Continued...");
                cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                lineiterator++;
            }
            cb.SetColorFill(Black, 1f);
            // This is the call that actually sets the cell text font.
            cb.SetFontAndSize(helvetica, fontSize);
            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider1) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider1) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider2) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider2) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider3) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider3) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider4) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider4) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);

            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);

            cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);
            cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);
            cb.SetLineWidth(1f);
            cb.Stroke();
            printText(3.5f, lineiterator - 0.05f, title1, "title1");
            printText(divider1 + 0.5f, lineiterator - 0.05f, title2, "title2");
            printText(divider2 + 0.5f, lineiterator - 0.05f, title3, "title3");
            printText(divider3 + 0.5f, lineiterator - 0.05f, title4, "title4");
            // title5 starts at divider4 + 0.5 in the fifth cell, which the numeric overloads fill
            // with a value placed at 76.5.
            printText(divider4 + 0.5f, lineiterator - 0.05f, title5, "title5");
            lineiterator++;
        }

        /// <summary>
        /// Draws the full five-cell grid but fills only three cells: title1 and title2 left-inset
        /// in the first two, and num1 at 76.5 in the last, with the third and fourth cells left
        /// empty. var is passed as printNum's last argument, the position where other overloads
        /// pass a fixed name such as "item5".
        /// </summary>
        public static void printFiveColumnRow(string title1, string title2, int num1, string var)
        {

            // When num1 is 0 and testing is false, nothing is drawn and the cursor stays put, so
            // the row takes no space. Example: num1 = 0 with testing false draws no row; num1 = 0
            // with testing true draws the row and hands 0 to printNum; num1 = 5 draws the row
            // either way.
            if (num1 != 0 || testing)
            {

                cb.SetFontAndSize(helvetica, 9);
                // The break check sits inside the guard, so a skipped zero row never starts a new
                // page.
                if (lineiterator >= 59)
                {
                    cb.SetColorFill(Black, 1f);
                    cb.SetFontAndSize(ihelvetica, 9f);
                    printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - 0.05f, "Continued on next page...");
                    document.NewPage();
                    lineiterator = 6.0f;
                    startSupportDoc(docTitle, Name, Num);
                    cb.SetColorFill(Black, 1f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(3.2f, lineiterator - 0.05f, lastTitleBreak + " - Continued...");
                    cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    lineiterator++;
                }
                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(helvetica, 9);
                cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
                cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


                cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider1) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
                cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider1) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


                cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider2) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
                cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider2) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


                cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider3) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
                cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider3) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);


                cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (divider4) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
                cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (divider4) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);

                cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - (1.0f) * lineheight);
                cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);

                cb.MoveTo(linewidth * 5.0f / 2.0f - 3.6f + (3.0f) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);
                cb.LineTo(linewidth * 5.0f / 2.0f - 3.6f + (77) * linewidth, docsize.Height - lineiterator * lineheight - (2.0f) * lineheight);
                // Width is fixed at 1, as in most overloads here.
                cb.SetLineWidth(1f);
                cb.Stroke();
                // Unlike the other overloads, these two printText calls pass no name argument.
                printText(3.5f, lineiterator - 0.05f, title1);
                printText(divider1 + 0.5f, lineiterator - 0.05f, title2);
                printNum(76.5f, lineiterator - 0.05f, num1, var);
                // The increment is also inside the guard, which is why skipped rows leave no gap
                // in the table.
                lineiterator++;
            }
        }
    }
}
