using System;
using System.Diagnostics.CodeAnalysis;
using iTextSharp.text;


namespace GardeRen
{
    public partial class PDFPrinter
    {

        #region Seven Column
        /// <summary>
        ///     Prints seven column row.
        /// </summary>
        public static void printSevenColumnRow(string item1, string item2, string item3, string item4, string item5, int item6, int item7)
        {
            // A row whose first cell is the empty string is skipped entirely, drawing nothing and
            // leaving lineiterator unchanged, unless the testing flag is set. Only the empty
            // string is checked, so a null item1 still passes this test.
            if (item1 != "" || testing)
            {
                cb.SetFontAndSize(helvetica, 9);
                if (lineiterator >= 59)
                {
                    cb.SetColorFill(Black, 1.0f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    // 76.5 is half a unit inside the right border at 77, the same x the row's last
                    // number uses.
                    printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - 0.05f, "Continued on next page...");
                    document.NewPage();
                    lineiterator = 6;
                    startSupportDoc(docTitle, Name, Num);
                    cb.SetColorFill(Black, 1.0f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    // lastTitleBreak is read here but not assigned in this file; its current value
                    // labels the continued table.
                    printText(3.2f, lineiterator - 0.05f, lastTitleBreak + " - Continued...");
                    // This rule sits two line heights below lineiterator, the height of a row
                    // box's bottom edge, and spans the full width from column 3 to 77. No Stroke
                    // follows it in this branch; the next Stroke call is the one after the row's
                    // box, so it is drawn with that call's 0.5 width.
                    cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    // Moving down one line keeps the new row's box from overlapping the
                    // continuation heading.
                    lineiterator += 1;
                }

                cb.SetColorFill(Black, 1.0f);
                cb.SetFontAndSize(helvetica, 9);

                //starting line box, far left
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                // Each x here is linewidth * 5 / 2 - 3.6f + c * linewidth for a column position c.
                // With linewidth 10, c = 3 gives 25 - 3.6 + 30 = 51.4. Each vertical segment runs
                // from 1 to 2 line heights below lineiterator, so the box is one line tall.
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                //bottom far left
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                //left to right (first column)
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                // divider1 through divider6 are whatever the most recent header call stored.
                // Nothing here checks that they were set or that they increase from left to right.
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider6 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider6 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                //top
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                //bottom
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.SetLineWidth(0.5f);
                // Line width is set just before the one Stroke call that follows all segments
                // above, including the page-break rule when that branch ran.
                cb.Stroke();

                // Text cells start 0.5 units right of their left boundary, so the first cell
                // begins at 3.5, just inside the border. Every text y is lineiterator - 0.05.
                printText(3.5f, lineiterator - 0.05f, item1);

                // Only the second cell uses the 6-point size; the font goes back to 9-point for
                // the remaining cells.
                cb.SetFontAndSize(helvetica, 6);
                printText(divider1 + 0.5f, lineiterator - 0.05f, item2);
                cb.SetFontAndSize(helvetica, 9);
                printText(divider2 + 0.5f, lineiterator - 0.05f, item3);
                printText(divider3 + 0.5f, lineiterator - 0.05f, item4);
                printText(divider4 + 0.5f, lineiterator - 0.05f, item5);
                // The numeric cells are positioned from their right-hand boundary instead: item6
                // sits 0.5 units left of divider6, and item7 sits at 76.5 inside the right border.
                // No text is positioned from divider5, so the divider5 line only separates item5's
                // space from item6's.
                printNum(divider6 - 0.5f, lineiterator - 0.05f, item6, "test");
                printNum(76.5f, lineiterator - 0.05f, item7, "test");


                // Each drawn row uses exactly one line; a skipped row uses none.
                lineiterator += 1;
            }

        }

        #endregion

        #region Eight Column

        /// <summary>
        /// Draws the header of an eight-column table and fixes its layout. The seven x values
        /// become the column boundaries that the row methods in this file read later, so rows only
        /// line up with this header when it is called before them.
        /// </summary>
        public static void addEightColumn(string title1, float x1, string title2, float x2, string title3, float x3, string title4, float x4, string title5, float x5, string title6, float x6, string title7, float x7, string title8)
        {
            // The boundaries go into the shared divider fields before any drawing, because both
            // this method and later row calls read them from there. No check is made that they lie
            // between 3 and 77 or increase. divider8 is not assigned, so it keeps any earlier
            // value.
            divider1 = x1;
            divider2 = x2;
            divider3 = x3;
            divider4 = x4;
            divider5 = x5;
            divider6 = x6;
            divider7 = x7;


            //starting line box, far left
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            // Header verticals run from 1 to 3.5 line heights below lineiterator, a box 2.5 lines
            // tall that matches the advance at the end of the method. No page-break check is made
            // before a header is drawn.
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 3.5f * lineheight);
            //bottom far left
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 3.5f * lineheight);

            //left to right (first column)
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 3.5f * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - 3.5f * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - 3.5f * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - 3.5f * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider6 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider6 * linewidth, docsize.Height - lineiterator * lineheight - 3.5f * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider7 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider7 * linewidth, docsize.Height - lineiterator * lineheight - 3.5f * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 3.5f * lineheight);
            //top
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            //bottom
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 3.5f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 3.5f * lineheight);

            cb.SetLineWidth(.5f);
            // All header segments are stroked together at width 0.5.
            cb.Stroke();

            // Titles use bold 6-point text. stringBreak splits each one into at most two lines,
            // using the column's own left and right boundaries as the available width.
            cb.SetFontAndSize(bhelvetica, 6);
            string one;
            string two;
            stringBreak(title1, 3, divider1, out one, out two);
            // Both lines are centred on the column midpoint; for a column from 3 to divider1 = 15,
            // the centre is 9. The first line sits at lineiterator + 0.25 and the second one line
            // lower. When stringBreak returns an empty second part, the lower line prints an empty
            // string.
            printText(Element.ALIGN_CENTER, (3 + divider1) / 2, lineiterator + .25f, one);
            printText(Element.ALIGN_CENTER, (3 + divider1) / 2, 1 + lineiterator + .25f, two);
            stringBreak(title2, divider1, divider2, out one, out two);
            printText(Element.ALIGN_CENTER, (divider1 + divider2) / 2, lineiterator + .25f, one);
            printText(Element.ALIGN_CENTER, (divider1 + divider2) / 2, 1 + lineiterator + .25f, two);
            stringBreak(title3, divider2, divider3, out one, out two);
            printText(Element.ALIGN_CENTER, (divider2 + divider3) / 2, lineiterator + .25f, one);
            printText(Element.ALIGN_CENTER, (divider2 + divider3) / 2, 1 + lineiterator + .25f, two);
            stringBreak(title4, divider3, divider4, out one, out two);
            printText(Element.ALIGN_CENTER, (divider3 + divider4) / 2, lineiterator + .25f, one);
            printText(Element.ALIGN_CENTER, (divider3 + divider4) / 2, 1 + lineiterator + .25f, two);
            stringBreak(title5, divider4, divider5, out one, out two);
            printText(Element.ALIGN_CENTER, (divider4 + divider5) / 2, lineiterator + .25f, one);
            printText(Element.ALIGN_CENTER, (divider4 + divider5) / 2, 1 + lineiterator + .25f, two);
            stringBreak(title6, divider5, divider6, out one, out two);
            printText(Element.ALIGN_CENTER, (divider5 + divider6) / 2, lineiterator + .25f, one);
            printText(Element.ALIGN_CENTER, (divider5 + divider6) / 2, 1 + lineiterator + .25f, two);
            stringBreak(title7, divider6, divider7, out one, out two);
            printText(Element.ALIGN_CENTER, (divider6 + divider7) / 2, lineiterator + .25f, one);
            printText(Element.ALIGN_CENTER, (divider6 + divider7) / 2, 1 + lineiterator + .25f, two);
            // The last title's column runs from divider7 to the right border at 77.
            stringBreak(title8, divider7, 77, out one, out two);
            printText(Element.ALIGN_CENTER, (77 + divider7) / 2, lineiterator + .25f, one);
            printText(Element.ALIGN_CENTER, (77 + divider7) / 2, 1 + lineiterator + .25f, two);


            // After moving down 2.5 lines, the next row's top edge (1 line below lineiterator)
            // lands on this header's bottom edge. That edge is 3.5 lines below the old position.
            lineiterator += 2.5f;
        }

        /// <summary>
        /// Draws one bordered row of the eight-column table using the boundaries stored by the last
        /// header call, then moves down a line. Integer cells go through printNum and string cells
        /// through printText.
        /// </summary>
        public static void printEightColumnRow(string item1, string item2, int item3, int item4, int item5, string item6, string item7, int item8)
        {
            // The same empty-first-cell rule as the seven-column row applies. This table uses
            // 7-point text throughout.
            if (item1 != "" || testing)
            {
                cb.SetFontAndSize(helvetica, 7);
                if (lineiterator >= 59)
                {
                    cb.SetColorFill(Black, 1.0f);
                    cb.SetFontAndSize(ihelvetica, 7);
                    printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - 0.05f, "Continued on next page...");
                    document.NewPage();
                    lineiterator = 6;
                    startSupportDoc(docTitle, Name, Num);
                    cb.SetColorFill(Black, 1.0f);
                    cb.SetFontAndSize(ihelvetica, 7);
                    printText(3.2f, lineiterator - 0.05f, lastTitleBreak + " - Continued...");
                    cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    lineiterator += 1;
                }

                cb.SetColorFill(Black, 1.0f);
                // This restores the fill and regular font, which the break branch may have left in
                // italic.
                cb.SetFontAndSize(helvetica, 7);

                //starting line box, far left
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                // The row box is one line tall, with verticals at divider1 through divider7 plus
                // the outer borders at 3 and 77.
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                //bottom far left
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                //left to right (first column)
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider6 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider6 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider7 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider7 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                //top
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                //bottom
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.SetLineWidth(0.5f);
                cb.Stroke();

                printText(3.5f, lineiterator - 0.05f, item1);

                printText(divider1 + 0.5f, lineiterator - 0.05f, item2);
                // item3 is placed 2.5 units left of divider3, and a "%" is right-aligned 0.5 units
                // left of divider3, leaving about 2 units for the sign. Nothing is positioned from
                // divider2, so item3 occupies the column between divider2 and divider3.
                printNum(divider3 - 2.5f, lineiterator - 0.05f, item3, "test");
                printText(Element.ALIGN_RIGHT, divider3 - 0.5f, lineiterator - 0.05f, "%");
                // item4 and item5 are set against their right edges at divider4 and divider5.
                // item6 and item7 start 0.5 units right of divider5 and divider6. item8 takes the
                // last column, from divider7 to 77.
                printNum(divider4 - 0.5f, lineiterator - 0.05f, item4, "test");
                printNum(divider5 - 0.5f, lineiterator - 0.05f, item5, "test");
                printText(divider5 + 0.5f, lineiterator - 0.05f, item6);
                printText(divider6 + 0.5f, lineiterator - 0.05f, item7);
                printNum(76.5f, lineiterator - 0.05f, item8, "test");

                // A drawn row always advances exactly one line.
                lineiterator += 1;
            }

        }

        #endregion


        #region Nine Column

        /// <summary>
        /// Draws the header of a nine-column table. It works like addEightColumn but has one more
        /// boundary, divider8, which the nine-column row reads for its eighth cell.
        /// </summary>
        public static void addNineColumn(string title1, float x1, string title2, float x2, string title3, float x3, string title4, float x4, string title5, float x5, string title6, float x6, string title7, float x7, string title8, float x8, string title9)
        {
            // All eight boundaries are stored before drawing, with no range or ordering check.
            divider1 = x1;
            divider2 = x2;
            divider3 = x3;
            divider4 = x4;
            divider5 = x5;
            divider6 = x6;
            divider7 = x7;
            divider8 = x8;


            //starting line box, far left
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            // As with the eight-column header, the box is 2.5 lines tall to match the advance at
            // the end, and there is no page-break check.
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 3.5f * lineheight);
            //bottom far left
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 3.5f * lineheight);

            //left to right (first column)
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 3.5f * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - 3.5f * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - 3.5f * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - 3.5f * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider6 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider6 * linewidth, docsize.Height - lineiterator * lineheight - 3.5f * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider7 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider7 * linewidth, docsize.Height - lineiterator * lineheight - 3.5f * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider8 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider8 * linewidth, docsize.Height - lineiterator * lineheight - 3.5f * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 3.5f * lineheight);
            //top
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            //bottom
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 3.5f * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 3.5f * lineheight);

            cb.SetLineWidth(.5f);
            cb.Stroke();

            cb.SetFontAndSize(bhelvetica, 6);
            string one;
            string two;
            stringBreak(title1, 3, divider1, out one, out two);
            printText(Element.ALIGN_CENTER, (3 + divider1) / 2, lineiterator + .25f, one);
            printText(Element.ALIGN_CENTER, (3 + divider1) / 2, 1 + lineiterator + .25f, two);
            stringBreak(title2, divider1, divider2, out one, out two);
            printText(Element.ALIGN_CENTER, (divider1 + divider2) / 2, lineiterator + .25f, one);
            printText(Element.ALIGN_CENTER, (divider1 + divider2) / 2, 1 + lineiterator + .25f, two);
            stringBreak(title3, divider2, divider3, out one, out two);
            printText(Element.ALIGN_CENTER, (divider2 + divider3) / 2, lineiterator + .25f, one);
            printText(Element.ALIGN_CENTER, (divider2 + divider3) / 2, 1 + lineiterator + .25f, two);
            stringBreak(title4, divider3, divider4, out one, out two);
            printText(Element.ALIGN_CENTER, (divider3 + divider4) / 2, lineiterator + .25f, one);
            printText(Element.ALIGN_CENTER, (divider3 + divider4) / 2, 1 + lineiterator + .25f, two);
            stringBreak(title5, divider4, divider5, out one, out two);
            printText(Element.ALIGN_CENTER, (divider4 + divider5) / 2, lineiterator + .25f, one);
            printText(Element.ALIGN_CENTER, (divider4 + divider5) / 2, 1 + lineiterator + .25f, two);
            stringBreak(title6, divider5, divider6, out one, out two);
            printText(Element.ALIGN_CENTER, (divider5 + divider6) / 2, lineiterator + .25f, one);
            printText(Element.ALIGN_CENTER, (divider5 + divider6) / 2, 1 + lineiterator + .25f, two);
            stringBreak(title7, divider6, divider7, out one, out two);
            printText(Element.ALIGN_CENTER, (divider6 + divider7) / 2, lineiterator + .25f, one);
            printText(Element.ALIGN_CENTER, (divider6 + divider7) / 2, 1 + lineiterator + .25f, two);
            stringBreak(title8, divider7, divider8, out one, out two);
            printText(Element.ALIGN_CENTER, (divider7 + divider8) / 2, lineiterator + .25f, one);
            printText(Element.ALIGN_CENTER, (divider7 + divider8) / 2, 1 + lineiterator + .25f, two);
            // The last title is bounded by divider8 and the right border at 77.
            stringBreak(title9, divider8, 77, out one, out two);
            printText(Element.ALIGN_CENTER, (77 + divider8) / 2, lineiterator + .25f, one);
            printText(Element.ALIGN_CENTER, (77 + divider8) / 2, 1 + lineiterator + .25f, two);


            // The next row's top edge lines up with this header's bottom edge.
            lineiterator += 2.5f;
        }

        /// <summary>
        /// Draws one row of the nine-column table. The layout matches the eight-column row except
        /// for one extra integer cell.
        /// </summary>
        public static void printNineColumnRow(string item1, string item2, int item3, int item4, int item5, string item6, string item7, int item8, int item9)
        {
            // A row with an empty first cell is skipped unless testing is set.
            if (item1 != "" || testing)
            {
                cb.SetFontAndSize(helvetica, 7);
                if (lineiterator >= 59)
                {
                    cb.SetColorFill(Black, 1.0f);
                    cb.SetFontAndSize(ihelvetica, 7);
                    printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - 0.05f, "Continued on next page...");
                    document.NewPage();
                    lineiterator = 6;
                    startSupportDoc(docTitle, Name, Num);
                    cb.SetColorFill(Black, 1.0f);
                    cb.SetFontAndSize(ihelvetica, 7);
                    printText(3.2f, lineiterator - 0.05f, lastTitleBreak + " - Continued...");
                    cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    lineiterator += 1;
                }

                cb.SetColorFill(Black, 1.0f);
                cb.SetFontAndSize(helvetica, 7);

                //starting line box, far left
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                //bottom far left
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                //left to right (first column)
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider6 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider6 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider7 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider7 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider8 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + divider8 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                //top
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                //bottom
                cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

                cb.SetLineWidth(0.5f);
                cb.Stroke();

                // item1 through item7 are placed exactly as in printEightColumnRow. item8 is set
                // against divider8, filling the column from divider7 to divider8, and item9 takes
                // the last column at 76.5.
                printText(3.5f, lineiterator - 0.05f, item1);
                printText(divider1 + 0.5f, lineiterator - 0.05f, item2);
                printNum(divider3 - 2.5f, lineiterator - 0.05f, item3, "test");
                printText(Element.ALIGN_RIGHT, divider3 - 0.5f, lineiterator - 0.05f, "%");
                printNum(divider4 - 0.5f, lineiterator - 0.05f, item4, "test");
                printNum(divider5 - 0.5f, lineiterator - 0.05f, item5, "test");
                printText(divider5 + 0.5f, lineiterator - 0.05f, item6);
                printText(divider6 + 0.5f, lineiterator - 0.05f, item7);
                printNum(divider8 - 0.5f, lineiterator - 0.05f, item8, "test");
                printNum(76.5f, lineiterator - 0.05f, item9, "test");

                lineiterator += 1;
            }

        }

        #endregion

        #region Utilities

        /// <summary>
        /// Splits a title into at most two lines for a column from pointFrom to pointTo, returning
        /// the parts through one and two.
        /// </summary>
        public static void stringBreak(string input, float pointFrom, float pointTo, out string one, out string two)
        {
            // The width is the boundary difference truncated to an int, and it is compared with
            // the character count, not with the measured text width; bounds 3 and 12.7 give 9.
            // Reversed bounds give a negative width, so any title containing a space goes to the
            // split branch.
            int availableSpace = (int)(pointTo - pointFrom);

            // A title that fits, or has no space to split at, comes back whole with an empty
            // second part. A null input throws a NullReferenceException when Length is read.
            if (input.Length <= availableSpace || input.IndexOf(' ') == -1)
            {
                one = input;
                two = "";

            }
            else
            {
                // The split starts at the first space, which is accepted even if it lies past the
                // limit. A too-long title with only one space therefore always splits there.
                int index = input.IndexOf(' ');
                // The split moves on to each later space whose index is at most 1.5 times the
                // width, stopping at the first one beyond that. For "Cost or Other Basis" with
                // width 9, the limit is 13.5: spaces at 4, 7 and 13 are accepted, there are no
                // more spaces, and the split lands at 13.
                while (input.IndexOf(' ', index + 1) != -1)
                {
                    if (input.IndexOf(' ', index + 1) > availableSpace * 1.5)
                    {
                        break;
                    }
                    index = input.IndexOf(' ', index + 1);
                }
                // The first part excludes the chosen space, but the second part begins with it, so
                // the example yields "Cost or Other" and " Basis". The first part can be longer
                // than the width, up to the 1.5 limit.
                one = input.Substring(0, index);
                two = input.Substring(index, input.Length - index);
            }
        }

        /// <summary>
        /// Draws a closing total row with a fixed label and one integer, placed one line below the
        /// last row.
        /// </summary>
        public static void PrintSchDTotal(int total)
        {
            // Width 1.3 makes this box heavier than the 0.5 rows. The width is not set back here,
            // but every row and header method sets 0.5 before its own Stroke.
            cb.SetLineWidth(1.3f);
            //starting line box, far left
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            // The box is one line tall and is split only at divider6, so the label section spans
            // from column 3 to divider6 and the total fills the rest. divider6 is whatever the
            // last header stored.
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + divider6 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + divider6 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);

            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            //top
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            //bottom
            cb.MoveTo(linewidth * 5 / 2 - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.LineTo(linewidth * 5 / 2 - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.Stroke();

            cb.SetFontAndSize(bhelvetica, 9);
            // The label starts at column 4 and the total at 76.5, the same x as other rows' last
            // number. There is no page-break check and no empty-value skip, so this method always
            // draws and moves down one line.
            printText(Element.ALIGN_LEFT, 4, lineiterator - 0.05f, "Total Gain/Loss");
            printNum(76.5f, lineiterator - 0.05f, total, "total");

            lineiterator += 1;
        }
        #endregion

    }

}
