/*
 * Draws ruled two- and three-column tables onto the shared PDF content byte cb, one header or one
 * row per call. Borders are built as paths and text is placed with printText, printTextCenter and
 * printNum. Horizontal positions are column numbers times linewidth, running from a left border at
 * column 3 to a right border at column 77. Vertical positions are counted by the static
 * lineiterator, which each header moves by 1.5 and each row by 1. addTwoColumn or addThreeColumn
 * must run before their row methods, because they store the inner border positions in divider1 and
 * divider2, which every later row reuses. Each row method breaks to a new page once lineiterator
 * reaches 59, and several overloads drop the whole row when its number is zero or its first text
 * is empty, unless testing is set.
 */
using System;

using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;


namespace GardeRen
{
    public partial class PDFPrinter
    {
        /// <summary>
        /// Draws a two-column header box 1.5 rows tall and stores x1 in divider1 for the rows that
        /// follow. With lineiterator at 10, the box spans docsize.Height - 11 * lineheight down to
        /// docsize.Height - 12.5 * lineheight, and lineiterator ends at 11.5. The next row's top
        /// edge, at 11.5 + 1, therefore lands exactly on this box's bottom edge.
        /// </summary>
        public static void addTwoColumn(String title1, int align1, float x1, String title2, int align2)
        {
            // Kept in the shared field because the printTwoColumnRow overloads draw their inner
            // border at divider1 without taking it as a parameter.
            divider1 = x1;

            // Every x coordinate is linewidth * 5 / 2 - 3.6f plus a column number times linewidth,
            // so column c maps to (c + 2.5) * linewidth - 3.6. Column 3 is the left border. The
            // header's vertical lines run from one to two and a half rows below lineiterator.
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);

            // Inner border at divider1, the only vertical in the header whose position comes from
            // the caller.
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);

            // Right border at column 77, the same outer edge used by every header and row in this
            // file.
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);

            // The header draws its own top edge as well as its bottom edge. Rows below it draw
            // only a bottom edge and rely on this one, or on the previous row's, as their top.
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);

            // The MoveTo and LineTo calls above only build the path. Nothing is visible until this
            // single Stroke, at half-point width.
            cb.SetLineWidth(.5f);
            cb.Stroke();

            // Bold 10-point for header titles; the row methods switch to regular 9-point.
            cb.SetFontAndSize(bhelvetica, 10);

            // Only the three alignment constants have a case, so any other align1 value leaves
            // title1 unprinted. Left puts it half a unit inside the left border, and right puts it
            // half a unit before divider1. Center uses their midpoint, e.g. (3 + 40) / 2 = 21.5
            // for divider1 = 40.
            switch (align1)
            {
                case Element.ALIGN_LEFT:
                    printText(align1, 3.5f, lineiterator + .25f, title1);
                    break;
                case Element.ALIGN_CENTER:
                    printText(align1, ((3 + divider1) / 2), lineiterator + .25f, title1);
                    break;
                case Element.ALIGN_RIGHT:
                    printText(align1, (divider1 - 0.5f), lineiterator + .25f, title1);
                    break;
            }
            // Midpoint of the second column, used whatever align2 is: with divider1 = 40 this is
            // (77 + 40) / 2 = 58.5.
            printText(align2, ((77 + divider1) / 2), lineiterator + .25f, title2);

            // Advances by 1.5, matching the box height of 2.5 - 1 rows.
            lineiterator += 1.5f;
        }

        /// <summary>
        /// Text-only two-column row with no skip rule, so it is printed even when both strings are
        /// empty. The row is one lineheight tall and draws no top edge of its own.
        /// </summary>
        public static void printTwoColumnRow(String item1, String item2)
        {
            // The regular font is set both before and after the page-break check, because the
            // break branch switches to italic for its notes.
            cb.SetColorFill(Black, 1f);
            cb.SetFontAndSize(helvetica, 9);

            // A row starting at 59 would occupy rows 60 to 61, so from 59 on the table moves to a
            // new page. The continuation note is written on the current page first, anchored at
            // 76.5, half a unit inside the right border.
            if (lineiterator >= 59)
            {
                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(ihelvetica, 9);
                printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - .05f, "Continued on next page...");

                // After NewPage, lineiterator restarts at 6, and startSupportDoc is given the
                // shared docTitle, Name and Num to open the new page before the table continues.
                document.NewPage();
                lineiterator = 6;
                startSupportDoc(docTitle, Name, Num);

                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(ihelvetica, 9);
                // Repeats the text held in lastTitleBreak at column 3.2, followed by " -
                // Continued...", on the new page's first line.
                printText(3.2f, lineiterator - .05f, lastTitleBreak + " - Continued...");

                // This horizontal at lineiterator + 2 = 8 is only added to the path, and the
                // Stroke below draws it together with the row. After lineiterator++ makes
                // lineiterator 7, the row's top edge at 7 + 1 = 8 lands on this line, so it takes
                // the place of the header's bottom edge on the new page.
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                lineiterator++;
            }

            // Regular 9-point black again, since the break branch may have left italic active.
            cb.SetColorFill(Black, 1f);
            cb.SetFontAndSize(helvetica, 9);

            // Left border, divider1 border and right border, each spanning one to two rows below
            // lineiterator. With lineiterator at 12 they run from docsize.Height - 13 * lineheight
            // to docsize.Height - 14 * lineheight.
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

            // Only the bottom edge is drawn; the top edge is the previous row's bottom or the
            // header's.
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

            cb.SetLineWidth(.5f);
            cb.Stroke();

            // Each cell's text starts half a unit inside its left border, at 3.5 and at divider1 +
            // 0.5.
            printText(3.5f, lineiterator - .05f, item1, "item1");
            printText(divider1 + .5f, lineiterator - .05f, item2, "item2");

            // One row consumed, so the next row's top meets this row's bottom.
            lineiterator++;
        }

        /// <summary>
        /// Label-and-number two-column row. When num1 is 0 and testing is off, nothing is drawn and
        /// lineiterator does not move. var1 and var2 are passed on to printText and printNum as
        /// given.
        /// </summary>
        public static void printTwoColumnRow(String title1, String var1, int num1, String var2)
        {
            if (num1 != 0 || testing)
            {
                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(helvetica, 9);

                // Same page-break sequence as the text-only overload: note, new page,
                // lastTitleBreak repeated, joining line, one row consumed.
                if (lineiterator >= 59)
                {
                    cb.SetColorFill(Black, 1f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - .05f, "Continued on next page...");

                    document.NewPage();
                    lineiterator = 6;
                    startSupportDoc(docTitle, Name, Num);

                    cb.SetColorFill(Black, 1f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(3.2f, lineiterator - .05f, lastTitleBreak + " - Continued...");

                    cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    lineiterator++;
                }

                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(helvetica, 9);

                // The cell borders match the text-only overload, and the inner border still comes
                // from divider1 set by addTwoColumn.
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.SetLineWidth(.5f);
                cb.Stroke();

                printText(3.5f, lineiterator - .05f, title1, var1);
                // The number is anchored at 76.5, half a unit before the right border, not
                // relative to divider1.
                printNum(76.5f, lineiterator - .05f, num1, var2);
                lineiterator++;
            }
        }

        /// <summary>
        /// Same as the four-argument overload, plus a bold option. When bold is true, the label and
        /// number use the bold font, and a 1.2-width line is stroked along the row's top edge. The
        /// zero-skip rule applies either way.
        /// </summary>
        public static void printTwoColumnRow(String title1, String var1, int num1, String var2, bool bold)
        {
            if (num1 != 0 || testing)
            {
                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(helvetica, 9);

                if (lineiterator >= 59)
                {
                    cb.SetColorFill(Black, 1f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - .05f, "Continued on next page...");

                    document.NewPage();
                    lineiterator = 6;
                    startSupportDoc(docTitle, Name, Num);

                    cb.SetColorFill(Black, 1f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(3.2f, lineiterator - .05f, lastTitleBreak + " - Continued...");

                    cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    lineiterator++;
                }

                cb.SetColorFill(Black, 1f);

                // The font chosen here is the one in effect for the text calls at the end of the
                // method, since the stroking in between does not change it.
                if (bold)
                    cb.SetFontAndSize(bhelvetica, 9);
                else
                    cb.SetFontAndSize(helvetica, 9);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.SetLineWidth(.5f);
                cb.Stroke();

                // Built after the first Stroke so it gets its own 1.2 width. The line lies at
                // lineiterator + 1, on top of the previous row's or the header's bottom edge, and
                // thickens it.
                if (bold)
                {
                    cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                    cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);

                    cb.SetLineWidth(1.2f);
                    cb.Stroke();
                }

                printText(3.5f, lineiterator - .05f, title1, var1);
                printNum(76.5f, lineiterator - .05f, num1, var2);
                lineiterator++;
            }
        }

        /// <summary>
        /// Three-column header that stores x1 and x2 in divider1 and divider2, draws a 1.5-row box
        /// with both inner borders, and centres each title in its column. For x1 = 20 and x2 = 50,
        /// the titles are centred at (3 + 20) / 2 = 11.5, (20 + 50) / 2 = 35 and (77 + 50) / 2 =
        /// 63.5. Every printThreeColumnRow overload draws its borders from these two fields.
        /// </summary>
        public static void addThreeColumn(String title1, float x1, String title2, float x2, String title3)
        {
            // Stored before drawing because both the header lines below and all later rows read
            // the shared fields, not the parameters.
            divider1 = x1;
            divider2 = x2;

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);
            // Width 1 here, against 0.5 in the two-column header, so three-column tables are ruled
            // more heavily.
            cb.SetLineWidth(1);
            cb.Stroke();

            cb.SetFontAndSize(bhelvetica, 10);

            // No alignment parameters here; all three titles go through printTextCenter at their
            // column midpoints.
            printTextCenter((3 + divider1) / 2, lineiterator + .25f, title1);
            printTextCenter((divider1 + divider2) / 2, lineiterator + .25f, title2);
            printTextCenter((77 + divider2) / 2, lineiterator + .25f, title3);

            // Same 1.5-row advance as the two-column header, so the first row's top meets this
            // box's bottom.
            lineiterator += 1.5f;
        }

        /// <summary>
        /// Two text cells plus a number, dropped with lineiterator unchanged when num1 is 0 and
        /// testing is off. title1 starts at 3.5 and title2 half a unit after divider1. num1 is
        /// anchored at column 77, on the right border itself.
        /// </summary>
        public static void printThreeColumnRow(String title1, String title2, int num1, String var)
        {
            if (num1 != 0 || testing)
            {
                // No fill colour is set before the check, but both the break branch and the code
                // after it set black before anything is written.
                cb.SetFontAndSize(helvetica, 9);

                // Same 59-row threshold and continuation sequence as the two-column rows.
                if (lineiterator >= 59)
                {
                    cb.SetColorFill(Black, 1f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - .05f, "Continued on next page...");

                    document.NewPage();
                    lineiterator = 6;
                    startSupportDoc(docTitle, Name, Num);

                    cb.SetColorFill(Black, 1f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(3.2f, lineiterator - .05f, lastTitleBreak + " - Continued...");

                    cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    lineiterator++;
                }

                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(helvetica, 9);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                // The second inner border comes from divider2, which only addThreeColumn sets.
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                // Width 1 matches the three-column header.
                cb.SetLineWidth(1);
                cb.Stroke();

                printText(3.5f, lineiterator - .05f, title1);
                printText(divider1 + .5f, lineiterator - .05f, title2);
                printNum(77, lineiterator - .05f, num1, var);
                lineiterator++;
            }
        }

        /// <summary>
        /// This skip rule checks text rather than a number: the row is dropped only when item1
        /// equals "" and testing is off. A zero item3 is still printed.
        /// </summary>
        public static void printThreeColumnRow(String item1, String item2, int item3)
        {
            // Compared with != on strings, so this checks content equality to "", not reference
            // identity.
            if (item1 != "" || testing)
            {
                cb.SetFontAndSize(helvetica, 9);

                if (lineiterator >= 59)
                {
                    cb.SetColorFill(Black, 1f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - .05f, "Continued on next page...");

                    document.NewPage();
                    lineiterator = 6;
                    startSupportDoc(docTitle, Name, Num);

                    cb.SetColorFill(Black, 1f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(3.2f, lineiterator - .05f, lastTitleBreak + " - Continued...");

                    cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    lineiterator++;
                }

                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(helvetica, 9);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.SetLineWidth(1);
                cb.Stroke();

                // item1 starts at 3.5 and item2 half a unit after divider1. item3 is anchored at
                // column 77 like the other three-column numbers.
                printText(3.5f, lineiterator - .05f, item1, "item1");
                printText(divider1 + .5f, lineiterator - .05f, item2, "item2");
                printNum(77f, lineiterator - .05f, item3, "item3");
                lineiterator++;
            }
        }

        /// <summary>
        /// All-text three-column row with the same empty-item1 skip. Each cell starts half a unit
        /// inside its left border, at 3.5, divider1 + 0.5 and divider2 + 0.5.
        /// </summary>
        public static void printThreeColumnRow(String item1, String item2, String item3)
        {
            // Only item1 decides the skip; empty item2 or item3 still print a ruled row.
            if (item1 != "" || testing)
            {
                cb.SetFontAndSize(helvetica, 9);

                if (lineiterator >= 59)
                {
                    cb.SetColorFill(Black, 1f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - .05f, "Continued on next page...");

                    document.NewPage();
                    lineiterator = 6;
                    startSupportDoc(docTitle, Name, Num);

                    cb.SetColorFill(Black, 1f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(3.2f, lineiterator - .05f, lastTitleBreak + " - Continued...");

                    cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    lineiterator++;
                }

                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(helvetica, 9);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.SetLineWidth(1);
                cb.Stroke();

                printText(3.5f, lineiterator - .05f, item1);
                printText(divider1 + .5f, lineiterator - .05f, item2);
                printText(divider2 + .5f, lineiterator - .05f, item3);
                lineiterator++;
            }
        }

        /// <summary>
        /// Label and two numbers with no skip rule, so zero values are printed and lineiterator
        /// always advances. The first number is anchored on the divider2 border and the second on
        /// column 77. No text is placed relative to divider1, although its border is still drawn.
        /// </summary>
        public static void printThreeColumnRow(String item1, int item2, int item3)
        {
            cb.SetFontAndSize(helvetica, 9);

            // Page-break sequence identical to the other overloads; lineiterator ends at 7 on the
            // new page before the row is drawn.
            if (lineiterator >= 59)
            {
                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(ihelvetica, 9);
                printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - .05f, "Continued on next page...");

                document.NewPage();
                lineiterator = 6;
                startSupportDoc(docTitle, Name, Num);

                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(ihelvetica, 9);
                printText(3.2f, lineiterator - .05f, lastTitleBreak + " - Continued...");

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                lineiterator++;
            }

            cb.SetColorFill(Black, 1f);
            cb.SetFontAndSize(helvetica, 9);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.SetLineWidth(1);
            cb.Stroke();

            printText(3.5f, lineiterator - .05f, item1, "item1");
            // Anchored exactly on the divider2 border, with no half-unit offset, unlike the text
            // cells.
            printNum(divider2, lineiterator - .05f, item2, "item2");
            printNum(77, lineiterator - .05f, item3, "item3");
            lineiterator++;
        }

        /// <summary>
        /// Same layout as the label-and-two-numbers overload. The only difference is that var2 and
        /// var3 are passed through to printNum for the two number cells.
        /// </summary>
        public static void printThreeColumnRow(String item1, int item2, int item3, String var2, String var3)
        {
            cb.SetFontAndSize(helvetica, 9);

            if (lineiterator >= 59)
            {
                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(ihelvetica, 9);
                printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - .05f, "Continued on next page...");

                document.NewPage();
                lineiterator = 6;
                startSupportDoc(docTitle, Name, Num);

                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(ihelvetica, 9);
                printText(3.2f, lineiterator - .05f, lastTitleBreak + " - Continued...");

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                lineiterator++;
            }

            cb.SetColorFill(Black, 1f);
            cb.SetFontAndSize(helvetica, 9);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.SetLineWidth(1);
            cb.Stroke();

            // item1 goes through the three-argument printText, so no extra string is passed for
            // the label here.
            printText(3.5f, lineiterator - .05f, item1);
            printNum(divider2, lineiterator - .05f, item2, var2);
            printNum(77, lineiterator - .05f, item3, var3);
            lineiterator++;
        }

        /// <summary>
        /// Label and two numbers, each with its own var string, and no skip rule. Unlike the other
        /// three-column overloads, its borders are stroked at a half-point width rather than 1.
        /// </summary>
        public static void printThreeColumnRow(String item1, String var1, int item2, String var2, int item3, String var3)
        {
            // The width is set before the path is built, so the single Stroke at the end uses 0.5
            // without another SetLineWidth.
            cb.SetLineWidth(.5f);
            cb.SetFontAndSize(helvetica, 9);

            if (lineiterator >= 59)
            {
                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(ihelvetica, 9);
                printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - .05f, "Continued on next page...");
                
                document.NewPage();
                lineiterator = 6;
                startSupportDoc(docTitle, Name, Num);

                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(ihelvetica, 9);
                // Set again after NewPage, because the PDF graphics state, including line width,
                // starts from its default on each new page. Without it, the row on the new page
                // would be stroked at the default width.
                cb.SetLineWidth(.5f);
                printText(3.2f, lineiterator - .05f, lastTitleBreak + " - Continued...");

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                lineiterator++;
            }

            cb.SetColorFill(Black, 1f);
            cb.SetFontAndSize(helvetica, 9);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

            // No width is set here; the 0.5 from the start of the method, or from the break
            // branch, is in effect.
            cb.Stroke();

            printText(3.5f, lineiterator - .05f, item1, var1);
            printNum(divider2, lineiterator - .05f, item2, var2);
            printNum(77f, lineiterator - .05f, item3, var3);
            // One row consumed, like every row method, so successive calls stack rows whose edges
            // meet.
            lineiterator++;
        }
    }





}
