/*
 * Draws ruled tables into the PDF support documents: header rows with centred column titles, then
 * one body row per call, in a five-column layout with yes/no columns and a six-column layout.
 * Every method draws onto the shared content byte `cb` and reads or advances the shared row cursor
 * `lineiterator`. The header methods store the column boundaries in `divider1`–`divider5`, and the
 * row methods reuse them, so a header must be drawn before any rows under it. Each row method
 * checks whether the page is full. If it is, it starts a new page, repeats the document heading
 * and a "Continued" label, and then draws its row.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace GardeRen
{
    public partial class PDFPrinter //PDFPrinter doesn't just print output to PDF, it prints generated calculator documents and their supporting documentation
    {
        /// <summary>
        /// Draws one five-column row when `col1` is non-empty or `testing` is set. The first column
        /// holds the line number or "SUM", and columns three and five show YES or NO from the
        /// booleans. Both `lineiterator` and `schELine` advance by one, so skipped rows leave no
        /// gap in the numbering.
        /// </summary>
        public static void printFiveColumnRowSE(int linenum, string col1, string col2, bool col3, string col4, bool col5, bool sum) //This prints a five column row with two boolean columns, used for Schedule E which is the only schedule with this configuration
        {
            // Only the empty string is skipped. A null `col1` is not equal to "", so that row is
            // still drawn.
            if (col1 != "" || testing)
            {
                // The font is set before the page check because that branch changes it, and the
                // row text after it must be regular 9-point Helvetica.
                cb.SetFontAndSize(helvetica, 9);
                // Row 59 is the last usable row position. After a break the cursor restarts at 6
                // and the first body row lands on 7. Cursor values from header offsets can be
                // fractional, so 58.5 still prints on this page while 59.5 triggers the break.
                if (lineiterator >= 59) //When we get to the bottom of the page, add a new one and print line headers for the new page
                {
                    cb.SetColorFill(Black, 1f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    // The label goes at the position the overflowing row would have used, ending
                    // at column 76.5 just inside the table's right edge at 77.
                    printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - 0.05f, "Continued on next page..."); //Add message to bottom corner of the page telling them to continue
                    document.NewPage(); //Add new page, set back to top and print continue message
                    // The cursor is reset before the heading and continuation label are drawn, so
                    // both land at row 6 of the new page.
                    lineiterator = 6;
                    startSupportDoc(docTitle, Name, Num);
                    cb.SetColorFill(Black, 1f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(3.2f, lineiterator - 0.05f, lastTitleBreak + " - Continued...");
                    // This rule under the continuation label only joins the current path. It is
                    // stroked by the Stroke call further down, together with the row's own lines
                    // and at that line width.
                    cb.MoveTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    cb.LineTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    // Moves past the label so the row drawn below starts on row 7, directly under
                    // the rule just added.
                    lineiterator += 1;
                }
                // Fill colour and font are set again because the page-break branch may have left
                // the italic face active.
                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(helvetica, 9);
                // The x formula is `linewidth * 2.5 - 3.6 + column * linewidth`, and y runs from
                // one to two line heights below the cursor row. With `lineiterator` 10, the cell
                // spans from `Height - 11*lineheight` down to `Height - 12*lineheight`, so the
                // next cursor value's top edge coincides with this bottom edge.
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight); //Row lines so it's readable
                cb.LineTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                // The divider at column 6.5 separates the narrow line-number cell from the first
                // text column, which the header spans with one title.
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + 6.5f * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + 6.5f * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                // Column 77 is the table's right edge, and column 3 drawn above is its left edge.
                // Every layout in this class uses the same two outer edges.
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                // Only the bottom edge is drawn. The top edge comes from the previous row's
                // bottom, the header box, or the rule drawn after a page break.
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                // Setting the width just before Stroke applies it to the whole accumulated path,
                // including any continuation rule.
                cb.SetLineWidth(1);
                cb.Stroke();

                // A sum row shows the word SUM in place of `linenum`, which is then ignored.
                if (sum)
                    printText(3.5f, lineiterator - 0.05f, "SUM");
                else
                    printText(3.5f, lineiterator - 0.05f, ""+linenum);
                // The first text value starts at column 7, half a unit right of the 6.5 divider,
                // and each later value starts half a unit right of its left divider.
                printText(7, lineiterator - 0.05f, col1);
                printText(divider1 + 0.5f, lineiterator - 0.05f, col2);
                // Columns three and five print the literal strings YES or NO. They never print an
                // empty value.
                if (col3)
                    printText(divider2 + 0.5f, lineiterator - 0.05f, "YES");
                else
                    printText(divider2 + 0.5f, lineiterator - 0.05f, "NO");
                printText(divider3 + 0.5f, lineiterator - 0.05f, col4);
                if (col5)
                    printText(divider4 + 0.5f, lineiterator - 0.05f, "YES");
                else
                    printText(divider4 + 0.5f, lineiterator - 0.05f, "NO");
                // Both counters advance only when a row was actually drawn.
                lineiterator += 1;
                schELine += 1;

            }
        }

        /// <summary>
        /// Uses the same grid as the string overload but prints five integers. Its skip rule
        /// differs: the row is drawn unless all five values are zero, so a row with only `col5` set
        /// still appears.
        /// </summary>
        public static void printFiveColumnRowSE(int linenum, int col1, int col2, int col3, int col4, int col5, bool sum) //This is used in the same way as the function above, however it allows for five ints instead of two strings and three bools
        {
            // `linenum` and `sum` do not count towards the skip check. A SUM row of all zeros is
            // dropped unless `testing` is set.
            if (col1 != 0 || col2 != 0 || col3 != 0 || col4 != 0 || col5 != 0 || testing)
            {
                cb.SetFontAndSize(helvetica, 9);
                if (lineiterator >= 59) //When we get to the bottom of the page, add a new one and print line headers for the new page
                {
                    cb.SetColorFill(Black, 1f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - 0.05f, "Continued on next page..."); //Add message to bottom corner of the page telling them to continue
                    document.NewPage(); //Add new page, set back to top and print continue message
                    lineiterator = 6;
                    startSupportDoc(docTitle, Name, Num);
                    cb.SetColorFill(Black, 1f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(3.2f, lineiterator - 0.05f, lastTitleBreak + " - Continued...");
                    cb.MoveTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    cb.LineTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    lineiterator += 1;
                }
                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(helvetica, 9);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight); //Row lines so it's readable
                cb.LineTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + 6.5f * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + 6.5f * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.SetLineWidth(1);
                cb.Stroke();

                if (sum)
                    printText(3.5f, lineiterator - 0.05f, "SUM");
                else
                    printText(3.5f, lineiterator - 0.05f, "" + linenum);
                // Each number is placed half a unit left of its cell's right divider instead of
                // half a unit right of its left one. With `divider1` at 20, `col1` goes at 19.5,
                // inside the cell from 6.5 to 20.
                printNum(divider1 - 0.5f, lineiterator - 0.05f, col1, "test");
                printNum(divider2 - 0.5f, lineiterator - 0.05f, col2, "test");
                printNum(divider3 - 0.5f, lineiterator - 0.05f, col3, "test");
                printNum(divider4 - 0.5f, lineiterator - 0.05f, col4, "test");
                // The last cell has no stored right divider, so its number is placed at 76.5, half
                // a unit inside the table edge at 77.
                printNum(76.5f, lineiterator - 0.05f, col5, "test");
                lineiterator += 1;
                // Only the five-column rows advance `schELine`. The six-column rows leave it
                // unchanged.
                schELine += 1;

            }
        }

        /// <summary>
        /// Stores the four column boundaries for the following five-column rows and draws a header
        /// box 1.5 rows tall with a title centred over each column. Only the top edge and verticals
        /// are drawn here.
        /// </summary>
        public static void addFiveColumnSETop(string title1, float x1, string title2, float x2, string title3, float x3, string title4, float x4, string title5) //This adds lines to a Schedule E at the top overlapping the start of the first row, used to make an easily editable five column Schedule E
        {
            // These fields are shared with the row methods, and they keep these values until
            // another header method replaces them.
            divider1 = x1;
            divider2 = x2;
            divider3 = x3;
            divider4 = x4;

            cb.SetLineWidth(1);
            // Header verticals run from 1 to 2.5 line heights below the cursor, half a row taller
            // than a body row's span of 1 to 2.
            cb.MoveTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);
            cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2f - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);
            cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2f - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);
            cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2f - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);
            cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2f - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);
            cb.MoveTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);
            // The horizontal rule is at the top edge only. Nothing here closes the bottom of the
            // header box.
            cb.MoveTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.Stroke();

            cb.SetFontAndSize(bhelvetica, 10);
            // Each title is centred at the midpoint of its column. With column 3 and `divider1` at
            // 20, `title1` centres at 11.5, spanning both the line-number and first text cells.
            // Titles are offset +0.25 from the cursor, where row text uses -0.05.
            printText(Element.ALIGN_CENTER, (3 + divider1) / 2, lineiterator + 0.25f, title1);
            printText(Element.ALIGN_CENTER, (divider1 + divider2) / 2, lineiterator + 0.25f, title2);
            printText(Element.ALIGN_CENTER, (divider2 + divider3) / 2, lineiterator + 0.25f, title3);
            printText(Element.ALIGN_CENTER, (divider3 + divider4) / 2, lineiterator + 0.25f, title4);
            printText(Element.ALIGN_CENTER, (77 + divider4) / 2, lineiterator + 0.25f, title5);
            // Advancing by 1.5 puts the next row's top at the old cursor plus 2.5 line heights,
            // exactly where this header's verticals end. From cursor 10 the next row starts at
            // cursor 11.5.
            lineiterator += 1.5f;
        }

        /// <summary>
        /// Sets the same dividers and titles as the Top variant. It draws the header's bottom edge
        /// at 2.5 line heights instead of the top edge at 1.
        /// </summary>
        public static void addFiveColumnSEBot(string title1, float x1, string title2, float x2, string title3, float x3, string title4, float x4, string title5) //This matches the function above but is used when a Schedule E continues on to a new page
        {
            divider1 = x1;
            divider2 = x2;
            divider3 = x3;
            divider4 = x4;

            cb.SetLineWidth(1);
            cb.MoveTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);
            cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2f - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);
            cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2f - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);
            cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2f - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);
            cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2f - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);
            cb.MoveTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);
            // This bottom edge is the only horizontal rule this variant draws.
            cb.MoveTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);
            cb.LineTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);
            cb.Stroke();

            cb.SetFontAndSize(bhelvetica, 10);
            printText(Element.ALIGN_CENTER, (3 + divider1) / 2, lineiterator + 0.25f, title1);
            printText(Element.ALIGN_CENTER, (divider1 + divider2) / 2, lineiterator + 0.25f, title2);
            printText(Element.ALIGN_CENTER, (divider2 + divider3) / 2, lineiterator + 0.25f, title3);
            printText(Element.ALIGN_CENTER, (divider3 + divider4) / 2, lineiterator + 0.25f, title4);
            printText(Element.ALIGN_CENTER, (77 + divider4) / 2, lineiterator + 0.25f, title5);
            lineiterator += 1.5f;
        }

        /// <summary>
        /// Stores five boundaries, giving six columns between the outer edges at 3 and 77, and
        /// draws a fully closed header box 1.5 rows tall. The same centring and cursor advance are
        /// used as in the five-column headers.
        /// </summary>
        public static void addSixColumn(string title1, float x1, string title2, float x2, string title3, float x3, string title4, float x4, string title5, float x5, string title6) //This adds lines to a six column docment at the top overlapping the start of the first row, used to make an easily editable six column docment
        {
            divider1 = x1;
            divider2 = x2;
            divider3 = x3;
            divider4 = x4;
            // `divider5` is set only here and is read only by the six-column row methods.
            divider5 = x5;

            cb.MoveTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);
            cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2f - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);
            cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2f - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);
            cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2f - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);
            cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2f - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);
            cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2f - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);
            cb.MoveTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);
            // Unlike the five-column headers, both the top and bottom edges are drawn here, so the
            // box is closed on all sides.
            cb.MoveTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.MoveTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);
            cb.LineTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2.5f * lineheight);

            // The width is set after the path is built but before Stroke, so it still applies to
            // every segment above.
            cb.SetLineWidth(1);
            cb.Stroke();

            cb.SetFontAndSize(bhelvetica, 10);
            printText(Element.ALIGN_CENTER, (3 + divider1) / 2, lineiterator + 0.25f, title1);
            printText(Element.ALIGN_CENTER, (divider1 + divider2) / 2, lineiterator + 0.25f, title2);
            printText(Element.ALIGN_CENTER, (divider2 + divider3) / 2, lineiterator + 0.25f, title3);
            printText(Element.ALIGN_CENTER, (divider3 + divider4) / 2, lineiterator + 0.25f, title4);
            printText(Element.ALIGN_CENTER, (divider4 + divider5) / 2, lineiterator + 0.25f, title5);
            // The sixth title is centred between `divider5` and the table edge at 77. With
            // `divider5` at 65 it sits at 71.
            printText(Element.ALIGN_CENTER, (77 + divider5) / 2, lineiterator + 0.25f, title6);
            lineiterator += 1.5f;
        }

        /// <summary>
        /// Draws one six-column row of a label and five integers, skipping it when `item1` is empty
        /// and `testing` is off. Zero values do not cause a skip. `lineWidth` sets the stroke width
        /// for this row's rules, with a default of 1.
        /// </summary>
        public static void printSixColumnRow(string item1, int item2, int item3, int item4, int item5, int item6, float lineWidth = 1f) //This prints a row into a six column document
        {
            // Only the label decides whether the row is drawn, unlike the integer five-column
            // overload, which checks the values.
            if (item1 != "" || testing)
            {
                cb.SetFontAndSize(helvetica, 9);
                if (lineiterator >= 59) //When we get to the bottom of the page, add a new one and print line headers for the new page
                {
                    cb.SetColorFill(Black, 1f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - 0.05f, "Continued on next page..."); //Add message to bottom corner of the page telling them to continue
                    document.NewPage(); //Add new page, set back to top and print continue message
                    lineiterator = 6;
                    startSupportDoc(docTitle, Name, Num);
                    cb.SetColorFill(Black, 1f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(3.2f, lineiterator - 0.05f, lastTitleBreak + " - Continued...");
                    cb.MoveTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    cb.LineTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    lineiterator += 1;
                }
                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(helvetica, 9);
                // This grid has no 6.5 divider. It draws both a top and a bottom edge, so each row
                // is closed even when no header is above it.
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight); //Row lines so it's readable
                cb.LineTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                // The caller's width applies to every segment in the path, including the
                // continuation rule from a page break. A heavier width can mark total rows.
                cb.SetLineWidth(lineWidth);
                cb.Stroke();

                // The label starts at column 3.5 and fills the cell up to `divider1`.
                printText(3.5f, lineiterator - 0.05f, item1, "item1");
                // Each integer is placed half a unit left of its cell's right divider. `item2`
                // sits in the cell from `divider1` to `divider2`, and `item6` at 76.5 inside the
                // last cell.
                printNum(divider2 - 0.5f, lineiterator - 0.05f, item2, "item2");
                printNum(divider3 - 0.5f, lineiterator - 0.05f, item3, "item3");
                printNum(divider4 - 0.5f, lineiterator - 0.05f, item4, "item4");
                printNum(divider5 - 0.5f, lineiterator - 0.05f, item5, "item5");
                printNum(76.5f, lineiterator - 0.05f, item6, "item6");
                // Only `lineiterator` advances. `schELine` is left alone because it counts
                // five-column rows.
                lineiterator += 1;

            }
        }

        /// <summary>
        /// Draws the same closed six-column grid and uses the same label-based skip rule as the
        /// integer overload, but prints six strings.
        /// </summary>
        public static void printSixColumnRow(string item1, string item2, string item3, string item4, string item5, string item6, float lineWidth = 1f) //This does the same thing as the function above, but instead of prints six strings instead of six ints
        {
            if (item1 != "" || testing)
            {
                cb.SetFontAndSize(helvetica, 9);
                if (lineiterator >= 59) //When we get to the bottom of the page, add a new one and print line headers for the new page
                {
                    cb.SetColorFill(Black, 1f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - 0.05f, "Continued on next page..."); //Add message to bottom corner of the page telling them to continue
                    document.NewPage(); //Add new page, set back to top and print continue message
                    lineiterator = 6;
                    startSupportDoc(docTitle, Name, Num);
                    cb.SetColorFill(Black, 1f);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(3.2f, lineiterator - 0.05f, lastTitleBreak + " - Continued...");
                    cb.MoveTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    cb.LineTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    lineiterator += 1;
                }
                cb.SetColorFill(Black, 1f);
                cb.SetFontAndSize(helvetica, 9);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight); //Row lines so it's readable
                cb.LineTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + divider3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + divider4 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + divider5 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.MoveTo(linewidth * 5 / 2f - 3.6f + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.LineTo(linewidth * 5 / 2f - 3.6f + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                cb.SetLineWidth(lineWidth);
                cb.Stroke();

                printText(3.5f, lineiterator - 0.05f, item1, "item1");
                // Every string value starts half a unit right of its cell's left divider. With
                // `divider1` at 20, `item2` starts at 20.5.
                printText(divider1 + 0.5f, lineiterator - 0.05f, item2, "item2");
                printText(divider2 + 0.5f, lineiterator - 0.05f, item3, "item3");
                printText(divider3 + 0.5f, lineiterator - 0.05f, item4, "item4");
                printText(divider4 + 0.5f, lineiterator - 0.05f, item5, "item5");
                printText(divider5 + 0.5f, lineiterator - 0.05f, item6, "item6");
                lineiterator += 1;

            }
        }
    }
}
