/*
 * Draws one bordered, seven-column table row onto a PDF page with iTextSharp, in six overloads
 * that differ only in which cells hold text, integers or floats and where each value sits in its
 * cell. Every overload runs the same steps in order. It skips the row when the first value is
 * empty, moves to a new page once the static row counter lineiterator reaches 59, queues and
 * strokes the grid lines, writes the cell values, and then advances lineiterator by one. All
 * layout comes from static PDFPrinter state: the content byte cb, the column positions divider1 to
 * divider6, linewidth, lineheight and docsize, plus docTitle, Name, Num and lastTitleBreak for
 * continuation pages. Callers set the dividers and lastTitleBreak before the first row, and must
 * make calls in page order because each call moves the shared counter.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace GardeRen
{
    public partial class PDFPrinter
    {
        /// <summary>
        /// Writes five strings, a float in the sixth cell using the caller's floatFormat, and an
        /// integer in the last cell. The cells run from unit 3 to divider1, then divider1 to
        /// divider2, and so on through divider6 to 77. So item5 fills the divider4 to divider5
        /// cell, item6 the divider5 to divider6 cell, and item7 the divider6 to 77 cell.
        /// </summary>
        public static void printSevenColumnRow(string item1, string item2, string item3, string item4, string item5, float item6, string floatFormat, int item7)
        {
            // If the first cell is the empty string, the whole row is skipped and lineiterator
            // does not move, so no blank row is left behind. Setting testing forces the row to
            // print anyway. A null item1 is not equal to the empty string, so it passes this
            // check.
            if (item1 != "" || testing)
            {
                // The regular 9-point font is set first. The page-break branch switches to
                // ihelvetica, which is why the font is set again before the grid and the cell
                // text.
                cb.SetFontAndSize(PDFPrinter.helvetica, 9);

                // The break is checked before any drawing, so a row never starts at counter 59 or
                // later. A row drawn at counter 58 leaves the counter at 59, and the next call
                // then opens a new page before drawing its row.
                if (lineiterator >= 59)
                {
                    cb.SetColorFill(Black, 1);
                    PDFPrinter.cb.SetFontAndSize(ihelvetica, 9);
                    // Writes the continuation note on the current row, aligned right at 76.5,
                    // which is half a unit inside the table's right border at unit 77.
                    PDFPrinter.printText(Element.ALIGN_RIGHT, 76.5f, PDFPrinter.lineiterator - 0.05f, "Continued on next page...");
                    PDFPrinter.document.NewPage();
                    // Row numbering restarts at 6 on the new page. The reset comes before
                    // startSupportDoc and the continuation label, so both run with the counter at
                    // 6.
                    PDFPrinter.lineiterator = 6;
                    startSupportDoc(docTitle, Name, Num);
                    // Colour and font are set again after startSupportDoc, so the continuation
                    // label does not depend on whatever state that call leaves on cb.
                    cb.SetColorFill(Black, 1);
                    cb.SetFontAndSize(ihelvetica, 9);
                    // Repeats the last section title from lastTitleBreak, followed by " -
                    // Continued...", at 3.2, just inside the left border at unit 3.
                    PDFPrinter.printText(3.2f, PDFPrinter.lineiterator - 0.05f, PDFPrinter.lastTitleBreak + " - Continued...");
                    // Queues a horizontal rule from unit 3 to 77 along the lower edge of the label
                    // row. No Stroke follows in this branch, so the rule stays in the current path
                    // until the Stroke after the row grid paints it.
                    cb.MoveTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                    cb.LineTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));

                    // The label takes row 6, so the data row that follows is drawn at row 7.
                    PDFPrinter.lineiterator += 1;
                }

                //lines
                cb.SetColorFill(Black, 1);
                // Brings back the regular helvetica that the page-break branch may have replaced
                // with ihelvetica.
                cb.SetFontAndSize(PDFPrinter.helvetica, 9);
                //vert
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                // Every x value is linewidth * 5 / 2 - 3.6 + column * linewidth, which turns
                // column units into page positions from a fixed left offset. Each vertical segment
                // runs from docsize.Height - (lineiterator + 1) * lineheight down to one
                // lineheight lower. For example, with lineiterator at 10 it spans Height - 11 *
                // lineheight to Height - 12 * lineheight. This first segment is the left border at
                // unit 3.
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));//start
                // Each divider gets one vertical segment. With the borders at 3 and 77, that makes
                // eight verticals and seven cells. The cells come out in order only if divider1
                // through divider6 increase between 3 and 77.
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider1 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider1 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider2 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider2 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider3 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider3 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider4 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider4 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider5 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider5 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider6 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider6 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                // The right border at unit 77 is the same end used by the continuation rule and by
                // the 76.5 position of the last cell's value.
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));//end
                //hori
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                // Draws the row's top and bottom edges, both from unit 3 to 77. The top edge of
                // row n + 1 and the bottom edge of row n both fall at Height - (n + 2) *
                // lineheight, so adjacent rows share one line.
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));//start
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));//end

                // The 0.5 width and this single Stroke apply to every segment queued since the
                // last stroke, including a continuation rule drawn after a page break.
                cb.SetLineWidth(0.5f);
                cb.Stroke();

                //item fill
                PDFPrinter.printText(3.5f, PDFPrinter.lineiterator - 0.05f, item1, "item1");
                // All values go on lineiterator - 0.05, the same row offset the continuation texts
                // use. item1 sits at 3.5, and each other string sits at the divider that opens its
                // cell plus 0.5, which is half a unit inside the cell's left edge.
                PDFPrinter.printText(divider1 + 0.5f, PDFPrinter.lineiterator - 0.05f, item2, "item2");
                PDFPrinter.printText(divider2 + 0.5f, PDFPrinter.lineiterator - 0.05f, item3, "item3");
                PDFPrinter.printText(divider3 + 0.5f, PDFPrinter.lineiterator - 0.05f, item4, "item4");
                PDFPrinter.printText(divider4 + 0.5f, PDFPrinter.lineiterator - 0.05f, item5, "item5");
                // The float is placed at divider6 - 0.5, half a unit left of the divider that
                // closes its cell, and formatted with the caller's floatFormat. item7 goes at
                // 76.5, half a unit inside the right border.
                PDFPrinter.printFloat(divider6 - 0.5f, PDFPrinter.lineiterator - 0.05f, item6, floatFormat, "item6");
                PDFPrinter.printNum(76.5f, PDFPrinter.lineiterator - 0.05f, item7, "item7");

                // The counter advances only after a row is drawn, so it always points at the next
                // free row, which the next call's break check reads.
                PDFPrinter.lineiterator += 1;
            }
        }

        /// <summary>
        /// Writes three strings and four integers. item3 starts at the left edge of the divider2 to
        /// divider3 cell. The integers sit at the right edges of the divider3 to divider4, divider4
        /// to divider5, divider5 to divider6 and divider6 to 77 cells.
        /// </summary>
        public static void printSevenColumnRow(string item1, string item2, string item3, int item4, int item5, int item6, int item7) //special settings
        {
            // Uses the same skip rule: an empty item1 drops the row and leaves lineiterator
            // unchanged, unless testing is set.
            if (item1 != "" || testing)
            {
                cb.SetFontAndSize(PDFPrinter.helvetica, 9);

                // Runs the same page-break sequence as the first overload: the note on the old
                // page, a new page, the counter reset to 6, startSupportDoc, the continuation
                // label and rule, and then the data row at 7.
                if (lineiterator >= 59)
                {
                    cb.SetColorFill(Black, 1);
                    PDFPrinter.cb.SetFontAndSize(ihelvetica, 9);
                    PDFPrinter.printText(Element.ALIGN_RIGHT, 76.5f, PDFPrinter.lineiterator - 0.05f, "Continued on next page...");
                    PDFPrinter.document.NewPage();
                    PDFPrinter.lineiterator = 6;
                    startSupportDoc(docTitle, Name, Num);
                    cb.SetColorFill(Black, 1);
                    cb.SetFontAndSize(ihelvetica, 9);
                    PDFPrinter.printText(3.2f, PDFPrinter.lineiterator - 0.05f, PDFPrinter.lastTitleBreak + " - Continued...");
                    // This rule is queued only and is painted by the Stroke after the grid below.
                    cb.MoveTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                    cb.LineTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));

                    PDFPrinter.lineiterator += 1;
                }

                //lines
                cb.SetColorFill(Black, 1);
                // Switches back to the regular font before the grid and cell text.
                cb.SetFontAndSize(PDFPrinter.helvetica, 9);
                //vert
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                // Same grid as every overload: a left border at unit 3, with each segment one
                // lineheight tall starting at the row's top edge.
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));//start
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider1 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider1 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider2 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider2 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider3 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider3 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider4 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider4 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider5 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider5 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider6 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider6 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                // The right border at unit 77 closes the last cell, whose number sits at 76.5.
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));//end
                //hori
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                // The top edge overlaps the previous row's bottom edge; the bottom edge becomes
                // the top of the next row.
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));//start
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));//end

                cb.SetLineWidth(0.5f);
                // One stroke paints the whole queued grid at 0.5 width.
                cb.Stroke();

                //item fill
                PDFPrinter.printText(3.5f, PDFPrinter.lineiterator - 0.05f, item1, "item1");
                // item2 and item3 start half a unit inside the left edges of the second and third
                // cells.
                PDFPrinter.printText(divider1 + 0.5f, PDFPrinter.lineiterator - 0.05f, item2, "item2");
                PDFPrinter.printText(divider2 + 0.5f, PDFPrinter.lineiterator - 0.05f, item3, "item3");
                // The integers are placed half a unit left of the divider that closes each cell.
                // So item4 sits near divider4, in the divider3 to divider4 cell, and nothing is
                // placed at divider3 + 0.5.
                PDFPrinter.printNum(divider4 - 0.5f, PDFPrinter.lineiterator - 0.05f, item4, "item4");
                PDFPrinter.printNum(divider5 - 0.5f, PDFPrinter.lineiterator - 0.05f, item5, "item5");
                PDFPrinter.printNum(divider6 - 0.5f, PDFPrinter.lineiterator - 0.05f, item6, "item6");
                // The last value sits at 76.5, half a unit inside the border at 77.
                PDFPrinter.printNum(76.5f, PDFPrinter.lineiterator - 0.05f, item7, "item7");

                // Moves the counter to the next free row for the next call.
                PDFPrinter.lineiterator += 1;
            }
        }

        /// <summary>
        /// Writes integers in the third, fourth, sixth and seventh cells and strings in the others.
        /// The text calls here use printText without a name argument, and every printNum gets the
        /// same "test" name.
        /// </summary>
        public static void printSevenColumnRow(string item1, string item2, int item3, int item4, string item5, int item6, int item7) //special settings
        {
            // An empty item1 skips the row unless testing is set, and the counter stays where it
            // was.
            if (item1 != "" || testing)
            {
                cb.SetFontAndSize(PDFPrinter.helvetica, 9);

                // Breaks the page once the counter reaches 59, before anything of this row is
                // drawn.
                if (lineiterator >= 59)
                {
                    cb.SetColorFill(Black, 1);
                    PDFPrinter.cb.SetFontAndSize(ihelvetica, 9);
                    PDFPrinter.printText(Element.ALIGN_RIGHT, 76.5f, PDFPrinter.lineiterator - 0.05f, "Continued on next page...");
                    PDFPrinter.document.NewPage();
                    PDFPrinter.lineiterator = 6;
                    startSupportDoc(docTitle, Name, Num);
                    cb.SetColorFill(Black, 1);
                    cb.SetFontAndSize(ihelvetica, 9);
                    // The continuation label repeats lastTitleBreak on row 6 of the new page.
                    PDFPrinter.printText(3.2f, PDFPrinter.lineiterator - 0.05f, PDFPrinter.lastTitleBreak + " - Continued...");
                    // The rule under the label is painted together with the row grid by the Stroke
                    // below.
                    cb.MoveTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                    cb.LineTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));

                    PDFPrinter.lineiterator += 1;
                }

                //lines
                cb.SetColorFill(Black, 1);
                // Restores helvetica after a possible switch to ihelvetica in the break branch.
                cb.SetFontAndSize(PDFPrinter.helvetica, 9);
                //vert
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                // Left border at unit 3; the dividers follow, then the right border at 77.
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));//start
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider1 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider1 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider2 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider2 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider3 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider3 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider4 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider4 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider5 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider5 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider6 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider6 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));//end
                //hori
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                // Top and bottom row edges span the full table from unit 3 to 77.
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));//start
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));//end

                cb.SetLineWidth(0.5f);
                // A single stroke paints all queued segments at 0.5 width.
                cb.Stroke();

                //item fill
                PDFPrinter.printText(3.5f, PDFPrinter.lineiterator - 0.05f, item1);
                // The two strings start half a unit inside the first and second cells.
                PDFPrinter.printText(divider1 + 0.5f, PDFPrinter.lineiterator - 0.05f, item2);
                // item3 sits at divider3 - 0.5, the right edge of the divider2 to divider3 cell,
                // and item4 sits at divider4 - 0.5. item5 starts at divider4 + 0.5, so item4 and
                // item5 lie one unit apart on either side of divider4.
                PDFPrinter.printNum(divider3 - 0.5f, PDFPrinter.lineiterator - 0.05f, item3, "test");
                PDFPrinter.printNum(divider4 - 0.5f, PDFPrinter.lineiterator - 0.05f, item4, "test");
                PDFPrinter.printText(divider4 + 0.5f, PDFPrinter.lineiterator - 0.05f, item5);
                // item6 sits at the right edge of the divider5 to divider6 cell, and item7 sits at
                // 76.5 in the last cell.
                PDFPrinter.printNum(divider6 - 0.5f, PDFPrinter.lineiterator - 0.05f, item6, "test");
                PDFPrinter.printNum(76.5f, PDFPrinter.lineiterator - 0.05f, item7, "test");

                // Advances to the next free row; the next call's break check reads this value.
                PDFPrinter.lineiterator += 1;
            }
        }

        /// <summary>
        /// Works like the previous overload, except the sixth cell takes a string that starts at
        /// divider5 + 0.5 instead of an integer placed at divider6 - 0.5.
        /// </summary>
        public static void printSevenColumnRow(string item1, string item2, int item3, int item4, string item5, string item6, int item7) //special settings
        {
            // Skips the row, without moving the counter, when item1 is the empty string and
            // testing is off.
            if (item1 != "" || testing)
            {
                cb.SetFontAndSize(PDFPrinter.helvetica, 9);

                // Opens a new page before drawing once the counter has reached 59.
                if (lineiterator >= 59)
                {
                    cb.SetColorFill(Black, 1);
                    PDFPrinter.cb.SetFontAndSize(ihelvetica, 9);
                    PDFPrinter.printText(Element.ALIGN_RIGHT, 76.5f, PDFPrinter.lineiterator - 0.05f, "Continued on next page...");
                    PDFPrinter.document.NewPage();
                    PDFPrinter.lineiterator = 6;
                    startSupportDoc(docTitle, Name, Num);
                    cb.SetColorFill(Black, 1);
                    cb.SetFontAndSize(ihelvetica, 9);
                    // The label row is 6 on the new page, and the data row follows at 7.
                    PDFPrinter.printText(3.2f, PDFPrinter.lineiterator - 0.05f, PDFPrinter.lastTitleBreak + " - Continued...");
                    // Queues the rule under the continuation label; the Stroke after the grid
                    // paints it.
                    cb.MoveTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                    cb.LineTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));

                    PDFPrinter.lineiterator += 1;
                }

                //lines
                cb.SetColorFill(Black, 1);
                // Resets the regular font before the grid and text.
                cb.SetFontAndSize(PDFPrinter.helvetica, 9);
                //vert
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                // Left border of the row, one lineheight tall from the row's top edge.
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));//start
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider1 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider1 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider2 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider2 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider3 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider3 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider4 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider4 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider5 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider5 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider6 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider6 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));//end
                //hori
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                // The top edge lies on the previous row's bottom edge.
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));//start
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));//end

                cb.SetLineWidth(0.5f);
                // Paints the grid and any queued continuation rule at 0.5 width.
                cb.Stroke();

                //item fill
                PDFPrinter.printText(3.5f, PDFPrinter.lineiterator - 0.05f, item1);
                PDFPrinter.printText(divider1 + 0.5f, PDFPrinter.lineiterator - 0.05f, item2);
                // The integers in the third and fourth cells are placed at the right edges of
                // those cells, at divider3 - 0.5 and divider4 - 0.5.
                PDFPrinter.printNum(divider3 - 0.5f, PDFPrinter.lineiterator - 0.05f, item3, "test");
                PDFPrinter.printNum(divider4 - 0.5f, PDFPrinter.lineiterator - 0.05f, item4, "test");
                PDFPrinter.printText(divider4 + 0.5f, PDFPrinter.lineiterator - 0.05f, item5);
                // item6 starts half a unit inside the divider5 to divider6 cell. Between them,
                // item5 and item6 leave no value at any right edge of the fifth and sixth cells.
                PDFPrinter.printText(divider5 + 0.5f, PDFPrinter.lineiterator - 0.05f, item6);
                PDFPrinter.printNum(76.5f, PDFPrinter.lineiterator - 0.05f, item7, "test");

                // Moves to the next free row.
                PDFPrinter.lineiterator += 1;
            }
        }

        /// <summary>
        /// Writes four strings in the first four cells and three integers in the last three.
        /// </summary>
        public static void printSevenColumnRow(string item1, string item2, string item3, string item4, int item5, int item6, int item7) //special settings
        {
            // An empty item1 drops the row unless testing is set; lineiterator is left unchanged.
            if (item1 != "" || testing)
            {
                cb.SetFontAndSize(PDFPrinter.helvetica, 9);

                // The page-break check runs first so the row lands whole on one page.
                if (lineiterator >= 59)
                {
                    cb.SetColorFill(Black, 1);
                    PDFPrinter.cb.SetFontAndSize(ihelvetica, 9);
                    PDFPrinter.printText(Element.ALIGN_RIGHT, 76.5f, PDFPrinter.lineiterator - 0.05f, "Continued on next page...");
                    PDFPrinter.document.NewPage();
                    PDFPrinter.lineiterator = 6;
                    startSupportDoc(docTitle, Name, Num);
                    cb.SetColorFill(Black, 1);
                    cb.SetFontAndSize(ihelvetica, 9);
                    // Repeats lastTitleBreak with " - Continued..." just inside the left border.
                    PDFPrinter.printText(3.2f, PDFPrinter.lineiterator - 0.05f, PDFPrinter.lastTitleBreak + " - Continued...");
                    // The rule under the label is painted later by the row's Stroke.
                    cb.MoveTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                    cb.LineTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));

                    PDFPrinter.lineiterator += 1;
                }

                //lines
                cb.SetColorFill(Black, 1);
                // Switches back to the regular font for the row.
                cb.SetFontAndSize(PDFPrinter.helvetica, 9);
                //vert
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                // Left border at unit 3, scaled by linewidth like every other x value.
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));//start
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider1 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider1 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider2 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider2 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider3 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider3 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider4 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider4 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider5 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider5 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider6 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider6 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));//end
                //hori
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                // Full-width top and bottom edges of the row.
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));//start
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));//end

                cb.SetLineWidth(0.5f);
                // One stroke for all queued lines at 0.5 width.
                cb.Stroke();

                //item fill
                PDFPrinter.printText(3.5f, PDFPrinter.lineiterator - 0.05f, item1);
                // The strings start half a unit inside the first four cells, so item4 begins at
                // divider3 + 0.5.
                PDFPrinter.printText(divider1 + 0.5f, PDFPrinter.lineiterator - 0.05f, item2);
                PDFPrinter.printText(divider2 + 0.5f, PDFPrinter.lineiterator - 0.05f, item3);
                PDFPrinter.printText(divider3 + 0.5f, PDFPrinter.lineiterator - 0.05f, item4);
                // item5 sits at divider5 - 0.5, the right edge of the divider4 to divider5 cell;
                // nothing is placed at divider4 + 0.5 in this overload.
                PDFPrinter.printNum(divider5 - 0.5f, PDFPrinter.lineiterator - 0.05f, item5, "test");
                PDFPrinter.printNum(divider6 - 0.5f, PDFPrinter.lineiterator - 0.05f, item6, "test");
                PDFPrinter.printNum(76.5f, PDFPrinter.lineiterator - 0.05f, item7, "test");

                // Advances the counter past the row just drawn.
                PDFPrinter.lineiterator += 1;
            }
        }

        /// <summary>
        /// Writes only numbers: an integer, a float and five integers. The skip rule compares item1
        /// with zero instead of the empty string, so a row whose first value is 0 is dropped unless
        /// testing is set.
        /// </summary>
        public static void printSevenColumnRow(int item1, float item2, int item3, int item4, int item5, int item6, int item7) //special settings
        {
            // Negative values of item1 still print; only exactly 0 skips the row, and the counter
            // does not move when it does.
            if (item1 != 0 || testing)
            {
                cb.SetFontAndSize(PDFPrinter.helvetica, 9);

                // Breaks the page before drawing once the counter reaches 59, with the same note,
                // reset, header call and continuation label as the other overloads.
                if (lineiterator >= 59)
                {
                    cb.SetColorFill(Black, 1);
                    PDFPrinter.cb.SetFontAndSize(ihelvetica, 9);
                    PDFPrinter.printText(Element.ALIGN_RIGHT, 76.5f, PDFPrinter.lineiterator - 0.05f, "Continued on next page...");
                    PDFPrinter.document.NewPage();
                    PDFPrinter.lineiterator = 6;
                    startSupportDoc(docTitle, Name, Num);
                    cb.SetColorFill(Black, 1);
                    cb.SetFontAndSize(ihelvetica, 9);
                    PDFPrinter.printText(3.2f, PDFPrinter.lineiterator - 0.05f, PDFPrinter.lastTitleBreak + " - Continued...");
                    // This rule stays queued until the Stroke after the grid.
                    cb.MoveTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                    cb.LineTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));

                    PDFPrinter.lineiterator += 1;
                }

                //lines
                cb.SetColorFill(Black, 1);
                // Brings back the regular font for the numeric cells.
                cb.SetFontAndSize(PDFPrinter.helvetica, 9);
                //vert
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                // Draws the same seven-cell grid, starting with the left border at unit 3.
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));//start
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider1 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider1 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider2 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider2 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider3 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider3 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider4 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider4 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider5 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider5 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider6 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (PDFPrinter.divider6 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));//end
                //hori
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));
                // The top and bottom edges share their y values with the neighbouring rows' edges.
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (1 * lineheight));//start
                cb.MoveTo((linewidth * 5 / 2) - 3.6f + (3 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));
                cb.LineTo((linewidth * 5 / 2) - 3.6f + (77 * linewidth), docsize.Height - (lineiterator * lineheight) - (2 * lineheight));//end

                cb.SetLineWidth(0.5f);
                // Paints every queued segment at 0.5 width.
                cb.Stroke();

                //item fill
                PDFPrinter.printText(Element.ALIGN_CENTER, ((3 + divider1) / 2) - 0.5f, PDFPrinter.lineiterator - 0.05f, item1.ToString());
                // The line above centres item1 at the midpoint of the first cell minus half a
                // unit: with divider1 at 9, (3 + 9) / 2 - 0.5 = 5.5. item2 sits at the right edge
                // of the divider1 to divider2 cell with format ###.000. Read as a .NET custom
                // numeric format, this keeps three decimals and drops a leading zero, so 12.3456
                // reads 12.346 and 0.5 reads .500.
                PDFPrinter.printFloat(divider2 - 0.5f, PDFPrinter.lineiterator - 0.05f, item2, "###.000", "float");
                // The remaining integers each sit half a unit left of the divider that closes
                // their cell.
                PDFPrinter.printNum(divider3 - 0.5f, PDFPrinter.lineiterator - 0.05f, item3, "test");
                PDFPrinter.printNum(divider4 - 0.5f, PDFPrinter.lineiterator - 0.05f, item4, "test");
                PDFPrinter.printNum(divider5 - 0.5f, PDFPrinter.lineiterator - 0.05f, item5, "test");
                PDFPrinter.printNum(divider6 - 0.5f, PDFPrinter.lineiterator - 0.05f, item6, "test");
                // The last integer sits at 76.5, inside the right border at 77.
                PDFPrinter.printNum(76.5f, PDFPrinter.lineiterator - 0.05f, item7, "test");

                // Moves the counter to the next free row, where the next call checks for a page
                // break.
                PDFPrinter.lineiterator += 1;
            }
        }
    }
}
