/*
 * Checks SelnerelUtils' static helpers against fixed inputs: date formatting, conversion and
 * arithmetic, taxpayer and routing number checks, name and address splitting, numbers spelled in
 * words, rounding, and starting the PDF viewer. The constructor fixes the culture to en-US, so
 * parsing and formatting do not follow the machine. Employee wraps a name in a DataRow column
 * NAME1 for the employee-name helpers, and SourceDir locates the test source folder for the viewer
 * test.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using GardeRen;
using Xunit;

namespace Tests.GardeRen
{
    public class SelnerelUtilsTests
    {
        public SelnerelUtilsTests()
        {
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        }

        [Fact]
        public void DateHelpersFormatCompareAndCount()
        {
            Assert.Equal("07-04-2025", SelnerelUtils.DateFormatDefault("07/04/2025"));
            // With true, the six-digit 070425 is read as 07-04-2025.
            Assert.Equal("07-04-2025", SelnerelUtils.DateFormatDefault("070425", true));
            Assert.Equal("07/04/25", SelnerelUtils.DateFormat("07042025", "MM/DD/YY"));
            // Two-digit year 31 widens to 1931 while 25 widens to 2025, so the century switch lies
            // between them.
            Assert.Equal("07-04-1931", SelnerelUtils.DateFormat("070431", "MM-DD-YYYY"));
            // The year is read from the digits, whatever follows them.
            Assert.Equal("07-04-1995", SelnerelUtils.DateFormat("07-04-95 ", "MM-DD-YYYY"));
            Assert.Equal("07/04/2025", SelnerelUtils.DateFormat("07/04/25.", "MM/DD/YYYY"));
            Assert.Equal("VARIOUS", SelnerelUtils.DateFormat("VARIOUS", "MM/DD/YYYY"));
            // DTOS turns MM-DD-YYYY into sortable YYYYMMDD, and UNDTOS turns YYYY-MM-DD back into
            // MM-DD-YYYY.
            Assert.Equal("20240307", SelnerelUtils.DTOS("03-07-2024"));
            Assert.Equal("03-07-2024", SelnerelUtils.UNDTOS("2024-03-07"));
            // DateCompare returns 1 when the first date is earlier, 2 when it is later and 0 when
            // they are equal, here across a year change.
            Assert.Equal(1, SelnerelUtils.DateCompare("12-31-2023", "01-02-2024"));
            Assert.Equal(2, SelnerelUtils.DateCompare("01-02-2024", "12-31-2023"));
            Assert.Equal(0, SelnerelUtils.DateCompare("01-02-2024", "01-02-2024"));
            // June 10 to March 5 counts 8 months, since March 5 falls short of the 10th.
            Assert.Equal(8, SelnerelUtils.MonthsHeld("06-10-2020", "03-05-2021"));
            // 31 days of January plus 29 of February in the leap year 2024 give 60.
            Assert.Equal(60, SelnerelUtils.Days("01-01-2024", "03-01-2024"));
            Assert.True(SelnerelUtils.LongTermGain("03-15-2022", "03-16-2023"));
            // Long term needs more than a year: one day over passes, while the exact anniversary
            // does not.
            Assert.False(SelnerelUtils.LongTermGain("03-15-2022", "03-15-2023"));
        }

        /// <summary>
        /// Areas 000, 666 and 900 upward, serial 0000, undashed digits and empty input all fail,
        /// while the word died passes as a special value.
        /// </summary>
        [Theory]
        [InlineData("001-00-0001", true)]
        [InlineData("899-99-9999", true)]
        [InlineData("died", true)]
        [InlineData("000-12-3456", false)]
        [InlineData("666-12-3456", false)]
        [InlineData("900-70-1234", false)]
        [InlineData("123-45-0000", false)]
        [InlineData("123456789", false)]
        [InlineData("", false)]
        public void ValidSSNChecksFormAndRanges(string ssn, bool valid)
        {
            Assert.Equal(valid, SelnerelUtils.ValidSSN(ssn));
        }

        [Fact]
        public void ITINAndATINAreToldApart()
        {
            // The middle group decides the ITIN check: 70 passes while 93 and 69 fail.
            Assert.True(SelnerelUtils.ValidITIN("912-70-1234"));
            Assert.False(SelnerelUtils.ValidITIN("912-93-1234"));
            Assert.False(SelnerelUtils.ValidITIN("912-69-1234"));
            // SSN_ATIN_ITIN gives 2 for an ITIN, dashes optional, 1 for a 93 middle group and 0
            // for an ordinary SSN.
            Assert.Equal(2, SelnerelUtils.SSN_ATIN_ITIN("912701234"));
            Assert.Equal(1, SelnerelUtils.SSN_ATIN_ITIN("912-93-1234"));
            Assert.Equal(0, SelnerelUtils.SSN_ATIN_ITIN("123-45-6789"));
            Assert.True(SelnerelUtils.ValidSSN_ATIN_ITIN("912-93-1234"));
            Assert.False(SelnerelUtils.ValidSSN_ATIN_ITIN("666-12-3456"));
        }

        /// <summary>
        /// Empty counts as valid. For 011000015 the weights 3, 7, 1 repeated give 0+7+1+0+0+0+0+7+5
        /// = 20, a multiple of 10; a last digit of 6 makes 21 and fails, and the dashed form and
        /// the 13 prefix fail too.
        /// </summary>
        [Theory]
        [InlineData("011000015", true)]
        [InlineData("", true)]
        [InlineData("011000016", false)]
        [InlineData("011-000-015", false)]
        [InlineData("131000015", false)]
        public void ValidRTNChecksPrefixAndCheckDigit(string rtn, bool valid)
        {
            Assert.Equal(valid, SelnerelUtils.ValidRTN(rtn));
        }

        [Fact]
        public void NameHelpersSplitAndFormat()
        {
            string first = null, middle = null, last = null, suffix = null, city = null, state = null, zip = null;
            SelnerelUtils.SplitName("John Q Public Jr", ref first, ref middle, ref last, ref suffix);
            Assert.Equal(new[] { "John", "Q", "Public", "Jr" }, new[] { first, middle, last, suffix });
            SelnerelUtils.CityStateZip("Springfield, IL 62704", ref city, ref state, ref zip);
            Assert.Equal(new[] { "Springfield", "IL", "62704" }, new[] { city, state, zip });
            // Without a city part, city comes back empty while state and ZIP still fill.
            SelnerelUtils.CityStateZip("IL 62704", ref city, ref state, ref zip);
            Assert.Equal(new[] { "", "IL", "62704" }, new[] { city, state, zip });
            // The leading The is skipped and the first four letters of the rest, upper-cased, form
            // the control.
            Assert.Equal("SMIT", SelnerelUtils.NameControl("The Smith-Jones Trust"));
            // The ELF form upper-cases the parts, puts < before the last name and the suffix, and
            // drops the apostrophe.
            Assert.Equal("JOHN Q<OBRIEN<JR", SelnerelUtils.ELFName("John", "Q", "O'Brien", "Jr"));
            // For the NAME1 value Smith, John, EmpFirst returns the part before the comma.
            Assert.Equal("Smith", SelnerelUtils.EmpFirst(Employee("Smith, John")));
        }

        /// <summary>
        /// A name containing &amp; gives an empty ELF name.
        /// </summary>
        [Theory]
        [InlineData("John Q Public", "JOHN Q<PUBLIC")]
        [InlineData("John Smith", "JOHN<SMITH")]
        [InlineData("Smith & Jones", "")]
        public void ELFNamePutsTheFirstNameBeforeTheMark(string name, string elf)
        {
            Assert.Equal(elf, SelnerelUtils.ELFName(name));
        }

        [Theory]
        [InlineData("Cher", "Cher")]
        [InlineData("John Smith", "Smith")]
        [InlineData(null, "")]
        public void EmpLastKeepsTheWholeLastWord(string name, string last)
        {
            // The DataRow and plain-string overloads must agree, and a DBNull NAME1 gives an empty
            // string.
            Assert.Equal(last, SelnerelUtils.EmpLast(Employee(name)));
            Assert.Equal(last, SelnerelUtils.EmpLast(name ?? ""));
        }

        /// <summary>
        /// Groups are joined with ", " and empty groups are skipped, so 2000500 has no Thousand
        /// part and 1000000 keeps the separator at the end; a negative loses its sign and zero
        /// stays the digit 0.
        /// </summary>
        [Theory]
        [InlineData(234, "Two Hundred Thirty-Four")]
        [InlineData(1234567, "One Million, Two Hundred Thirty-Four Thousand, Five Hundred Sixty-Seven")]
        [InlineData(-15, "Fifteen")]
        [InlineData(0, "0")]
        [InlineData(2000500, "Two Million, Five Hundred")]
        [InlineData(1000000, "One Million, ")]
        public void NumWordSpellsEachGroup(int n, string words)
        {
            Assert.Equal(words, SelnerelUtils.NumWord(n));
        }

        /// <summary>
        /// Unlike NumWord, these words carry no hyphen or comma, cents appear only when present,
        /// and whole amounts keep extra spaces before Dollars.
        /// </summary>
        [Theory]
        [InlineData("40", "Forty   Dollars")]
        [InlineData("1234.56", "One Thousand Two Hundred Thirty Four Dollars and Fifty Six Cents")]
        [InlineData("2000500", "Two Million Five Hundred   Dollars")]
        public void ConvertToWordsSpellsDollarsAndCents(string amount, string words)
        {
            Assert.Equal(words, SelnerelUtils.ConvertToWords(amount));
        }

        [Fact]
        public void SafeDivisionOfObjectsGivesZeroForNoDivisorAndRoundsToThePlaces()
        {
            // A zero divisor gives 0 rather than throwing, and 2 / 3 rounded to two places is
            // 0.67.
            Assert.Equal(0f, SelnerelUtils.SafeDivision((object)5, (object)0));
            Assert.Equal(0f, SelnerelUtils.SafeDivision((object)5, (object)0, 2));
            Assert.Equal(0.67f, SelnerelUtils.SafeDivision((object)2, (object)3, 2));
        }

        [Fact]
        public void LoadDoubleAndRoundRoundHalvesAwayFromZero()
        {
            Assert.Equal(1234.57, SelnerelUtils.LoadDouble(1234.567));
            // 2.5 rounds to 3, away from zero rather than to even; 1.005m is exact in decimal, so
            // it rounds up to 1.01, and a null double gives 0.
            Assert.Equal(3, SelnerelUtils.Round(2.5m));
            Assert.Equal(1.01, SelnerelUtils.Round(1.005m, 2));
            Assert.Equal(3, SelnerelUtils.Round((double?)2.5));
            Assert.Equal(0, SelnerelUtils.Round((double?)null));
        }

        [Fact]
        public void CallViewerNamesThePdfForTheViewer()
        {
            // The stubs folder is found from this source file, two levels up, so the test does not
            // depend on the build output folder.
            string viewer = Path.GetFullPath(Path.Combine(SourceDir(), "..", "..", "stubs", "twpdfviewer"));
            string path = Environment.GetEnvironmentVariable("PATH") ?? "";
            // The folder goes to the front of PATH only once, so repeated runs in one process do
            // not keep growing it.
            if (!path.Contains(viewer))
                Environment.SetEnvironmentVariable("PATH", viewer + Path.PathSeparator + path);

            SelnerelUtils.CallViewer("statement.pdf");

            // The viewer found through the stubs folder is expected to leave PDFFILENAME.DTA in
            // the working folder holding only the name passed in.
            Assert.Equal(new[] { "statement.pdf" }, File.ReadAllLines("PDFFILENAME.DTA"));
        }

        /// <summary>
        /// CallerFilePath is filled at compile time with this file's path, so callers pass no
        /// argument.
        /// </summary>
        static string SourceDir([CallerFilePath] string file = "")
        {
            return Path.GetDirectoryName(file);
        }

        static DataRow Employee(string name)
        {
            DataTable t = new DataTable();
            t.Columns.Add("NAME1", typeof(string));
            DataRow r = t.NewRow();
            // A null name becomes DBNull, the value a database null has in a DataRow.
            r["NAME1"] = (object)name ?? DBNull.Value;
            return r;
        }
    }
}
