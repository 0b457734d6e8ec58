/*
 * Draws ruled table rows, totals, beneficiary blocks and a fixed invoice form onto the shared PDF
 * content object cb. Every method places its lines with the same formula: a column number times
 * linewidth past a fixed left offset, and a row number times lineheight down from the top of
 * docsize. The row-based methods draw at the shared row counter lineiterator and then advance it,
 * so successive calls stack downward in call order. The beneficiary overloads also start a new
 * page when the counter nears the bottom, and redraw the page start through startSupportDoc. Some
 * column positions are shared divider fields, which two PrintLineTotal overloads overwrite;
 * printInvoice draws at fixed rows and leaves lineiterator alone.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace GardeRen
{
    public partial class PDFPrinter
    {
        /// <summary>
        /// Draws a boxed total cell from column divider5 to column 77, split at divider6, and
        /// writes the label and amount in it. It moves down one row, so the next row-based call
        /// starts directly below.
        /// </summary>
        public static void print4797total(int total)
        {
            // The cast applies to 5 before the division, so the offset is 2.5 columns rather than
            // 2. For lineiterator = 10, an offset of 1 line gives y = Height - 11 * lineheight,
            // the top edge of the row, and an offset of 2 gives Height - 12 * lineheight, its
            // bottom edge.
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + divider5 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + divider5 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + divider6 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + divider6 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            // Unlike printRow, this box draws both its top and bottom edges, so it stays closed
            // even when the row above has no bottom rule.
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + divider5 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + divider5 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            // The width is set just before Stroke, so the whole path of this box is stroked at
            // 1.3, heavier than the 0.5 of ordinary rows.
            cb.SetLineWidth((float)1.3);
            cb.Stroke();
            cb.SetFontAndSize(bhelvetica, 9);
            // ALIGN_CENTER centres the label midway between divider5 and divider6. Both dividers
            // are fields that the caller must set beforehand. The y value is 0.05 of a line above
            // the row index, which keeps the text baseline just inside the box.
            printText(Element.ALIGN_CENTER, (divider5 + divider6) / 2, lineiterator - (float)0.05, "TOTAL");
            // The amount sits half a column left of the right border at 77. For example, if
            // divider5 is 40 and divider6 is 60, the label is centred at column 50 and the number
            // ends near 76.5.
            printNum((float)76.5, lineiterator - (float)0.05, total, "total");
            // This advance is what makes the next row's top edge coincide with this box's bottom
            // edge.
            lineiterator += 1;
        }

        /// <summary>
        /// Draws one plain table row spanning columns 3 to 77 with a single text item starting half
        /// a column right of x1.
        /// </summary>
        public static void printRow(string item1, int x1)
        {
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            // Only the bottom edge is drawn here; the top edge is taken to be the bottom rule of
            // whatever was drawn in the row above.
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.SetLineWidth((float)0.5);
            cb.Stroke();
            cb.SetFontAndSize(helvetica, 9);
            // x1 is a whole column number; the added 0.5 keeps the text off the left border or
            // divider.
            printText(x1 + (float)0.5, lineiterator - (float)0.05, item1);
            lineiterator += 1;
        }

        /// <summary>
        /// Same row frame as the single-item overload, plus a vertical divider at a caller-given
        /// column, a text item and a number.
        /// </summary>
        public static void printRow(string item1, float x1, float divider, int item2, float x2)
        {
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            // The divider is a parameter here, not one of the shared divider fields, so this
            // overload changes no shared state.
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + divider * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + divider * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.SetLineWidth((float)0.5);
            cb.Stroke();
            cb.SetFontAndSize(helvetica, 9);
            printText(x1 + (float)0.5, lineiterator - (float)0.05, item1);
            // The number is placed half a column left of x2. Passing x2 = 77, for example, puts it
            // just inside the right border.
            printNum(x2 - (float)0.5, lineiterator - (float)0.05, item2, "total");
            lineiterator += 1;
        }

        /// <summary>
        /// Draws the fixed frame and labels of an invoice page at absolute rows 11 to 63,
        /// independent of lineiterator. It writes only captions; the values are left for other code
        /// to print.
        /// </summary>
        public static void printInvoice()
        {
            // Both spot colours use tint 1 in the SetColorFill calls below, which paints the full
            // colour: light grey for shaded bands and white for the blank boxes.
            PdfSpotColor lightG = new PdfSpotColor("Test", 0, new BaseColor(235, 235, 235));
            PdfSpotColor White = new PdfSpotColor("Test", 0, new BaseColor(255, 255, 255));

            cb.SetColorFill(lightG, 1);
            cb.SetColorStroke(Black, 1);
            cb.SetLineWidth(2);
            // In iText, Rectangle takes the lower-left corner plus width and height. This header
            // box therefore spans columns 7 to 52 and lies between 12 and 17 lines below the top.
            // Fill consumes the path, so the outline is drawn separately.
            cb.Rectangle(linewidth * (float)5 / 2 - (float)3.6 + 7 * linewidth, docsize.Height - 16 * lineheight - lineheight, 45 * linewidth, 5 * lineheight);
            cb.Fill();
            // The outline is traced as an open path at line width 2, starting at the bottom-left
            // corner and going up, across and down.
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 7 * linewidth, docsize.Height - 16 * lineheight - lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 7 * linewidth, docsize.Height - 11 * lineheight - lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 52 * linewidth, docsize.Height - 11 * lineheight - lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 52 * linewidth, docsize.Height - 16 * lineheight - lineheight);
            // The last segment runs one unit past the starting corner. The two ends of the open
            // 2-unit line therefore overlap there instead of leaving a notch.
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 7 * linewidth - 1, docsize.Height - 16 * lineheight - lineheight);
            cb.Stroke();

            cb.SetLineWidth((float)0.5);
            // Account box: columns 3 to 35, 18 to 20 lines below the top, outlined at 0.5.
            cb.Rectangle(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - 19 * lineheight - lineheight, 32 * linewidth, 2 * lineheight);
            cb.Stroke();
            // The left 9 columns of the account box are painted white and stroked again. The fill
            // colour is set after the rectangle is appended, but it only matters when FillStroke
            // paints the path.
            cb.Rectangle(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - 19 * lineheight - lineheight, 9 * linewidth, 2 * lineheight);
            cb.SetColorFill(White, 1);
            cb.SetColorStroke(Black, 1);
            cb.SetLineWidth((float)0.5);
            cb.FillStroke();
            // Grey column-header band across columns 3 to 78, 23 to 25 lines below the top,
            // holding the Date, Description and Amount captions.
            cb.Rectangle(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - 24 * lineheight - lineheight, 75 * linewidth, 2 * lineheight);
            cb.SetColorFill(lightG, 1);
            cb.SetColorStroke(Black, 1);
            cb.FillStroke();
            // The body below the header band, down to 56 lines below the top, gets a white Date
            // column (3 to 12) and a white Amount column (65 to 78); the Description area between
            // them is not boxed separately.
            cb.Rectangle(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - 55 * lineheight - lineheight, 9 * linewidth, 31 * lineheight);
            cb.SetColorFill(White, 1);
            cb.SetColorStroke(Black, 1);
            cb.FillStroke();
            cb.Rectangle(linewidth * (float)5 / 2 - (float)3.6 + 65 * linewidth, docsize.Height - 55 * lineheight - lineheight, 13 * linewidth, 31 * lineheight);
            cb.SetColorFill(White, 1);
            cb.SetColorStroke(Black, 1);
            cb.FillStroke();
            // Two boxes in columns 53 to 65 sit beside the totals: a white one 56 to 58 lines down
            // and a grey one 61 to 63 lines down.
            cb.Rectangle(linewidth * (float)5 / 2 - (float)3.6 + 53 * linewidth, docsize.Height - 57 * lineheight - lineheight, 12 * linewidth, 2 * lineheight);
            cb.SetColorFill(White, 1);
            cb.SetColorStroke(Black, 1);
            cb.FillStroke();
            cb.Rectangle(linewidth * (float)5 / 2 - (float)3.6 + 53 * linewidth, docsize.Height - 62 * lineheight - lineheight, 12 * linewidth, 2 * lineheight);
            cb.SetColorFill(lightG, 1);
            cb.SetColorStroke(Black, 1);
            cb.FillStroke();
            // The remarks area spans columns 3 to 53 between 56 and 63 lines below the top and is
            // outlined only.
            cb.Rectangle(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - 62 * lineheight - lineheight, 50 * linewidth, 7 * lineheight);
            cb.SetColorStroke(Black, 1);
            cb.Stroke();
            // These two verticals split the header band at columns 12 and 65, lining up with the
            // edges of the Date and Amount body columns.
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 12 * linewidth, docsize.Height - 22 * lineheight - lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 12 * linewidth, docsize.Height - 24 * lineheight - lineheight);
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 65 * linewidth, docsize.Height - 22 * lineheight - lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 65 * linewidth, docsize.Height - 24 * lineheight - lineheight);
            // The totals column, 65 to 78, is outlined for rows 56 to 63 and then split by rules
            // at 58 and 61 lines down into three cells.
            cb.Rectangle(linewidth * (float)5 / 2 - (float)3.6 + 65 * linewidth, docsize.Height - 62 * lineheight - lineheight, 13 * linewidth, 7 * lineheight);
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 65 * linewidth, docsize.Height - 57 * lineheight - lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 78 * linewidth, docsize.Height - 57 * lineheight - lineheight);
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 65 * linewidth, docsize.Height - 60 * lineheight - lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 78 * linewidth, docsize.Height - 60 * lineheight - lineheight);
            cb.Stroke();
            cb.SetFontAndSize(bhelvetica, 12);
            // The fill colour was last set to light grey, and PDF text is painted with the fill
            // colour, so it is reset to Black before any caption is written.
            cb.SetColorFill(Black, 1);
            // The header labels use ALIGN_RIGHT and end at column 65. Their values are expected to
            // the right of that column.
            printText(Element.ALIGN_RIGHT, 65, 11, "Invoice No. :");
            printText(Element.ALIGN_RIGHT, 65, 12, "Invoice Date:");
            printText(Element.ALIGN_RIGHT, 65, 13, "Terms:");
            cb.SetFontAndSize(bhelvetica, 10);
            printText(Element.ALIGN_LEFT, 3.5f, 17.5f, "Account No.");
            cb.SetFontAndSize(bhelvetica, 14);
            // Column 40 is close to the middle of the 3-to-78 table width, which is 40.5.
            printText(Element.ALIGN_CENTER, 40, 20, "INVOICE");
            cb.SetFontAndSize(bhelvetica, 10);
            // Each caption is centred in its column: (3 + 12) / 2 = 7.5, (12 + 65) / 2 = 38.5 and
            // (65 + 78) / 2 = 71.5.
            printText(Element.ALIGN_CENTER, (float)7.5, 22.5f, "Date");
            printText(Element.ALIGN_CENTER, (float)38.5, 22.5f, "Description");
            printText(Element.ALIGN_CENTER, (float)71.5, 22.5f, "Amount");
            printText(Element.ALIGN_LEFT, (float)3.5, 55, "Remarks:");
            // Column 59 is the centre of the 53-to-65 boxes, so these labels sit beside the
            // matching cells of the totals column.
            printText(Element.ALIGN_CENTER, 59, 55.5f, "Invoice Amount");
            printText(Element.ALIGN_CENTER, 59, 57.5f, "Sales Tax");
            printText(Element.ALIGN_CENTER, 59, 58.5f, "Amt. Received");
            printText(Element.ALIGN_CENTER, 59, 60.5f, "Total Invoice");
        }

        /// <summary>
        /// Draws one five-row beneficiary block with name, address, CSZ and ID lines, a percentage
        /// ending at divider2 and an amount at the right edge. It reads divider1 and divider2 as
        /// they stand, so the caller sets them first.
        /// </summary>
        public static void printBeneficiary(string sName, string sAddress, string sCSZ, string sIDNO, float fPerc, string format, int iIncomeLoss)
        {
            // An empty name skips the block entirely, and lineiterator is left unchanged, unless
            // the testing flag forces output.
            if (sName != "" || testing == true)
            {
                cb.SetFontAndSize(helvetica, 9);
                // The block fills rows lineiterator to lineiterator + 4, so at 53 or later it
                // would run past row 57. For example, at lineiterator 52 the block is drawn and
                // the counter becomes 57, so the next call breaks to a new page first.
                if (lineiterator >= 53)
                {
                    cb.SetColorFill(Black, 1);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(Element.ALIGN_RIGHT, (float)76.5, lineiterator - (float)0.05, "Continued on next page...");
                    // lineiterator is reset to 6 before startSupportDoc runs, and the new page
                    // header is drawn from the stored docTitle, Name and Num.
                    document.NewPage(); lineiterator = 6;
                    startSupportDoc(docTitle, Name, Num);
                    cb.SetColorFill(Black, 1);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText((float)3.2, lineiterator - (float)0.05, lastTitleBreak + " - Continued...");
                    // This rule lies 8 lines below the top, which is exactly where row 7's top
                    // edge falls. After the increment, the next block hangs from it with no gap.
                    cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    lineiterator += 1;
                }
                // The continuation branch left the ihelvetica font selected, so the font, fill and
                // width are restored here whether or not a page break happened.
                cb.SetColorFill(Black, 1);
                cb.SetFontAndSize(helvetica, 9);
                cb.SetLineWidth(1);
                // The frame runs from the top of the current row to five rows down, with verticals
                // at 3, divider1, divider2 and 77 and a bottom rule. There is no top rule; the row
                // above supplies it.
                cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 6 * lineheight);
                cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 6 * lineheight);
                cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 6 * lineheight);
                cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 6 * lineheight);
                cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 6 * lineheight);
                cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 6 * lineheight);
                cb.Stroke();
                // Incrementing before the first text leaves the block's top row empty as padding,
                // so the four text lines occupy its remaining four rows.
                lineiterator += 1;
                printText((float)3.5, lineiterator - (float)0.05, sName, @"asSchK1T[i][1]");
                lineiterator += 1;
                printText((float)3.5, lineiterator - (float)0.05, sAddress, @"asSchK1T[i][2]");
                lineiterator += 1;
                printText((float)3.5, lineiterator - (float)0.05, sCSZ, @"asSchK1T[i][3+4+5]");
                lineiterator += 1;
                printText((float)3.5, lineiterator - (float)0.05, sIDNO, @"asSchK1T[i][0]");
                // An empty format string selects the fixed pattern ###.######; any other value is
                // passed through unchanged.
                if (format == "")
                    printFloat(divider2 - (float)0.5, lineiterator - (float)0.05, fPerc, "###.######", @"afSchK1T[i][0]");
                else
                    printFloat(divider2 - (float)0.5, lineiterator - (float)0.05, fPerc, format, "afSchK1T[i][0]");
                // The amount shares the ID row, ending half a column inside the right border.
                printNum(76.5f, lineiterator - (float)0.05, iIncomeLoss, "aiSchK1T[i][1]");
                lineiterator += 1;
            }
        }

        /// <summary>
        /// Same block and page-break logic as the percentage overload, but with only the divider1
        /// column and a single amount on the ID row.
        /// </summary>
        public static void printBeneficiary(string sName, string sAddress, string sCSZ, string sIDNO, int iIncomeLoss)
        {
            if (sName != "" || testing == true)
            {
                cb.SetFontAndSize(helvetica, 9);
                if (lineiterator >= 53)
                {
                    cb.SetColorFill(Black, 1);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(Element.ALIGN_RIGHT, (float)76.5, lineiterator - (float)0.05, "Continued on next page...");
                    document.NewPage(); lineiterator = 6;
                    startSupportDoc(docTitle, Name, Num);
                    cb.SetColorFill(Black, 1);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText((float)3.2, lineiterator - (float)0.05, lastTitleBreak + " - Continued...");
                    cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    lineiterator += 1;
                }
                cb.SetColorFill(Black, 1);
                cb.SetFontAndSize(helvetica, 9);
                cb.SetLineWidth(1);
                cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 6 * lineheight);
                cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 6 * lineheight);
                // With no divider2 line, the area from divider1 to 77 is one cell, and the amount
                // is right-placed at 76.5.
                cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 6 * lineheight);
                cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 6 * lineheight);
                cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 6 * lineheight);
                cb.Stroke();
                lineiterator += 1;
                printText((float)3.5, lineiterator - (float)0.05, sName, @"asSchK1T[i][0]");
                lineiterator += 1;
                printText((float)3.5, lineiterator - (float)0.05, sAddress, @"asSchK1T[i][1]");
                lineiterator += 1;
                printText((float)3.5, lineiterator - (float)0.05, sCSZ, @"asSchK1T[i][2+3+4]");
                lineiterator += 1;
                printText((float)3.5, lineiterator - (float)0.05, sIDNO, @"asSchK1T[i][5]");
                printNum(76.5f, lineiterator - (float)0.05, iIncomeLoss, @"aiSchK1T[i][0]");
                lineiterator += 1;
            }
        }

        /// <summary>
        /// Five-row block variant whose third text row also carries the ID, a type and a YES or NO
        /// flag, in columns bounded by divider1, divider2 and divider3.
        /// </summary>
        public static void printBeneficiary(string sName, string sAddress, string sCSZ, string sIDNO, string sType, bool abAR4PT)
        {
            if (sName != "" || testing == true)
            {
                cb.SetFontAndSize(helvetica, 9);
                // This overload allows blocks to start up to row 57, ending by row 62, which is
                // five rows lower than the limit of 53 in the other two.
                if (lineiterator >= 58)
                {
                    cb.SetColorFill(Black, 1);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText(Element.ALIGN_RIGHT, (float)76.5, lineiterator - (float)0.05, "Continued on next page...");
                    document.NewPage(); lineiterator = 6;
                    startSupportDoc(docTitle, Name, Num);
                    cb.SetColorFill(Black, 1);
                    cb.SetFontAndSize(ihelvetica, 9);
                    printText((float)3.2, lineiterator - (float)0.05, lastTitleBreak + " - Continued...");
                    cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
                    lineiterator += 1;
                }
                cb.SetColorFill(Black, 1);
                cb.SetFontAndSize(helvetica, 9);
                cb.SetLineWidth(1);
                cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 6 * lineheight);
                cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 6 * lineheight);
                cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 6 * lineheight);
                cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + divider3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + divider3 * linewidth, docsize.Height - lineiterator * lineheight - 6 * lineheight);
                cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
                cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 6 * lineheight);
                cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 6 * lineheight);
                cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 6 * lineheight);
                cb.Stroke();
                lineiterator += 1;
                printText((float)3.5, lineiterator - (float)0.05, sName, @"asSchK1T[i][0]");
                lineiterator += 1;
                printText((float)3.5, lineiterator - (float)0.05, sAddress, @"asSchK1T[i][1]");
                lineiterator += 1;
                printText((float)3.5, lineiterator - (float)0.05, sCSZ, @"asSchK1T[i][2+3+4]");
                // Unlike the percentage overload, the ID and type share the CSZ row, each starting
                // half a column right of its divider.
                printText(divider1 + (float)0.5, lineiterator - (float)0.05, sIDNO, @"asSchK1T[i][0]");
                printText(divider2 + (float)0.5, lineiterator - (float)0.05, sType, @"asSchK1T[i][0]");
                // The flag prints as the literal YES or NO, placed to end at column 76.5 inside
                // the last cell.
                if (abAR4PT == true)
                    printText(Element.ALIGN_RIGHT, (float)76.5, lineiterator - (float)0.05, @"YES", @"abSchK1T[i][0]");
                else
                    printText(Element.ALIGN_RIGHT, (float)76.5, lineiterator - (float)0.05, @"NO", @"abSchK1T[i][0]");
                // Adding 2 skips the empty fifth row, so the block still consumes five rows in
                // all, the same as the other overloads.
                lineiterator += 2;
            }
        }

        /// <summary>
        /// Draws a heavy closed total row with a left-placed description and one amount, using the
        /// current divider1 field for its inner vertical.
        /// </summary>
        public static void PrintLineTotal(string sDescription, int total)
        {
            // The width is set before the path here, so all six segments are stroked at 1.3.
            cb.SetLineWidth((float)1.3);
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.Stroke();
            cb.SetFontAndSize(bhelvetica, 9);
            // The description starts at column 4, one column inside the left border, and need not
            // fit left of divider1.
            printText(Element.ALIGN_LEFT, 4, lineiterator - (float)0.05, sDescription, "sDescription");
            printNum(76.5f, lineiterator - (float)0.05, total, "total");
            lineiterator += 1;
        }

        /// <summary>
        /// Same row as the two-argument overload, but the inner vertical sits at the given column.
        /// </summary>
        public static void PrintLineTotal(string sDescription, int divider, int total)
        {
            // The assignment persists in the shared field, so later calls that read divider1, such
            // as the beneficiary blocks, will use this column too.
            divider1 = divider;
            cb.SetLineWidth((float)1.3);
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.Stroke();
            cb.SetFontAndSize(bhelvetica, 9);
            printText(Element.ALIGN_LEFT, 4, lineiterator - (float)0.05, sDescription, "sDescription");
            printNum(76.5f, lineiterator - (float)0.05, total, "total");
            lineiterator += 1;
        }

        /// <summary>
        /// Total row with two amounts. total ends just left of div2 and total2 ends just inside the
        /// right border.
        /// </summary>
        public static void PrintLineTotal(string sDescription, int divider, int div2, int total, int total2)
        {
            // Both shared divider fields are overwritten and stay changed for any later call that
            // reads them.
            divider1 = divider;
            divider2 = div2;
            cb.SetLineWidth((float)1.3);
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + divider1 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + divider2 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 1 * lineheight);
            cb.MoveTo(linewidth * (float)5 / 2 - (float)3.6 + 3 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.LineTo(linewidth * (float)5 / 2 - (float)3.6 + 77 * linewidth, docsize.Height - lineiterator * lineheight - 2 * lineheight);
            cb.Stroke();
            cb.SetFontAndSize(bhelvetica, 9);
            printText(Element.ALIGN_LEFT, 4, lineiterator - (float)0.05, sDescription, "sDescription");
            // For example, with div2 = 60, total is placed to end at column 59.5 and total2 at
            // 76.5.
            printNum(divider2 - (float)0.5, lineiterator - (float)0.05, total, "total");
            printNum(76.5f, lineiterator - (float)0.05, total2, "total2");
            lineiterator += 1;
        }
    }
}
