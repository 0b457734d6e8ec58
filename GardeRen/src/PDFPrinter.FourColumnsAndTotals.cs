/*
 * Draws ruled table headers, body rows and total rows onto the PDF content stream cb, and moves
 * the shared vertical cursor lineiterator down as it goes. Every x position is a column unit
 * turned into points as (linewidth*5)/2 - 3.6 + unit*linewidth, and the table runs from unit 3 to
 * unit 77. Every y is measured down from the page top as docsize.Height minus a multiple of
 * lineheight past lineiterator. A header method must run first, because it stores the divider
 * fields that the row and total methods later read. Body rows check lineiterator against 59 and
 * start a new page with a continuation label once it is reached, while total rows draw at the
 * current line without that check.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace GardeRen
{
    public partial class PDFPrinter {
        /// <summary>
        /// Stores three divider positions for later rows but draws only the outer box of a 1.5-line
        /// header band, with no inner dividers. The titles use the regular helvetica font at 10
        /// points. The first title is left-aligned at unit 3. The other three are centred in the
        /// spans between the given dividers and the right edge at 77.
        /// </summary>
        public static void addFourColumnMisc(string title1, float x1, string title2, float x2, string title3, float x3, string title4) {
            // These fields are shared with every later row and total call, so rows drawn after
            // this header place their vertical rules and text at these units.
            divider1 = x1; divider2 = x2; divider3 = x3;

            // Left and right edges are vertical rules at units 3 and 77, running from one line
            // below the cursor to 2.5 lines below it. For example, with lineheight 12 and
            // lineiterator 10 they span from 132 to 150 points below the page top.
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2.5f * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2.5f * lineheight)));

            // Top and bottom rules of the band. The bottom rule, at 2.5 lines, becomes the top
            // edge of the first row drawn once the cursor has moved on by 1.5.
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2.5f * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2.5f * lineheight)));

            // The segments above are only painted by Stroke, so they are drawn with the 0.5 width
            // set here.
            cb.SetLineWidth(0.5f);
            cb.Stroke();

            cb.SetFontAndSize(helvetica, 10f);
            // Titles are passed lineiterator + 0.25 as their row position. A centred title uses
            // the midpoint of its span, so dividers 30 and 45 give (30 + 45) / 2 = 37.5.
            printText(Element.ALIGN_LEFT, 3f, lineiterator + 0.25f, title1);
            printText(Element.ALIGN_CENTER, (divider1 + divider2) / 2f, lineiterator + 0.25f, title2);
            printText(Element.ALIGN_CENTER, (divider2 + divider3) / 2f, lineiterator + 0.25f, title3);
            printText(Element.ALIGN_CENTER, (77f + divider3) / 2f, lineiterator + 0.25f, title4);

            // The band is 1.5 lines tall, so the cursor moves past it by the same amount. A header
            // at lineiterator 10 leaves the cursor at 11.5, and the next row's top, 11.5 + 1 =
            // 12.5 lines down, meets the band's bottom rule.
            lineiterator += 1.5f;
        }

        /// <summary>
        /// Draws the same 1.5-line header band as addFourColumnMisc, but with vertical rules at all
        /// three dividers as well as at the outer edges. Every title is centred in its column in
        /// the bhelvetica font at 10 points. With dividers 30, 45 and 60, the titles centre at
        /// units 16.5, 37.5, 52.5 and 68.5.
        /// </summary>
        public static void addFourColumn(string title1, float x1, string title2, float x2, string title3, float x3, string title4) {
            divider1 = x1; divider2 = x2; divider3 = x3;

            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2.5f * lineheight)));
            // The inner rules come from the fields just set. Rows that follow line up with these
            // header columns as long as no other header call changes the dividers in between.
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider1 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider1 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2.5f * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider2 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider2 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2.5f * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2.5f * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2.5f * lineheight)));

            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2.5f * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2.5f * lineheight)));

            cb.SetLineWidth(0.5f);
            cb.Stroke();

            cb.SetFontAndSize(bhelvetica, 10f);
            // Even the first title is centred, between the left edge at 3 and divider1, unlike the
            // left-aligned first title of addFourColumnMisc.
            printText(Element.ALIGN_CENTER, (3 + divider1) / 2, lineiterator + 0.25f, title1);
            printText(Element.ALIGN_CENTER, (divider1 + divider2) / 2, lineiterator + 0.25f, title2);
            printText(Element.ALIGN_CENTER, (divider2 + divider3) / 2, lineiterator + 0.25f, title3);
            printText(Element.ALIGN_CENTER, (77f + divider3) / 2, lineiterator + 0.25f, title4);

            lineiterator += 1.5f;
        }

        public static void printFourColumnRow(string item1, string item2, string item3, string item4) {
            cb.SetFontAndSize(helvetica, 9f);
            // A row at 58 still fits, spanning 59 to 60 lines down, while a row at 59 or beyond is
            // pushed to a fresh page.
            if(lineiterator >= 59) {
                cb.SetColorFill(Black, 1f); cb.SetFontAndSize(ihelvetica, 9f);
                // The note goes on the current line in the ihelvetica font, right-aligned at 76.5,
                // just inside the table's right edge at 77.
                printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - 0.05f, "Continued on next page...");

                document.NewPage();
                lineiterator = 6;

                // startSupportDoc receives the stored docTitle, Name and Num fields rather than
                // arguments of this method, so those fields must already hold the values wanted on
                // continuation pages.
                startSupportDoc(docTitle, Name, Num);
                cb.SetColorFill(Black, 1f); cb.SetFontAndSize(ihelvetica, 9f);
                // The label repeats lastTitleBreak followed by " - Continued..." at unit 3.2. The
                // column headers are not drawn again here, only this label and the rule under it.
                printText(3.2f, lineiterator - 0.05f, lastTitleBreak + " - Continued...");
                cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
                cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
                lineiterator++;
            }
            // Restores black fill and the regular 9-point font, because the page-break branch
            // switched to ihelvetica and this line runs whether or not that branch was taken.
            cb.SetColorFill(Black, 1f); cb.SetFontAndSize(helvetica, 9f);
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider1 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider1 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider2 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider2 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            // Only the bottom rule is drawn. The next row's vertical rules start on it, so
            // consecutive rows share one horizontal line.
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2f * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2f * lineheight)));
            cb.SetLineWidth(0.5f);
            cb.Stroke();

            // Values are passed lineiterator - 0.05 as their row position. The first is
            // left-aligned at unit 4, and the others take the left divider of their column, for
            // example 30, 45 and 60.
            printText(Element.ALIGN_LEFT, 4f, lineiterator - 0.05f, item1, "item1"); printText(divider1, lineiterator - 0.05f, item2, "item2");
            printText(divider2, lineiterator - 0.05f, item3, "item3"); printText(divider3, lineiterator - 0.05f, item4, "item4");

            // Rows are exactly one line tall, matching the one-to-two-line span of the rules drawn
            // above.
            lineiterator++;
        }

        /// <summary>
        /// Same as the all-string row, including the page-break step, except that the fourth value
        /// is an int. It is handed to printNum at unit 77, the table's right edge, instead of being
        /// placed as a string at divider3.
        /// </summary>
        public static void printFourColumnRow(string item1, string item2, string item3, int item4) {
            cb.SetFontAndSize(helvetica, 9f);
            // Same page-break sequence as the all-string overload: the note at 76.5, a new page,
            // the cursor reset to 6, startSupportDoc, the continuation label and its rule, then
            // one line down.
            if(lineiterator >= 59) {
                cb.SetColorFill(Black, 1f); cb.SetFontAndSize(ihelvetica, 9f);
                printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - 0.05f, "Continued on next page...");

                document.NewPage();
                lineiterator = 6;
                startSupportDoc(docTitle, Name, Num);
                cb.SetColorFill(Black, 1f); cb.SetFontAndSize(ihelvetica, 9f);
                printText(3.2f, lineiterator - 0.05f, lastTitleBreak + " - Continued...");
                cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
                cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
                lineiterator++;
            }
            cb.SetColorFill(Black, 1f); cb.SetFontAndSize(helvetica, 9f);
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider1 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider1 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider2 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider2 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2f * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2f * lineheight)));
            cb.SetLineWidth(0.5f);
            cb.Stroke();

            printText(Element.ALIGN_LEFT, 4f, lineiterator - 0.05f, item1, "item1"); printText(divider1, lineiterator - 0.05f, item2, "item2");
            // The int goes to the right edge of the last column, while the two strings before it
            // still start at the left boundaries divider1 and divider2.
            printText(divider2, lineiterator - 0.05f, item3, "item3"); printNum(77f, lineiterator - 0.05f, item4, "item4");

            lineiterator++;
        }

        /// <summary>
        /// Uses the same page-break step and rules as the other rows. The first value is text at
        /// unit 4, and the three ints go to printNum at divider2, divider3 and 77. These are the
        /// right boundaries of columns two, three and four, rather than the left boundaries used
        /// for text.
        /// </summary>
        public static void printFourColumnRow(string item1, int item2, int item3, int item4) {
            cb.SetFontAndSize(helvetica, 9f);
            // Page break matches the other overloads, so a table mixing row overloads continues on
            // the new page with the same label and rule.
            if(lineiterator >= 59) {
                cb.SetColorFill(Black, 1f); cb.SetFontAndSize(ihelvetica, 9f);
                printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - 0.05f, "Continued on next page...");

                document.NewPage();
                lineiterator = 6;
                startSupportDoc(docTitle, Name, Num);
                cb.SetColorFill(Black, 1f); cb.SetFontAndSize(ihelvetica, 9f);
                printText(3.2f, lineiterator - 0.05f, lastTitleBreak + " - Continued...");
                cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
                cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
                lineiterator++;
            }
            cb.SetColorFill(Black, 1f); cb.SetFontAndSize(helvetica, 9f);
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider1 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider1 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider2 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider2 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2f * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2f * lineheight)));
            cb.SetLineWidth(0.5f);
            cb.Stroke();

            // With dividers 30, 45 and 60, the numbers go to units 45, 60 and 77, and divider1 is
            // used only for the vertical rule.
            printText(Element.ALIGN_LEFT, 4f, lineiterator - 0.05f, item1, "item1"); printNum(divider2, lineiterator - 0.05f, item2, "item2");
            printNum(divider3, lineiterator - 0.05f, item3, "item3"); printNum(77f, lineiterator - 0.05f, item4, "item4");

            lineiterator++;
        }

        /// <summary>
        /// Row with an int in the first and last columns and strings in the middle two. The
        /// page-break step and rule drawing match the other row overloads.
        /// </summary>
        public static void printFourColumnRow(int item1, string item2, string item3, int item4) {
            cb.SetFontAndSize(helvetica, 9f);
            if(lineiterator >= 59) {
                cb.SetColorFill(Black, 1f); cb.SetFontAndSize(ihelvetica, 9f);
                printText(Element.ALIGN_RIGHT, 76.5f, lineiterator - 0.05f, "Continued on next page...");

                document.NewPage();
                lineiterator = 6;
                startSupportDoc(docTitle, Name, Num);
                cb.SetColorFill(Black, 1f); cb.SetFontAndSize(ihelvetica, 9f);
                printText(3.2f, lineiterator - 0.05f, lastTitleBreak + " - Continued...");
                cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
                cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
                lineiterator++;
            }
            cb.SetColorFill(Black, 1f); cb.SetFontAndSize(helvetica, 9f);
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider1 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider1 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider2 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider2 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2f * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2f * lineheight)));
            cb.SetLineWidth(0.5f);
            cb.Stroke();

            // The first int goes to printNum at divider1, the right boundary of column one, and
            // item2 is passed that same unit as the left boundary of column two. item3 starts at
            // divider2, and item4 goes to the right edge at 77.
            printNum(divider1, lineiterator - 0.05f, item1, "item1"); printText(divider1, lineiterator - 0.05f, item2, "item2");
            printText(divider2, lineiterator - 0.05f, item3, "item3"); printNum(77f, lineiterator - 0.05f, item4, "item4");

            lineiterator++;
        }

        public static void printTwoColumnTotal(string name, int item1, int item2) {
            // Set before the path is built, but painting happens at Stroke, so this 1.3 width
            // applies to every segment below.
            cb.SetLineWidth(1.3f);
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider1 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider1 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider2 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider2 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            // Unlike body rows, both the top and bottom rules are drawn. The total is boxed on its
            // own, and its top rule redraws the previous row's bottom rule at the heavier width.
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.Stroke();
            
            cb.SetFontAndSize(bhelvetica, 9f);
            printText(Element.ALIGN_LEFT, 4f, lineiterator - 0.05f, name);
            // The bold name starts at unit 4. item1 goes to divider2, the right boundary of the
            // second column, and item2 goes to the right edge at 77.
            printNum(divider2, lineiterator - 0.05f, item1, "item1"); printNum(77f, lineiterator - 0.05f, item2, "item2");

            lineiterator++;
        }

        /// <summary>
        /// Draws a boxed total row at the same 1.3 width, with all three inner dividers so it lines
        /// up under a four-column header, and makes no page-break check. The name fills column one.
        /// The three ints go to divider2, divider3 and 77, the same units where
        /// printFourColumnRow's string-then-three-int overload places its numbers.
        /// </summary>
        public static void printThreeColumnTotal(string name, int item1, int item2, int item3) {
            cb.SetLineWidth(1.3f);
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider1 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider1 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider2 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider2 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.Stroke();

            // Bold 9-point text sets the total apart from the regular 9-point body rows above it.
            cb.SetFontAndSize(bhelvetica, 9f);
            printText(Element.ALIGN_LEFT, 4f, lineiterator - 0.05f, name);
            printNum(divider2, lineiterator - 0.05f, item1, "item1"); printNum(divider3, lineiterator - 0.05f, item2, "item2");
            printNum(77f, lineiterator - 0.05f, item3, "item3");

            lineiterator++;
        }

        /// <summary>
        /// Same boxed layout and heavy rules as printThreeColumnTotal, but with the first column
        /// fixed to the bold text TOTALS. As with the other totals, there is no page-break check.
        /// </summary>
        public static void printFourColumnTotal(int item1, int item2, int item3) {
            cb.SetLineWidth(1.3f);
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider1 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider1 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider2 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider2 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2 * lineheight)));
            cb.Stroke();

            cb.SetFontAndSize(bhelvetica, 9f);
            printText(Element.ALIGN_LEFT, 4f, lineiterator - 0.05f, "TOTALS");
            // Each int goes to the right boundary of columns two to four, for example 45, 60 and
            // 77 for dividers 30, 45 and 60.
            printNum(divider2, lineiterator - 0.05f, item1, "test"); printNum(divider3, lineiterator - 0.05f, item2, "test");
            printNum(77f, lineiterator - 0.05f, item3, "test");

            lineiterator++;
        }

        /// <summary>
        /// Draws a five-column header band, 1.5 lines tall like the four-column ones, and also
        /// stores a fourth divider. Its rules are stroked at 1 point rather than 0.5. Titles are
        /// bold 10-point and centred in each of the five spans. With dividers 20, 35, 50 and 65,
        /// the titles centre at 11.5, 27.5, 42.5, 57.5 and 71.
        /// </summary>
        public static void addFiveColumn(string title1, float x1, string title2, float x2, string title3, float x3, string title4, float x4, string title5) {
            // divider4 is set only here. The other three dividers are overwritten as well, so
            // later rows follow this header's first three columns.
            divider1 = x1; divider2 = x2; divider3 = x3; divider4 = x4;

            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2.5f * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider1 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider1 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2.5f * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider2 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider2 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2.5f * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2.5f * lineheight)));

            cb.MoveTo((linewidth * 5) / 2 - 3.6f + divider4 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + divider4 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2.5f * lineheight)));
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2.5f * lineheight)));
            // The top rule sits one line below the cursor, and the bottom rule follows at 2.5
            // lines, the edge the next row will start on.
            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (1 * lineheight)));

            cb.MoveTo((linewidth * 5) / 2 - 3.6f + 3 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2.5f * lineheight)));
            cb.LineTo((linewidth * 5) / 2 - 3.6f + 77 * linewidth, docsize.Height - ((lineiterator * lineheight) + (2.5f * lineheight)));

            // A 1-point width makes this header's frame heavier than the 0.5-point four-column
            // headers and body rows.
            cb.SetLineWidth(1f);
            cb.Stroke();

            cb.SetFontAndSize(bhelvetica, 10f);
            printText(Element.ALIGN_CENTER, (3 + divider1) / 2, lineiterator + 0.25f, title1);
            printText(Element.ALIGN_CENTER, (divider1 + divider2) / 2, lineiterator + 0.25f, title2);
            printText(Element.ALIGN_CENTER, (divider2 + divider3) / 2, lineiterator + 0.25f, title3);
            printText(Element.ALIGN_CENTER, (divider3 + divider4) / 2, lineiterator + 0.25f, title4);
            // The last title centres between divider4 and the right edge at 77.
            printText(Element.ALIGN_CENTER, (77f + divider4) / 2, lineiterator + 0.25f, title5);

            // Advances by the band height of 1.5 lines, the same step the four-column headers use,
            // so the following row's top meets the bottom rule drawn at 2.5.
            lineiterator += 1.5f;
        }
    }
}
