/*
 * Collects stateless static helpers for text dates, identifiers, names and amounts used when
 * building fixed-format records. Most methods rely on Left, Right, Mid and NumOnly, which return
 * an empty string for null or empty input instead of throwing. Most date helpers expect
 * ten-character MM-DD-YYYY text and read its fields by position. DateFormat normalizes date text
 * for StringToTDateTime, which MonthsHeld uses, and SystemDate supplies the text that JulianDay
 * hands to Days, which GetNewSubID then combines into an ID. Other groups check nine-digit
 * identifiers and routing numbers, join name parts with '<' separators, write ACH entry records to
 * a stream and spell amounts in words.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using static GardeRen.SelnerelUtilExtensions;
using System.Diagnostics;
namespace GardeRen
{
    /// <summary>
    /// Holds no fields. Every method except the private eight-argument ELFName is static, and that
    /// one can only be called on an instance from inside this class.
    /// </summary>
    public class SelnerelUtils
    {

        /// <summary>
        /// Returns at most the first length characters, and a shorter input comes back whole, so
        /// Left("AB", 4) is "AB". A negative length reaches Substring and throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string Left(string input, int length)
        {
            if (String.IsNullOrEmpty(input))
                return "";
            else
            {
                if (input.Length < length)
                {
                    return input;
                }
                else
                {
                    return input.Substring(0, length);
                }
            }
        }

        /// <summary>
        /// Takes the last length characters, so Right("12-31-2023", 4) gives "2023". When the input
        /// is no longer than length it is returned whole.
        /// </summary>
        public static string Right(string input, int length)
        {
            if (String.IsNullOrEmpty(input))
                return "";
            else
            {
                if (input.Length > length)
                {
                    return input.Substring(input.Length - length);
                }
                else
                {
                    return input;
                }
            }
        }

        /// <summary>
        /// Zero-based substring that stops at the end of the string: Mid("ABCDE", 3, 5) sees only
        /// two characters left and returns "DE". A negative start gives an empty string. A start
        /// past the end makes the remaining length negative, and Substring throws.
        /// </summary>
        public static string Mid(string input, int start, int length)
        {
            if (String.IsNullOrEmpty(input) || start < 0)
                return "";
            else
            {
                if (input.Length - start < length)
                {
                    return input.Substring(start, input.Length - start);
                }
                else
                {
                    return input.Substring(start, length);
                }
            }
        }

        /// <summary>
        /// Returns everything from zero-based index i onward. len is always one more than the
        /// characters left, so the first branch always runs and the result equals s.Substring(i);
        /// Mid("THE ACME", 4) gives "ACME". An i beyond the length throws from Substring.
        /// </summary>
        public static string Mid(string s, int i)
        {
            if (String.IsNullOrEmpty(s))
                return "";
            else
            {
                int len = (s.Length - i) + 1;
                if (s.Length - i < len)
                {
                    return s.Substring(i, s.Length - i);
                }
                else
                {
                    return s.Substring(i, len);
                }
            }

        }

        /// <summary>
        /// Keeps only characters for which Char.IsDigit is true, so "(555) 123-4567" becomes
        /// "5551234567". IsDigit also accepts decimal digits from other Unicode scripts, not only
        /// ASCII 0-9.
        /// </summary>
        public static string NumOnly(string input)
        {
            if (!String.IsNullOrEmpty(input))
                return new String(input.Where(Char.IsDigit).ToArray());
            else
                return "";

        }

        /// <summary>
        /// Removes every character not listed in sKeep by building a negated regex character class.
        /// sKeep is inserted as regex text, so characters that mean something inside a class, such
        /// as ']', '\' or a '-' between two others, are read as syntax. The match is
        /// case-sensitive.
        /// </summary>
        public static string CharKeep(string input, string sKeep)
        {
            if (String.IsNullOrEmpty(input))
                return "";
            else
                return Regex.Replace(input, "[^" + sKeep + "]", "");
        }

        /// <summary>
        /// Keeps uppercase A-Z, digits and the extra sKeep characters. Lowercase letters are
        /// dropped, which is why callers such as NameControl uppercase first; "O'Brien" passed in
        /// directly gives "OB".
        /// </summary>
        public static string CharKeepAN(string sIn, string sKeep)
        {
            return CharKeep(sIn,
                            "ABCDEFGHIJKLMNOPQRSTUVWXYZ" +
                            "0123456789" +
                            sKeep);
        }

        //Use this when the "/" is not there
        public static string DateFormatDefault(string sDate, bool force20Century = false)
        {

            // All non-digits are dropped first, so "01/05/99" and "010599" take the same path.
            // Lengths other than 6 or 8 fall through and return this digit-only text.
            sDate = NumOnly(sDate);
            switch (sDate.Length)
            {
                // Six digits are read as MMDDYY. force20Century always prefixes 20; otherwise a
                // pivot that moves with the clock picks the century.
                case 6:
                    if (force20Century)
                    {
                        sDate = sDate.Substring(0, 2) + "-" + sDate.Substring(2, 2) + "-20" + sDate.Substring(4, 2);
                    }
                    else
                    {
                        int yy = Convert.ToInt32(sDate.Substring(4, 2));
                        // The pivot is next year's two-digit value. In a year ending in 24 it is
                        // 25, so "010526" becomes "01-05-1926" and "010525" becomes "01-05-2025".
                        int pivotYear = DateTime.Now.Year + 1 - 2000;
                        if (yy > pivotYear)
                            sDate = sDate.Substring(0, 2) + "-" + sDate.Substring(2, 2) + "-19" + sDate.Substring(4, 2);
                        else
                            sDate = sDate.Substring(0, 2) + "-" + sDate.Substring(2, 2) + "-20" + sDate.Substring(4, 2);
                    }
                    break;
                // Eight digits are read as MMDDYYYY and only gain dashes, so "12312023" becomes
                // "12-31-2023".
                case 8:
                    sDate = sDate.Substring(0, 2) + "-" + sDate.Substring(2, 2) + "-" + sDate.Substring(4, 4);
                    break;
            }

            return sDate;
        }

        //If only a two digit year is passed in we prefix it with 20 when it is 30 or less
        //and with 19 when it is greater than 30.
        public static string DateFormat(string sDate, string sFormat)
        {
            // These two marker words are returned untouched, before any digits are stripped.
            if (sDate == "VARIOUS" || sDate == "INHERITED")
                return sDate;
            // Only the digit count picks a branch. When it is neither 6 nor 8, or sFormat is not
            // one of the four handled layouts, the original text comes back as given, so a null
            // sDate returns null.
            string sD = NumOnly(sDate);
            string sReturn = sDate;

            if (sD.Length == 8)
            {
                // With eight digits the two-digit-year layouts keep the last two year digits, so
                // "12312023" with "MM-DD-YY" gives "12-31-23".
                if (sFormat == "MM-DD-YY")
                    sReturn = Left(sD, 2) + "-" + Mid(sD, 2, 2) + "-" + Right(sD, 2);
                if (sFormat == "MM-DD-YYYY")
                    sReturn = Left(sD, 2) + "-" + Mid(sD, 2, 2) + "-" + Right(sD, 4);
            }
            if (sD.Length == 6)
            {
                if (sFormat == "MM-DD-YY")
                    sReturn = Left(sD, 2) + "-" + Mid(sD, 2, 2) + "-" + Right(sD, 2);
                if (sFormat == "MM-DD-YYYY")
                {
                    // Worked through: "010530" gives "01-05-2030" and "010531" gives "01-05-1931".
                    // This pivot does not move with the clock, unlike the one in
                    // DateFormatDefault.
                    if (Convert.ToInt32(Right(sD, 2)) <= 30)
                        sReturn = Left(sD, 2) + "-" + Mid(sD, 2, 2) + "-" + "20" + Right(sD, 2);
                    else
                        sReturn = Left(sD, 2) + "-" + Mid(sD, 2, 2) + "-" + "19" + Right(sD, 2);
                }
            }
            // The slash layouts repeat the dash logic with '/' as separator. StringToTDateTime and
            // StringToTDateTimeOrNull depend on the "MM/DD/YYYY" branch.
            if (sD.Length == 8)
            {
                if (sFormat == "MM/DD/YY")
                    sReturn = Left(sD, 2) + "/" + Mid(sD, 2, 2) + "/" + Right(sD, 2);
                if (sFormat == "MM/DD/YYYY")
                    sReturn = Left(sD, 2) + "/" + Mid(sD, 2, 2) + "/" + Right(sD, 4);
            }
            if (sD.Length == 6)
            {
                if (sFormat == "MM/DD/YY")
                    sReturn = Left(sD, 2) + "/" + Mid(sD, 2, 2) + "/" + Right(sD, 2);
                if (sFormat == "MM/DD/YYYY")
                {
                    if (Convert.ToInt32(Right(sD, 2)) <= 30)
                        sReturn = Left(sD, 2) + "/" + Mid(sD, 2, 2) + "/" + "20" + Right(sD, 2);
                    else
                        sReturn = Left(sD, 2) + "/" + Mid(sD, 2, 2) + "/" + "19" + Right(sD, 2);
                }
            }
            return sReturn;
        }

        /// <summary>
        /// Returns 1 when d1 is earlier, 2 when it is later, and 0 when both are equal or either
        /// value lacks exactly eight digits.
        /// </summary>
        public static int DateCompare(string d1, string d2)
        {
            if (SelnerelUtilExtensions.Length(SelnerelUtilExtensions.NumOnly(d1)) != 8 || SelnerelUtilExtensions.Length(SelnerelUtilExtensions.NumOnly(d2)) != 8)
                return 0;

            // Reorders MM?DD?YYYY text into a YYYYMMDD key, so "03-07-2021" becomes "20210307" and
            // key order follows date order. The check above only counts digits; these positions
            // assume separators at indexes 2 and 5.
            string xd1 = Mid(d1, 6, 4) + Mid(d1, 0, 2) + Mid(d1, 3, 2);
            string xd2 = Mid(d2, 6, 4) + Mid(d2, 0, 2) + Mid(d2, 3, 2);

            if (xd1.IsLessThan(xd2))
                return 1;
            else if (xd1.IsGreaterThan(xd2))
                return 2;
            else
                return 0;

        }

        /// <summary>
        /// Counts whole months from the day after sDate1 up to sDate2. Both must be ten-character
        /// MM-DD-YYYY strings, and any other length returns 0.
        /// </summary>
        public static int MonthsHeld(string sDate1, string sDate2)
        {
            if (SelnerelUtilExtensions.Length(sDate1) != 10 || SelnerelUtilExtensions.Length(sDate2) != 10)
                return 0;

            //We want to add a day to sDate1 first.
            DateTime dt1 = StringToTDateTime(sDate1);
            // Moving the start one day later means a span ending on the same day of the month
            // falls one day short of a full month. "01-15-2020" to "02-15-2020" becomes 01-16 to
            // 02-15 and yields 0.
            dt1 = dt1.AddDays(1);
            // Reformatting puts the shifted date back into the fixed positions that the Left, Mid
            // and Right calls below read.
            sDate1 = dt1.ToString("MM-dd-yyyy");
            //
            string sMM1 = Left(sDate1, 2);
            string sMM2 = Left(sDate2, 2);
            string sDD1 = Mid(sDate1, 3, 2);
            string sDD2 = Mid(sDate2, 3, 2);
            string sYY1 = Right(sDate1, 4);
            string sYY2 = Right(sDate2, 4);
            // Starts with the difference in years. It drops by one when sDate1's month and day
            // fall later in the calendar than sDate2's, comparing the two-character fields as
            // strings.
            int iYearDiff = (StringToInt(sYY2) - StringToInt(sYY1));

            if ((String.Compare(sMM1, sMM2) > 0) || (((sMM1 == sMM2)) && (String.Compare(sDD1, sDD2) > 0)))
                iYearDiff--;
            // Advances the start year by the whole years counted, so only the month remainder is
            // left to measure.
            sYY1 = (StringToInt(sYY1) + iYearDiff).ToString();
            sDate1 = Left(sDate1, 5) + sYY1;

            int iMonthDiff = (StringToInt(sMM2) - StringToInt(sMM1));

            // If the adjusted start year still differs from the end year, the months wrap past a
            // year end and 12 is added. For 11-11-2020 to 02-05-2021: years 0, months 2 - 11 + 12
            // = 3, then 2 after the day check.
            if (sYY1 != sYY2)
                iMonthDiff += 12;

            // An end day earlier than the start day drops the unfinished month. For a start of
            // 01-15-2020 (shifted to 01-16) to 03-20-2021: 1 year and 2 months, returning 14.
            if (String.Compare(sDD2, sDD1) < 0)
                iMonthDiff--;


            return ((iMonthDiff) + (iYearDiff * 12));
        }

        /// <summary>
        /// Turns MM-DD-YYYY into a sortable YYYYMMDD key, so "03-07-2021" becomes "20210307". It
        /// uses the extension forms of Right, Left and Mid.
        /// </summary>
        public static string DTOS(string d1)
        {
            return SelnerelUtilExtensions.Right(d1, 4) + SelnerelUtilExtensions.Left(d1, 2) + SelnerelUtilExtensions.Mid(d1, 3, 2);
        }

        /// <summary>
        /// Turns YYYY-MM-DD back into MM-DD-YYYY, so "2021-03-07" becomes "03-07-2021". Non-empty
        /// input shorter than ten characters makes Substring throw.
        /// </summary>
        public static string UNDTOS(string d1)
        {
            if (d1.IsNullOrEmpty())
                return "";
            else
                return d1.Substring(5, 2) + "-" + d1.Substring(8, 2) + "-" + d1.Substring(0, 4);

        }

        /// <summary>
        /// Rewrites MM-DD-YYYY as YYYY-MM-DD. There is no empty check, so the input must have at
        /// least ten characters.
        /// </summary>
        public static string DTOSDash(string d1)
        {
            return d1.Substring(6, 4) + "-" + d1.Substring(0, 2) + "-" + d1.Substring(3, 2);

        }

        /// <summary>
        /// Null or empty input becomes iLength spaces. A longer word is returned at full length
        /// because PadRight never truncates.
        /// </summary>
        public static string PadRight(string sWord, int iLength)
        {
            string sReturn = "";
            if (sWord.IsNullOrEmpty())
                sReturn = "".PadRight(iLength);
            else
                sReturn = sWord.PadRight(iLength);

            return sReturn;
        }

        /// <summary>
        /// Same rules as PadRight, but the text is aligned to the right.
        /// </summary>
        public static string PadLeft(string sWord, int iLength)
        {
            string sReturn = "";
            if (sWord.IsNullOrEmpty())
                sReturn = "".PadLeft(iLength);
            else
                sReturn = sWord.PadLeft(iLength);

            return sReturn;
        }

        /// <summary>
        /// Current UTC time in ISO 8601 style, for example 2021-03-07T14:05:09Z. 'T' and 'Z' are
        /// not custom format specifiers, so they appear literally.
        /// </summary>
        public static string EFileTimeStamp()
        {
            return DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");
        }

        /// <summary>
        /// Builds a key of up to four characters. The name is uppercased, a leading "THE " is
        /// removed, and only A-Z and 0-9 are kept. "The O'Brien Trust" becomes "OBRIENTRUST" and
        /// then "OBRI"; fewer usable characters give a shorter key.
        /// </summary>
        public static string NameControl(string sLast)
        {
            sLast = SelnerelUtilExtensions.UpperCase(sLast);
            if (Left(sLast, 4) == "THE ")
                sLast = Mid(sLast, 4);
            return Left(CharKeepAN(sLast, ""), 4);
        }

        /// <summary>
        /// Same key as NameControl, but a leading "THE " is kept, so "The Acme Co" gives "THEA".
        /// </summary>
        public static string NameControlKeepThe(string sLast)
        {
            sLast = SelnerelUtilExtensions.UpperCase(sLast);
            return Left(CharKeepAN(sLast, ""), 4);
        }

        /// <summary>
        /// Like NameControl, with sKeep adding characters that survive the filter. With "-"
        /// appended last (a literal in the class), "Al-Amin" gives "AL-A".
        /// </summary>
        public static string NameControlKeep(string sLast, string sKeep)
        {
            sLast = SelnerelUtilExtensions.UpperCase(sLast);
            if (Left(sLast, 4) == "THE ")
                sLast = Mid(sLast, 4);
            return Left(CharKeepAN(sLast, sKeep), 4);
        }

        /// <summary>
        /// Returns 0 instead of dividing when f2 is exactly zero; any other divisor divides
        /// normally.
        /// </summary>
        public static float SafeDivision(float f1, float f2)
        {
            if (f2 == 0)
                return 0;
            else
                return (f1 / f2);
        }

        //Needed for passing to an SQL statement.
        public static float SafeDivision(object f1, object f2, int iPlaces)
        {
            // Converts both objects to float and divides with the zero guard. The result is then
            // rounded half away from zero to iPlaces through Round(float), so 1 and 3 with 2
            // places give 0.33. Convert.ToSingle throws for values it cannot convert, such as
            // non-numeric text.
            return (float)Round(SafeDivision(Convert.ToSingle(f1), Convert.ToSingle(f2)), iPlaces);
        }

        public static float SafeDivision(object f1, object f2)
        {
            return SafeDivision(Convert.ToSingle(f1), Convert.ToSingle(f2));
        }

        public static bool LongTermGain(string sDate1, string sDate2)
        {
            if (String.IsNullOrEmpty(sDate1) || String.IsNullOrEmpty(sDate2))
                return true;
            else if (SelnerelUtilExtensions.Length(sDate1) != 10 || SelnerelUtilExtensions.Length(sDate2) != 10)
                return true;
            else
            {

                //sDate1 is the purchase date.
                //sDate2 is the sell date.

                string sMM1 = Left(sDate1, 2);
                string sMM2 = Left(sDate2, 2);
                string sDD1 = Mid(sDate1, 3, 2);
                string sDD2 = Mid(sDate2, 3, 2);
                string sYY1 = Right(sDate1, 4);
                string sYY2 = Right(sDate2, 4);

                // Years two or more apart always count as long-term. Otherwise the sale year must
                // be later, and the sale month and day must be strictly after the purchase month
                // and day. For a purchase on 03-15-2020, a sale on 03-16-2021 is true and one on
                // 03-15-2021 is false.
                if ((StringToInt(sYY2) - StringToInt(sYY1)) > 1)
                    return true;

                //If the ss date year is greater than the pp data year we need less that 1 year exactly if the ss date is greater
                return sYY2.IsGreaterThan(sYY1) &&
                        (sMM2.IsGreaterThan(sMM1) || ((sMM2 == sMM1) && sDD2.IsGreaterThan(sDD1)));
            }
        }

        /// <summary>
        /// Same test with five years. More than five calendar years apart is true, and exactly five
        /// needs a later month and day, so a purchase on 06-01-2015 and a sale on 06-02-2020 is
        /// true.
        /// </summary>
        public static bool LongTermGain5YR(string sDate1, string sDate2)
        {
            if (String.IsNullOrEmpty(sDate1) || String.IsNullOrEmpty(sDate2))
                return true;
            else if (sDate1.Length != 10 || sDate2.Length != 10)
                return true;
            else
            {

                //sDate1 is the purchase date.
                //sDate2 is the sell date.

                string sMM1 = Left(sDate1, 2);
                string sMM2 = Left(sDate2, 2);
                string sDD1 = Mid(sDate1, 3, 2);
                string sDD2 = Mid(sDate2, 3, 2);
                string sYY1 = Right(sDate1, 4);
                string sYY2 = Right(sDate2, 4);

                if ((StringToInt(sYY2) - StringToInt(sYY1)) > 5)
                    return true;

                //If the ss date year is greater than the pp data year we need less that 1 year exactly if the ss date is greater
                return (Convert.ToInt32(sYY2) - Convert.ToInt32(sYY1) == 5) &&
                       ((String.Compare(sMM2, sMM1) > 0) || ((String.Compare(sMM2, sMM1) == 0) && (String.Compare(sDD2, sDD1) > 0)));
            }
        }

        /// <summary>
        /// Parses leniently to an integer, returning 0 for null, empty or unparseable text instead
        /// of throwing.
        /// </summary>
        public static int StringToInt(string sIn)
        {
            // Any uppercase 'E' returns 0, so scientific notation such as "1E5" is never parsed.
            if (sIn != null && sIn.Contains("E"))
            {
                return 0;
            }
            string sReturn = "";
            if (String.IsNullOrEmpty(sIn))
                return 0;
            else
            {
                // Keeps digits, '/', '.' and '-', parses the rest as a double and rounds with
                // Math.Round's default to-even rule. "$1,234.56" becomes 1235 and "2.5" becomes 2.
                // Text that still fails to parse, such as "12/31" or "1-2", reaches the catch and
                // returns 0.
                sReturn = Regex.Replace(sIn, "[^0-9/.-]", "");
                if (String.IsNullOrEmpty(sReturn))
                    return 0;
                else
                {
                    try
                    {
                        return (Int32)(Math.Round(Convert.ToDouble(sReturn)));
                    }
                    catch
                    {
                        return 0;
                    }
                }
            }
        }

        public static String IntToStr( int iIn)
        {
            return iIn.ToString();
        }

        /// <summary>
        /// Only a value of exactly ten characters, all digits, is reformatted, so "5551234567"
        /// becomes "(555) 123-4567". A punctuated number such as "555-123-4567" is longer than ten
        /// and comes back unchanged, and so does null.
        /// </summary>
        public static string FormatPhone(string s)
        {

            if (s.IsNullOrEmpty())
                return s;
            else if (s.Length == 10)
            {
                string sDigits = NumOnly(s);
                if (sDigits.Length == 10)
                    return "(" + Left(sDigits, 3) + ") " + Mid(sDigits, 3, 3) + "-" + Right(sDigits, 4);
                else
                    return s;
            }
            else
                return s;
        }


        /// <summary>
        /// Same rules as FormatPhone, producing "555-123-4567".
        /// </summary>
        public static string FormatPhone_Hyphen(string s)
        {
            if (s.IsNullOrEmpty())
                return s;
            else if (s.Length == 10)
            {
                string sDigits = NumOnly(s);
                if (sDigits.Length == 10)
                    return Left(sDigits, 3) + "-" + Mid(sDigits, 3, 3) + "-" + Right(sDigits, 4);
                else
                    return s;
            }
            else
                return s;
        }

        /// <summary>
        /// Input with exactly nine digits is rebuilt as ddd-dd-dddd, so "123 45 6789" becomes
        /// "123-45-6789". Otherwise the original text, not the digit-only form, is returned.
        /// </summary>
        public static string FormatSSN(string s)
        {
            string sDigits = NumOnly(s);
            if (sDigits.Length == 9)
                return Left(sDigits, 3) + "-" + Mid(sDigits, 3, 2) + "-" + Right(sDigits, 4);
            else
                return s;
        }

        /// <summary>
        /// Nine digits become ZIP+4 form "12345-6789". Any other count returns only the digits, so
        /// "12345" stays as it is and "1234-5" becomes "12345".
        /// </summary>
        public static string FormatZip(string s)
        {
            string sDigits = NumOnly(s);
            if (sDigits.Length == 9)
                return Left(sDigits, 5) + "-" + Right(sDigits, 4);
            else
                return sDigits;
        }

        //Disallows the invalid area numbers.
        public static bool ValidSSN(string s)
        {
            if (s.IsNullOrEmpty())
                return false;
            else if (s.ToUpper() == "DIED")             //By popular demand as of 19 May 2020.
                return true;
            else
            {
                Regex regSSN = new Regex(@"^\d{3}-\d{2}-\d{4}$"); //Set the regular expression that will only allow 123-12-1234
                Match match = regSSN.Match(s);
                if (match != null)
                {
                    int iAreaNumber = SelnerelUtilExtensions.Left(match.Value, 3).ToInt();
                    int iGroupNumber = SelnerelUtilExtensions.Mid(match.Value, 4, 2).ToInt();
                    int iSerialNumber = SelnerelUtilExtensions.Right(match.Value, 4).ToInt();
                    // Area 001-665 or 667-899 and serial 0001-9999 pass, and the group may be any
                    // two digits, including 00. "123-45-6789" passes; "666-12-3456", "000-12-3456"
                    // and "123-45-0000" fail.
                    if ( ( (iAreaNumber.IsBetween(1, 665) || (iAreaNumber.IsBetween(667, 899))) && (iGroupNumber.IsBetween(0, 99)) && (iSerialNumber.IsBetween(1, 9999))) )
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public static bool ValidITIN(string s)
        {
            if (s.IsNullOrEmpty())
                return false;
            else
            {
                Regex regSSN = new Regex(@"^\d{3}-\d{2}-\d{4}$"); //Set the regular expression that will only allow 123-12-1234
                Match match = regSSN.Match(s);
                if (match != null)
                {
                    int iAreaNumber = SelnerelUtilExtensions.Left(match.Value, 3).ToInt();
                    int iGroupNumber = SelnerelUtilExtensions.Mid(match.Value, 4, 2).ToInt();
                    int iSerialNumber = SelnerelUtilExtensions.Right(match.Value, 4).ToInt();
                    // Area 900-999 with a group in 50-65, 70-88, 90-92 or 94-99 passes, with any
                    // serial. "912-70-1234" passes, while "912-93-1234" and "812-70-1234" fail.
                    // Group 93 is accepted only by ValidSSN_ATIN_ITIN.
                    if ((iAreaNumber.IsBetween(900, 999)) &&
                        (iGroupNumber.IsBetween(50, 65) || iGroupNumber.IsBetween(70, 88) || iGroupNumber.IsBetween(90, 92) || iGroupNumber.IsBetween(94, 99)) &&
                        (iSerialNumber.IsBetween(0, 9999)))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Null or empty returns ""; otherwise leading and trailing white space is removed.
        /// </summary>
        public static string Trim(string s)
        {
            if (s.IsNullOrEmpty())
                return "";
            else
                return s.Trim();
        }
        /// <summary>
        /// Moves all files in an input folder to an output folder and optionally overwrites existing files
        /// </summary>
        /// <param name="sDirSource">The full path of the source directory</param>
        /// <param name="sDirDestination">The full path of the destination directory</param>
        /// <param name="bOverwrite">True if it is okay to overwrite existing files in target folder, false if not</param>
        public static void Move(string sDirSource, string sDirDestination, bool bOverwrite = true)
        {
            string sFileName;
            string destFile;

            // Only files directly inside sDirSource are moved; subfolders and their contents stay
            // where they are.
            string[] files = System.IO.Directory.GetFiles(sDirSource);

            // Copy the files and overwrite destination files if they already exist.
            foreach (string s in files)
            {
                // Use static Path methods to extract only the file name from the path.
                sFileName = System.IO.Path.GetFileName(s);
                destFile = System.IO.Path.Combine(sDirDestination, sFileName);

                // Each file is copied, then deleted. If a copy throws, for example because
                // bOverwrite is false and the target exists, the files handled earlier are already
                // moved and the rest stay in the source. The destination folder must already
                // exist.
                System.IO.File.Copy(s, destFile, bOverwrite);
                System.IO.File.Delete(s);
            }

        }

        /// <summary>
        /// Accepts SSN, ITIN or ATIN values in ddd-dd-dddd form. The first branch uses ValidSSN's
        /// ranges, the second ValidITIN's, and the third adds area 900-999 with group 93. There is
        /// no "DIED" case, and a null s reaches Regex.Match, which throws ArgumentNullException.
        /// </summary>
        public static bool ValidSSN_ATIN_ITIN(string s)
        {

            Regex regSSN = new Regex(@"^\d{3}-\d{2}-\d{4}$"); //Set the regular expression that will only allow 123-12-1234
            Match match = regSSN.Match(s);
            if (match != null)
            {
                int iAreaNumber = SelnerelUtilExtensions.Left(match.Value, 3).ToInt();
                int iGroupNumber = SelnerelUtilExtensions.Mid(match.Value, 4, 2).ToInt();
                int iSerialNumber = SelnerelUtilExtensions.Right(match.Value, 4).ToInt();

                if ( ( (iAreaNumber.IsBetween(1, 665) || (iAreaNumber.IsBetween(667, 899))) && (iGroupNumber.IsBetween(0, 99)) && (iSerialNumber.IsBetween(1, 9999))) )
                {
                    return true;
                }
                else if ((iAreaNumber.IsBetween(900, 999)) &&
                    (iGroupNumber.IsBetween(50, 65) || iGroupNumber.IsBetween(70, 88) || iGroupNumber.IsBetween(90, 92) || iGroupNumber.IsBetween(94, 99)) &&
                    (iSerialNumber.IsBetween(0, 9999)))
                {
                    return true;
                }
                else if ((iAreaNumber.IsBetween(900, 999)) &&
                    (iGroupNumber == 93) && (iSerialNumber.IsBetween(0, 9999)))
                {
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }

        //sName should be first, middle, last
        public static string EmpLast(string sName)
        {

            string sLast = "";
            string s;

            // Collects characters after the last space or comma: "John Smith" gives "Smith", but
            // "Smith, John" gives "John".
            for (int i = SelnerelUtilExtensions.Length(sName) - 1; i >= 0; i--)
            {
                s = sName.Substring(i, 1);
                if ((s == " ") || (s == ","))
                {
                    break;
                }
                else
                    sLast = s + sLast;
            }
            // Trim only tidies the collected tail. A trailing space or comma ends the scan at
            // once, so "John Smith " gives an empty string.
            sLast = sLast.Trim();

            return sLast;
        }
        /// <summary>
        /// Classifies by digits only, so dashes and spaces do not matter. It returns 2 for the ITIN
        /// group ranges, 1 for group 93 and 0 for everything else, including SSNs and input without
        /// nine digits.
        /// </summary>
        public static int SSN_ATIN_ITIN(string s)
        {
            Boolean bTest = false;
            int iReturn;
            string ssn = NumOnly(s);
            string sArea = Left(ssn, 3);
            string sArea2 = Left(ssn, 2);
            string sGroup = Mid(ssn, 3, 2);
            string sSerial = Right(ssn, 4);
            // The pieces are cut before the length check; when the input lacks nine digits they
            // are never used.
            if (SelnerelUtilExtensions.Length(ssn) == 9)
                bTest = true;
            else
                bTest = false;

            if (bTest)
            {
                // "912701234" splits into area 912, group 70 and serial 1234 and returns 2;
                // "912931234" takes the group 93 branch and returns 1.
                if ((sArea.IsGreaterOrEqual("900") && sArea.IsLessOrEqual("999")) && 
                    ((sGroup.IsGreaterOrEqual("50") && sGroup.IsLessOrEqual("65")) ||
                     (sGroup.IsGreaterOrEqual("70") && sGroup.IsLessOrEqual("88")) ||
                     (sGroup.IsGreaterOrEqual("90") && sGroup.IsLessOrEqual("92")) ||
                     (sGroup.IsGreaterOrEqual("94") && sGroup.IsLessOrEqual("99"))) &&
                     (sSerial.IsGreaterOrEqual("0000") && sSerial.IsLessOrEqual("9999")))
                    iReturn = 2;   //ITIN 
                else if ((sArea.IsGreaterOrEqual("900") && sArea.IsLessOrEqual("999")) &&
                          (sGroup == "93") &&
                         (sSerial.IsGreaterOrEqual("0000") && sSerial.IsLessOrEqual("9999")))
                    iReturn = 1;  //ATIN
                else
                    iReturn = 0; //SSN
                		
            }	//eif bTest
            else
                iReturn = 0; //SSN
            return iReturn;
        }

        /// <summary>
        /// Nine digits become dd-ddddddd, so "123456789" becomes "12-3456789"; other counts return
        /// only the digits.
        /// </summary>
        public static string FormatEIN(string s)
        {
            string sDigits = NumOnly(s);
            if (sDigits.Length == 9)
                return Left(sDigits, 2) + "-" + Right(sDigits, 7);
            else
                return sDigits;
        }

        /// <summary>
        /// Normalizes through DateFormat to MM/DD/YYYY before DateTime.Parse, so "010599" is parsed
        /// as the text "01/05/1999". Any failure, including null or unrecognized text, returns
        /// null.
        /// </summary>
        public static DateTime? StringToTDateTimeOrNull(string sDate)
        {
            DateTime? tReturn;

            try
            {
                tReturn = DateTime.Parse(DateFormat(sDate, "MM/DD/YYYY"));
            }
            catch
            {
                tReturn = null;
            }

            return tReturn;
        }
        /// <summary>
        /// Same conversion without the catch, so invalid text throws from DateTime.Parse.
        /// MonthsHeld relies on this method.
        /// </summary>
        public static DateTime StringToTDateTime(string sDate)
        {
            return DateTime.Parse(DateFormat(sDate, "MM/DD/YYYY"));
        }

        /// <summary>
        /// Removes row iRow from the first iRows rows of a 2-D array by shifting later rows up one,
        /// then zeroing row iRows-1; columns from iCols on are not touched. With iRows 4 and iRow
        /// 1, rows 2 and 3 move to rows 1 and 2 and row 3 is cleared. iRows may be smaller than the
        /// array's real height.
        /// </summary>
        public static void DeleteIntArrayRow(ref int[,] aIn, int iRow, int iRows, int iCols)
        {
            int i = 0;
            for (i = iRow; i < (iRows - 1); i++)
            {
                for (int j = 0; j < iCols; j++)
                    aIn[i, j] = aIn[i + 1, j];
            }
            //Clear last row.
            i = (iRows - 1);
            for (int j = 0; j < iCols; j++)
                aIn[i, j] = 0;
        }

        /// <summary>
        /// Same shift-and-clear as DeleteIntArrayRow, for float values.
        /// </summary>
        public static void DeleteFloatArrayRow(ref float[,] aIn, int iRow, int iRows, int iCols)
        {
            int i = 0;
            for (i = iRow; i < (iRows - 1); i++)
            {
                for (int j = 0; j < iCols; j++)
                    aIn[i, j] = aIn[i + 1, j];
            }
            //Clear last row.
            i = (iRows - 1);
            for (int j = 0; j < iCols; j++)
                aIn[i, j] = 0;
        }

        /// <summary>
        /// Same shift-and-clear as DeleteIntArrayRow, for double values.
        /// </summary>
        public static void DeleteDoubleArrayRow(ref double[,] aIn, int iRow, int iRows, int iCols)
        {
            int i = 0;
            for (i = iRow; i < (iRows - 1); i++)
            {
                for (int j = 0; j < iCols; j++)
                    aIn[i, j] = aIn[i + 1, j];
            }
            //Clear last row.
            i = (iRows - 1);
            for (int j = 0; j < iCols; j++)
                aIn[i, j] = 0;
        }

        /// <summary>
        /// Same shift-and-clear as DeleteIntArrayRow, except the freed last row is filled with
        /// empty strings rather than null.
        /// </summary>
        public static void DeleteStringArrayRow(ref string[,] aIn, int iRow, int iRows, int iCols)
        {
            int i = 0;
            for (i = iRow; i < (iRows - 1); i++)
            {
                for (int j = 0; j < iCols; j++)
                    aIn[i, j] = aIn[i + 1, j];
            }
            //Clear last row.
            i = (iRows - 1);
            for (int j = 0; j < iCols; j++)
                aIn[i, j] = "";
        }

        /// <summary>
        /// Same shift-and-clear as DeleteIntArrayRow, with the freed last row set to false.
        /// </summary>
        public static void DeleteBoolArrayRow(ref bool[,] aIn, int iRow, int iRows, int iCols)
        {
            int i = 0;
            for (i = iRow; i < (iRows - 1); i++)
            {
                for (int j = 0; j < iCols; j++)
                    aIn[i, j] = aIn[i + 1, j];
            }
            //Clear last row.
            i = (iRows - 1);
            for (int j = 0; j < iCols; j++)
                aIn[i, j] = false;
        }

        /// <summary>
        /// Removes element iDel from the first iMax entries: later entries shift down one, and
        /// index iMax-1 is reset to false. An iMax of 0 makes that index -1, which throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static void DeleteArrayItem(bool[] a, int iDel, int iMax)
        {
            int i = 0;
            for (i = iDel; i < ((iMax) - 1); i++)
                a[i] = a[i + 1];
            a[iMax - 1] = false;
        }

        /// <summary>
        /// Same as the bool overload, clearing the freed slot with 0.
        /// </summary>
        public static void DeleteArrayItem(int[] a, int iDel, int iMax)
        {
            for (int i = iDel; i < ((iMax) - 1); i++)
                a[i] = a[i + 1];
            a[iMax - 1] = 0;
        }

        /// <summary>
        /// Same as the bool overload, clearing the freed slot with an empty string.
        /// </summary>
        public static void DeleteArrayItem(string[] a, int iDel, int iMax)
        {
            for (int i = iDel; i < ((iMax) - 1); i++)
                a[i] = a[i + 1];
            a[iMax - 1] = "";
        }

        /// <summary>
        /// Same as the bool overload, clearing the freed slot with 0.
        /// </summary>
        public static void DeleteArrayItem(double[] a, int iDel, int iMax)
        {
            for (int i = iDel; i < ((iMax) - 1); i++)
                a[i] = a[i + 1];
            a[iMax - 1] = 0;
        }

        /// <summary>
        /// Same as the bool overload, clearing the freed slot with 0.
        /// </summary>
        public static void DeleteArrayItem(float[] a, int iDel, int iMax)
        {
            for (int i = iDel; i < ((iMax) - 1); i++)
                a[i] = a[i + 1];
            a[iMax - 1] = 0;
        }

        /// <summary>
        /// Local date as MM-dd-yyyy, the ten-character layout that Days, JulianDay and GetNewSubID
        /// read by position.
        /// </summary>
        public static string SystemDate()
        {
            return DateTime.Now.ToString("MM-dd-yyyy");
        }

        /// <summary>
        /// Local time in 24-hour HH:mm form.
        /// </summary>
        public static string SystemTime()
        {
            return DateTime.Now.ToString("HH:mm");
        }

        /// <summary>
        /// For filing status 2 the amount is halved: iTP is rounded with Math.Round's to-even rule
        /// and iSP takes the rest. An amount of 7 gives 4 and 3, but 5 gives 2 and 3 because 2.5
        /// rounds to 2. Any other status gives the whole amount to iTP.
        /// </summary>
        public static void SplitTS(int iFilingStatus, int iAmt, ref int iTP, ref int iSP)
        {

            if (iFilingStatus == 2)
            {
                iTP = (int)Math.Round(iAmt * .5);
                iSP = iAmt - iTP;
            }
            else
            {
                iTP = iAmt;
                iSP = 0;
            }
        }

        /// <summary>
        /// Writes one NACHA entry detail record (type 6) and a newline to fs, and updates three
        /// running totals through ref: the routing hash, the credit sum and the sequence counter.
        /// The employee row supplies DDn_ACC, DDn_RT and DDn_TYPE, where n is iAccount. The fields
        /// total 94 characters when every value fits its width.
        /// </summary>
        public static void DDEntryACH(DataRow employee, double dAmount, int iAccount, string dEff, FileStream fs, bool bPreNote, ref double dRTNHashTotal, ref double dNachaCreditAmt, ref int iNachaSeq)
        {
            //*----------------------------------------------
            //* Add required Detail Records
            //*----------------------------------------------

            byte[] info;
            string sRecord;
            string sAmt;

            string sNum = IntToStr(iAccount);
            string sAcct = employee.FieldOrDefault<string>("DD" + sNum + "_ACC");
            string sRT = employee.FieldOrDefault<string>("DD" + sNum + "_RT");
            string sType = employee.FieldOrDefault<string>("DD" + sNum + "_TYPE");

            sRecord = "6";
            // A type starting with "C" gets the checking codes 22 (credit) or 23 (prenote).
            // Anything else, including an empty type, gets the savings codes 32 or 33.
            if (bPreNote)
            {
                if (SelnerelUtils.Left(sType, 1) == "C")
                    sRecord += "23";
                else
                    sRecord += "33";
            }
            else
            {
                if (SelnerelUtils.Left(sType, 1) == "C")
                    sRecord += "22";
                else
                    sRecord += "32";
            }

            // The routing field is the last nine digits of the digit-only routing number.
            sRecord += SelnerelUtilExtensions.Right(SelnerelUtils.NumOnly(sRT), 9);

            // The hash total adds the first eight characters of the raw routing text as a number,
            // so "021000021" adds 2100002.
            dRTNHashTotal = dRTNHashTotal + SelnerelUtils.Left(sRT, 8).ToDouble();

            // The account number is left-aligned in 17 characters. PadRight never truncates, so a
            // longer account number, ID or name makes the record longer than its fixed layout.
            sRecord += SelnerelUtils.NumOnly(sAcct).PadRight(17);

            if (bPreNote)
                sRecord += "".PadLeft(10);
            else
            {
                // The amount is written in cents with no decimal point, right-aligned in 10 with
                // spaces: 1234.5 formats as "1234.50" and becomes "123450". A prenote leaves the
                // field blank instead.
                sAmt = SelnerelUtils.NumOnly(SelnerelUtils.FormatFloat("0.00", dAmount));
                sRecord += sAmt.PadLeft(10);
            }

            // The individual ID fills 15 characters. The name is uppercased, filtered to letters,
            // digits and spaces, passed through ReplaceMultipleSpace and padded to 22.
            sRecord += employee.FieldOrDefault<string>("ID").PadRight(15);
            sRecord += SelnerelUtilExtensions.ReplaceMultipleSpace(SelnerelUtils.ELFFormatAN(employee.FieldOrDefault<string>("NAME1"), " ")).PadRight(22);

            // Two blank characters of discretionary data, followed by addenda indicator 0.
            sRecord += "  ";

            sRecord += "0";

            // The counter is incremented before use, so a counter that starts at 0 gives the first
            // record trace 000000000000001.
            iNachaSeq += 1;
            sRecord += SelnerelUtils.FormatFloat("000000000000000", iNachaSeq);

            sRecord += Environment.NewLine;

            //Running Total for ED (Credit)
            dNachaCreditAmt = dNachaCreditAmt + dAmount;

            // GetBytes does not emit the byte order mark requested in the UTF8Encoding
            // constructor, so only the record bytes are written. dAmount has already been added to
            // the credit total, for a prenote as well.
            info = new UTF8Encoding(true).GetBytes(sRecord);
            fs.Write(info, 0, info.Length);
        }

        //Parse the first name from the employee name.
        public static string EmpFirst(DataRow employee)
        {
            // Collects characters up to the first space or comma, so "John Q Public" gives "John"
            // and "Smith, John" gives "Smith".
            string sName = employee.FieldOrDefault<string>("NAME1");
            string sFirst = "";
            string s;

            for (int i = 0; i < SelnerelUtilExtensions.Length(sName); i++)
            {
                s = sName.Substring(i, 1);
                if ((s == " ") || (s == ","))
                {
                    break;
                }
                else
                    sFirst = sFirst + s;
            }

            return sFirst;
        }

        //Parse the last name from the employee name.
        public static string EmpLast(DataRow employee)
        {
            // Same right-to-left scan as EmpLast(string), but it reads NAME1 and skips the final
            // Trim.
            string sName = employee.FieldOrDefault<string>("NAME1");
            string sLast = "";
            string s;

            for (int i = SelnerelUtilExtensions.Length(sName) - 1; i >= 0; i--)
            {
                s = sName.Substring(i, 1);
                if ((s == " ") || (s == ","))
                {
                    break;
                }
                else
                    sLast = s + sLast;
            }

            return sLast;
        }

        //***************************************************************************
        //* Get sSubmissionID (23 characters max)
        public static string GetNewSubID(string sEFIN, string sYear)
        {

            // When sEFIN has at most six characters, the result is 20 characters: sEFIN
            // right-padded with '0' to six, a four-digit year, a three-digit day of year, an hour
            // letter, then two digits each for minutes, seconds and hundredths. A longer sEFIN is
            // not cut, so the ID grows.
            string sReturn = "";
            string sToday;
            int jDay;


            //Enough to ensure 5 digits for the first part.
            sToday = SystemDate();
            int iYear = StringToInt(Right(sToday, 4));
            // For EFIN "12345" on day 37 of 2021 at 14:05:09.456, the parts are "123450", "2021",
            // "037", "o", "05", "09" and "46".
            sReturn = (sEFIN ?? "").PadRight(6, '0') + iYear;

            //JDAY (SubId = 6 digits EFIN plus year, Max of 23 characters)
            jDay = JulianDay();
            sReturn += jDay.ToString("000");

            //Get the current time
            System.DateTime dtNow = DateTime.Now;
            Int32 iHour = StringToInt(dtNow.Hour.ToString());
            Int32 iMin = StringToInt(dtNow.Minute.ToString());
            Int32 iSec = StringToInt(dtNow.Second.ToString());
            Int32 iMS = StringToInt(dtNow.Millisecond.ToString());

            string sHour = dtNow.Hour.ToString("00");
            sHour = ConvertHourToAlpha(sHour);
            string sMin = dtNow.Minute.ToString("00");
            string sSec = dtNow.Second.ToString("00");
            //Convert mininseconds to 1/100th to compress them to 2 digits.
            iMS = (Int32)(Math.Round(SelnerelUtils.SafeDivision(iMS, 10)));
            string sMS;
            if (iMS < 100)
                sMS = iMS.ToString("00");
            else
                sMS = "00";

            sReturn += sHour;
            sReturn += sMin;
            sReturn += sSec;
            sReturn += sMS;

            // Sleeping 10 ms after the stamp is taken keeps consecutive calls on the same thread
            // at least 10 ms apart, one step of the hundredths field.
            System.Threading.Thread.Sleep(10);

            return sReturn;

        }

        public static int JulianDay()
        {
            //*===============================================
            //* Parameters:	none
            //* Returns: next Julian Day
            //*===============================================
            //* get todays date and determine the last day of
            //* the previous year.  Subtract the two to get
            //* the Julian Day.
            string sDate = SystemDate();
            // Counts days from December 31 of the previous year to today, so January 1 gives 1 and
            // December 31 gives 365, or 366 in a leap year.
            int iLastYear = StringToInt(Right(sDate, 4)) - 1;
            return (Days("12-31-" + IntToStr(iLastYear), sDate));

        }

        /// <summary>
        /// Returns whole days from sDate1 to sDate2, negative when sDate2 is earlier; for example
        /// Days("12-31-2020", "01-05-2021") is 5. Both must be ten characters with month, day and
        /// year at positions 0, 3 and 6. A month or day out of range makes the DateTime constructor
        /// throw.
        /// </summary>
        public static int Days(string sDate1, string sDate2)
        {
            if (SelnerelUtilExtensions.Length(sDate1) != 10 || SelnerelUtilExtensions.Length(sDate2) != 10)
                return 0;

            DateTime dt1 = new DateTime(StringToInt(Right(sDate1, 4)), StringToInt(Left(sDate1, 2)), StringToInt(Mid(sDate1, 3, 2)));
            DateTime dt2 = new DateTime(StringToInt(Right(sDate2, 4)), StringToInt(Left(sDate2, 2)), StringToInt(Mid(sDate2, 3, 2)));
            TimeSpan t = dt2 - dt1;
            return (Int32)(t.TotalDays);
        }

        //Convert numeric hour to corresponding alpha letter
        public static string ConvertHourToAlpha(string sHour)
        {
            // Maps the two-digit hours "00" through "23" to the letters "a" through "x", so "14"
            // gives "o". Single-digit text such as "5", or any other value, gives an empty string.
            if (sHour == "00")
                return ("a");
            else if (sHour == "01")
                return ("b");
            else if (sHour == "02")
                return ("c");
            else if (sHour == "03")
                return ("d");
            else if (sHour == "04")
                return ("e");
            else if (sHour == "05")
                return ("f");
            else if (sHour == "06")
                return ("g");
            else if (sHour == "07")
                return ("h");
            else if (sHour == "08")
                return ("i");
            else if (sHour == "09")
                return ("j");
            else if (sHour == "10")
                return ("k");
            else if (sHour == "11")
                return ("l");
            else if (sHour == "12")
                return ("m");
            else if (sHour == "13")
                return ("n");
            else if (sHour == "14")
                return ("o");
            else if (sHour == "15")
                return ("p");
            else if (sHour == "16")
                return ("q");
            else if (sHour == "17")
                return ("r");
            else if (sHour == "18")
                return ("s");
            else if (sHour == "19")
                return ("t");
            else if (sHour == "20")
                return ("u");
            else if (sHour == "21")
                return ("v");
            else if (sHour == "22")
                return ("w");
            else if (sHour == "23")
                return ("x");
            else
                return ("");

        }
        //This function tests the validity of a bank transit number.
        //Input:   9 digit transit number
        //Output:  .T. - transit# OK
        //         .F. bad transit #
        //check digit calculated as the sum of the following:
        // 3*(d1+d4+d7)+7*(d2+d5+d8)+(d3+d6)
        // check digit is the digit needed to round that sum up to
        //  the next multiple of 10.

        public static bool ValidRTN(string sRTN)
        {
            //Returns true if RTN was formatted correctly and is also validated using rules based on
            //A Validation algorithm based on MODULUS 10 and a set of weighting factors, which are checked against the first eight digits of the RTN 
            //

            //Make sure RTN is formatted correctly.
            string sDigits = NumOnly(sRTN);

            //If RTN is empty do not check it.
            if (sRTN.IsNullOrEmpty())
                return true;

            // Only a bare nine-digit string passes. Dashes or spaces make sDigits differ from sRTN
            // and fail the check.
            if ( SelnerelUtilExtensions.Length(sDigits) != 9 || sDigits != sRTN )
                return false;
            else
            {
                //First two digits must be 01 - 12 OR 21 - 32
                string sRange = Left(sDigits, 2);
                // The first two digits are compared as strings against 01-12 and 21-32, so "05"
                // and "22" pass while "00", "13" and "40" fail.
                Boolean b1 = String.Compare(sRange, "01") > 0 || String.Compare(sRange, "01") == 0;
                Boolean b2 = String.Compare("12", sRange) > 0 || String.Compare("12", sRange) == 0;
                Boolean b3 = String.Compare(sRange, "21") > 0 || String.Compare(sRange, "21") == 0;
                Boolean b4 = String.Compare("32", sRange) > 0 || String.Compare("32", sRange) == 0;
                if (!(b1 && b2) && !(b3 && b4))
                    return false;
                else
                {

                    int i;

                    //Weighting factors: 'ABA-Check'
                    int[] aWeights = { 3, 7, 1, 3, 7, 1, 3, 7 };

                    //If RTN # is not valid we must return false.
                    int iSum = 0;
                    // Weighted sum of the first eight digits. For "011000015", the digits
                    // 0,1,1,0,0,0,0,1 give 0+7+1+0+0+0+0+7 = 15.
                    for (i = 0; i < 8; i++)
                    {
                        int iDigit = Convert.ToInt32(Mid(sDigits, i, 1));
                        iSum += iDigit * aWeights[i];
                    }
                    // The check digit is the distance up to the next multiple of ten: 15 gives 20
                    // - 15 = 5, which matches the ninth digit. A sum that is already a multiple,
                    // such as 20, gives 10, which the next line maps to 0.
                    iSum = ((iSum / 10) + 1) * 10 - iSum;
                    if (iSum == 10)
                        iSum = 0;

                    if (iSum != SelnerelUtils.StringToInt(Mid(sDigits, 8, 1)))
                        return false;
                    else
                        return true;
                }
            }

        }

        //Split a name into its parts.
        public static void SplitName(string sName, ref string sFirst, ref string sMiddle, ref string sLast, ref string sSuffix)
        {
            // All four outputs are cleared first. A name with no space leaves every part empty,
            // sFirst included.
            int i = sName.IndexOf(" ");
            sFirst = "";
            sLast = "";
            sMiddle = "";
            sSuffix = "";
            if (i != -1)
            {
                sFirst = Left(sName, i);
                sName = Mid(sName, i);
                sName = sName.Trim();

                // A one-letter word followed by a space is taken as a middle initial. "JOHN Q
                // PUBLIC JR" gives first JOHN, middle Q, last PUBLIC and, from the split below,
                // suffix JR; "JOHN PUBLIC" gives last PUBLIC and no middle.
                if (sName.IndexOf(" ") == 1)
                {
                    sMiddle = Left(sName, 1);
                    sLast = Mid(sName, 2);
                    sLast = sLast.Trim();
                }
                else
                {
                    sLast = sName;
                    sLast = sLast.Trim();
                }

                // Everything after the first space of the last-name text becomes the suffix, so
                // "VAN DYKE" splits into last VAN and suffix DYKE.
                i = sLast.IndexOf(" ");
                if (i != -1)
                {
                    sSuffix = Mid(sLast, i).Trim();
                    sLast = Left(sLast, i);
                }
            }
        }

        //Split CSZ into its parts.
        public static void CityStateZip(string sCSZ, ref string sCity, ref string sState, ref string sZip)
        {
            sCity = "";
            sState = "";
            sZip = "";
            string s = "";
            // Expects "CITY, ST ZIP" or "CITY ST ZIP". sCSZ must not be null, because Trim is
            // called on it.
            sCSZ = sCSZ.Trim();

            // Scans from the end to the last space or comma; the characters after it, collected in
            // reverse, become the zip. The state is the two characters just before the separator,
            // and the city is everything before the character ahead of the state. For
            // "SPRINGFIELD, IL 62704" the separator at index 15 gives "IL", city text
            // "SPRINGFIELD," and zip "62704".
            for (int i = SelnerelUtilExtensions.Length(sCSZ); i >= 1; i--)
            {
                s = Mid(sCSZ, (i - 1), 1);
                if (s == " " || s == ",")
                {
                    sState = Mid(sCSZ, (i - 1) - 2, 2);
                    sCity = SelnerelUtilExtensions.Left(sCSZ, (i - 1) - 3);
                    break;
                }
                else
                    sZip = sZip + s;
            }

            sZip = sZip.Trim();
            string x = "";
            // The zip was gathered last character first, and this loop reverses it back. With no
            // separator at all, the whole string becomes the zip and city and state stay empty.
            for (int i = SelnerelUtilExtensions.Length(sZip); i >= 1; i--)
                x += Mid(sZip, (i - 1), 1);
            sZip = x;

            //Parse city 
            x = "";
            s = "";
            // The city stops at its first comma, which drops the trailing "," left when the state
            // was cut off.
            for (int i = 1; i <= SelnerelUtilExtensions.Length(sCity); i++)
            {
                s = Mid(sCity, (i - 1), 1);
                if (s == ",")
                    break;
                else
                    x = x + s;
            }
            sCity = x;
        }

        //Get ELF record name field.
        public static string ELFName(string sName)
        {
            string sReturn = "";
            // Empty input and any name containing "&" return an empty string, as does a name with
            // no space after its first character.
            if (sName.IsNullOrEmpty())
                return "";
            else
            {
                //Change to upper-case.
                sName = SelnerelUtilExtensions.UpperCase(sName);

                //Some file systems can not handle "&"
                if (sName.Contains("&"))
                {
                }
                else
                {
                    //Parse off the first name and put it in front fo the comma.
                    int iSpaceLocation = sName.IndexOf(" ");

                    // Builds FIRST<LAST or FIRST M<LAST: "John Q Public" gives "JOHN Q<PUBLIC" and
                    // "John Public" gives "JOHN<PUBLIC". Only a single-letter second word counts
                    // as an initial; otherwise everything after the first word, spaces included,
                    // stays in the last-name part.
                    if (iSpaceLocation > 0)
                    {
                        string sFirstName = Left(sName, iSpaceLocation);
                        string s = Mid(sName, iSpaceLocation + 1);
                        //Get the middle initial, if used.
                        int iMiddleInitial = s.IndexOf(" ");
                        string sMiddleInitial;
                        string sLastName;

                        if (iMiddleInitial == 1)
                        {
                            sMiddleInitial = Left(s, 1);
                            sLastName = Mid(s, 2);
                            sReturn = sFirstName + " " + sMiddleInitial + "<" + sLastName;
                        }
                        else
                        {
                            sLastName = s;
                            sReturn = sFirstName + "<" + sLastName;
                        }
                    }
                }
                return sReturn;
            }
        }

        public static string ELFFormatAN(string input)
        {
            if (input.IsNullOrEmpty())
                return "";
            else
            {
                // Uppercases and keeps only Char.IsLetterOrDigit characters, which include
                // non-ASCII letters and digits. Spaces and punctuation go, so "O'Neil & Co."
                // becomes "ONEILCO".
                input = input.ToUpper();
                return new string(input.Where(Char.IsLetterOrDigit).ToArray());
            }
        }

        public static string ELFFormatAN(string input, int length)
        {
            if (input.IsNullOrEmpty())
                input = "";
            input = input.ToUpper();
            string sReturn = new string(input.Where(Char.IsLetterOrDigit).ToArray());

            // Fixed-width result: null becomes blanks, shorter text is padded with spaces and
            // longer text is cut. "Acme, Inc." at length 6 becomes "ACMEIN".
            if (sReturn.Length <= length)
                sReturn = sReturn.PadRight(length);
            else
                sReturn = sReturn.Substring(0, length);

            return sReturn;

        }

        public static string ELFFormatAN(string sIn, string sKeep)
        {
            // Null is returned as null. Otherwise the text is uppercased and filtered to A-Z, 0-9
            // and sKeep, so the " " that DDEntryACH passes keeps spaces: "Smith, John" becomes
            // "SMITH JOHN".
            if (sIn == null)
                return sIn;
            else
                return CharKeep(sIn.ToUpper(),
                                "ABCDEFGHIJKLMNOPQRSTUVWXYZ" +
                                "0123456789" +
                                sKeep);
        }

        public static string LoadDecimal(decimal value)
        {
            // Always at least nine integer digits and exactly two decimals: 12.3m gives
            // "000000012.30", and a negative value keeps its minus sign in front.
            return value.ToString("000000000.00");
        }

        //Use this as a standard everywhere.
        public static double LoadDouble(double value)
        {
            return value.ToString("000000000.00").ToDouble();
        }

        //Get ELF record name field.
        public static string ELFName(string sTPFirst, string sTPMiddle, string sTPLast, string sTPSuffix)
        {
            // Each part is uppercased and reduced to letters, '&' and '-', so spaces, apostrophes,
            // periods and digits are removed.
            string sGoodChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ&-";
            sTPFirst = CharKeep(SelnerelUtilExtensions.UpperCase(sTPFirst), sGoodChars);
            sTPMiddle = CharKeep(SelnerelUtilExtensions.UpperCase(sTPMiddle), sGoodChars);
            sTPLast = CharKeep(SelnerelUtilExtensions.UpperCase(sTPLast), sGoodChars);
            sTPSuffix = CharKeep(SelnerelUtilExtensions.UpperCase(sTPSuffix), sGoodChars);

            // The layout is FIRST[ MIDDLE]<LAST[<SUFFIX], so "Mary", "Ann", "O'Neil", "Jr." gives
            // "MARY ANN<ONEIL<JR".
            string sReturn = sTPFirst;
            if (sTPMiddle.NotNullOrEmpty())
                sReturn = sReturn + " " + sTPMiddle;

            sReturn = sReturn + "<" + sTPLast;

            if (sTPSuffix.NotNullOrEmpty())
                sReturn = sReturn + "<" + sTPSuffix;

            return sReturn;
        }

        private string ELFName(string sTPFirst, string sTPMiddle, string sTPLast, string sTPSuffix, string sSPFirst, string sSPMiddle, string sSPLast, string sSPSuffix)
        {
            string sGoodChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ&-";
            sTPFirst = CharKeep(SelnerelUtilExtensions.UpperCase(sTPFirst), sGoodChars);
            sTPMiddle = CharKeep(SelnerelUtilExtensions.UpperCase(sTPMiddle), sGoodChars);
            sTPLast = CharKeep(SelnerelUtilExtensions.UpperCase(sTPLast), sGoodChars);
            sTPSuffix = CharKeep(SelnerelUtilExtensions.UpperCase(sTPSuffix), sGoodChars);
            sSPFirst = CharKeep(SelnerelUtilExtensions.UpperCase(sSPFirst), sGoodChars);
            sSPMiddle = CharKeep(SelnerelUtilExtensions.UpperCase(sSPMiddle), sGoodChars);
            sSPLast = CharKeep(SelnerelUtilExtensions.UpperCase(sSPLast), sGoodChars);
            sSPSuffix = CharKeep(SelnerelUtilExtensions.UpperCase(sSPSuffix), sGoodChars);

            string sReturn = sTPFirst;
            if (sTPMiddle.NotNullOrEmpty())
                sReturn = sReturn + " " + sTPMiddle;
            // Last names are compared after filtering, so "O'Neil" and "ONeil" count as equal.
            // Different names give "JOHN<SMITH<& MARY JONES", and equal ones give "JOHN &
            // MARY<SMITH", with any taxpayer suffix after a final '<'.
            if (sSPLast != sTPLast)
            {
                //Different last names for spouses.

                //SSN field will contain TP and SP names separated by an "&".
                //Last name field will contain TP last name only.
                sReturn = sReturn + "<" + sTPLast;

                if (sTPSuffix.NotNullOrEmpty())
                    sReturn = sReturn + "<" + sTPSuffix + " ";
                else
                    sReturn += "<";

                sReturn = sReturn + "& " + sSPFirst;

                if (sSPMiddle.NotNullOrEmpty())
                    sReturn = sReturn + " " + sSPMiddle;

                sReturn = sReturn + " " + sSPLast;
            }
            else
            {
                //Same last names, or no spouse.
                sReturn = sReturn + " & " + sSPFirst;
                if (sSPMiddle.NotNullOrEmpty())
                    sReturn = sReturn + " " + sSPMiddle;

                sReturn = sReturn + "<" + sTPLast;

                if (sTPSuffix.NotNullOrEmpty())
                    sReturn = sReturn + "<" + sTPSuffix;
            }

            return sReturn;

        }


        //Format name with Deceased text attached.
        public static string ELFNameD(string sTPFirst, string sTPMiddle, string sTPLast, string sTPSuffix, string sTPDeath)
        {
            string sGoodChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ&-";

            sTPFirst = CharKeep(SelnerelUtilExtensions.UpperCase(sTPFirst), sGoodChars);
            sTPMiddle = CharKeep(SelnerelUtilExtensions.UpperCase(sTPMiddle), sGoodChars);
            sTPLast = CharKeep(SelnerelUtilExtensions.UpperCase(sTPLast), sGoodChars);
            sTPSuffix = CharKeep(SelnerelUtilExtensions.UpperCase(sTPSuffix), sGoodChars);

            string sReturn = sTPFirst;

            if (sTPMiddle.NotNullOrEmpty())
                sReturn = sReturn + " " + sTPMiddle;

            sReturn = sReturn + "<" + sTPLast;

            // Any non-empty sTPDeath puts DECD in the suffix slot: "JOHN<SMITH<JR DECD" with a
            // suffix, "JOHN<SMITH<DECD" without. With no death value the result matches ELFName.
            if (sTPDeath.NotNullOrEmpty())
            {
                if (sTPSuffix.NotNullOrEmpty())
                    sReturn = sReturn + "<" + sTPSuffix + " DECD";
                else
                    sReturn += "<DECD";
            }
            else
            {
                if (sTPSuffix.NotNullOrEmpty())
                    sReturn = sReturn + "<" + (sTPSuffix);
            }
            return sReturn;
        }

        //Format joint filer name with Deceased text attached.
        public static string ELFNameD(string sTPFirst, string sTPMiddle, string sTPLast, string sTPSuffix, string sTPDeath,
                                 string sSPFirst, string sSPMiddle, string sSPLast, string sSPSuffix, string sSPDeath)
        {
            string sGoodChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ&-";
            sTPFirst = CharKeep(SelnerelUtilExtensions.UpperCase(sTPFirst), sGoodChars);
            sTPMiddle = CharKeep(SelnerelUtilExtensions.UpperCase(sTPMiddle), sGoodChars);
            sTPLast = CharKeep(SelnerelUtilExtensions.UpperCase(sTPLast), sGoodChars);
            sTPSuffix = CharKeep(SelnerelUtilExtensions.UpperCase(sTPSuffix), sGoodChars);
            sSPFirst = CharKeep(SelnerelUtilExtensions.UpperCase(sSPFirst), sGoodChars);
            sSPMiddle = CharKeep(SelnerelUtilExtensions.UpperCase(sSPMiddle), sGoodChars);
            sSPLast = CharKeep(SelnerelUtilExtensions.UpperCase(sSPLast), sGoodChars);
            sSPSuffix = CharKeep(SelnerelUtilExtensions.UpperCase(sSPSuffix), sGoodChars);

            string sReturn = sTPFirst;
            if (sTPMiddle.NotNullOrEmpty())
                sReturn = sReturn + " " + sTPMiddle;

            // With different last names, each deceased person is marked after their own name, as
            // in "JOHN<SMITH<DECD & MARY JONES DECD".
            if (sSPLast != sTPLast)
            {  //Different Last names for spouses.

                //SSN field will contain TP and SP names separated by an "&".
                //Last name field will contain TP last name only.
                sReturn = sReturn + "<" + sTPLast;

                if (sTPDeath.NotNullOrEmpty())
                {
                    if (sTPSuffix.NotNullOrEmpty())
                        sReturn = sReturn + "<" + sTPSuffix + " DECD ";
                    else
                        sReturn += "<DECD ";
                }
                else
                {
                    if (sTPSuffix.NotNullOrEmpty())
                        sReturn = sReturn + "<" + sTPSuffix + " ";
                    else
                        sReturn += "<";
                }

                sReturn = sReturn + "& " + sSPFirst;

                if (sSPMiddle.NotNullOrEmpty())
                    sReturn = sReturn + " " + sSPMiddle;

                sReturn = sReturn + " " + sSPLast;

                if (sSPDeath.NotNullOrEmpty())
                    sReturn += " DECD";
            }
            else   //* Same last names, or no spouse.
            {
                // With a shared last name, each DECD goes right after that person's first and
                // middle names, before the common last name: "JOHN DECD & MARY<SMITH".
                if (sTPDeath.NotNullOrEmpty())
                    sReturn += " DECD";

                sReturn = sReturn + " & " + sSPFirst;
                if (sSPMiddle.NotNullOrEmpty())
                    sReturn = sReturn + " " + sSPMiddle;

                if (sSPDeath.NotNullOrEmpty())
                    sReturn += " DECD";

                sReturn = sReturn + "<" + sTPLast;
                if (sTPSuffix.NotNullOrEmpty())
                    sReturn = sReturn + "<" + sTPSuffix;
            }

            return sReturn;
        }

        public static string CheckStringForNull(string sInput)
        {
            // Turns null into an empty string; an empty string is returned as it is.
            if (String.IsNullOrEmpty(sInput))
                return "";
            else
                return sInput;
        }

        /// <summary>
        /// Copies a folder tree recursively, creating each target folder (an existing one is fine)
        /// and overwriting files of the same name. Unlike Move, the source files stay in place.
        /// </summary>
        public static void CopyTo(string sourceDir, string targetDir)
        {
            Directory.CreateDirectory(targetDir);

            foreach (var file in Directory.GetFiles(sourceDir))
                File.Copy(file, Path.Combine(targetDir, Path.GetFileName(file)), true);

            foreach (var directory in Directory.GetDirectories(sourceDir))
                                      CopyTo(directory, Path.Combine(targetDir, Path.GetFileName(directory)));
        }

        /// <summary>
        /// Wrappers over .NET numeric format strings. The int overload with fifteen zeros gives
        /// DDEntryACH its zero-padded trace number, and "0.00" on a double gives two fixed
        /// decimals.
        /// </summary>
        public static String FormatFloat(String sFormat, int iInput)
        { return iInput.ToString(sFormat); }

        public static String FormatFloat(String sFormat, double dInput)
        {
            return dInput.ToString(sFormat);
        }

        public static string FormatFloat(string sFormat, decimal dInput)
        { return dInput.ToString(sFormat); }

        //Call the PDF Document Viewer.
        public static void CallViewer(string sPDFFileName)
        {
            //** Write the document name to a file for the viewer to read. */
            string sDataFile = "PDFFILENAME.DTA";

            // The viewer reads the file name from PDFFILENAME.DTA, so the file is written before
            // the process starts. Both that file and the viewer executable are given as relative
            // paths, resolved against the current working directory.
            if (System.IO.File.Exists(sDataFile))
                System.IO.File.Delete(sDataFile);

            List<string> lines = new List<string>();
            lines.Add(sPDFFileName);

            System.IO.File.WriteAllLines(sDataFile, lines);

            Process.Start("twpdfviewer.EXE");
        }

        /// <summary>
        /// Rounds half away from zero instead of Math.Round's default, so Round(2.5) is 3 and
        /// Round(-2.5) is -3. The decimal overload rounds the exact decimal value before converting
        /// it to double.
        /// </summary>
        public static double Round(decimal Input, int DecicimalPlaces = 0)
        {
            return Math.Round(Input, DecicimalPlaces, MidpointRounding.AwayFromZero).ToDouble();
        }

        public static double Round(float Input, int DecicimalPlaces = 0)
        {
            // The float is widened to double before rounding, so rounding acts on the float's
            // stored binary value rather than its printed digits.
            return Math.Round(Input, DecicimalPlaces, MidpointRounding.AwayFromZero);
        }

        public static double Round(double Input, int DecicimalPlaces = 0)
        {
            return Math.Round(Input, DecicimalPlaces, MidpointRounding.AwayFromZero);
        }
        public static double Round(int Input, int DecicimalPlaces = 0)
        {
            return Math.Round((double)Input, DecicimalPlaces, MidpointRounding.AwayFromZero);
        }
        public static double Round(double? Input, int DecicimalPlaces = 0)
        {
            // A null value returns 0.
            if (Input == null)
                return 0;

            return Math.Round(Input.ToDouble(), DecicimalPlaces, MidpointRounding.AwayFromZero);
        }

        public static string GetMod10Digit(string idWithoutCheckdigit)
        {
            idWithoutCheckdigit = idWithoutCheckdigit.Trim().ToUpper();
            int sum = 0;

            for (int i = 0; i < idWithoutCheckdigit.Length; i++)
            {

                // Walks the characters from the right. Positions 0, 2, 4 and so on, counted from
                // the right, are doubled with 9 subtracted when the value is 5 or more; the others
                // are added as they are.
                char c = idWithoutCheckdigit[idWithoutCheckdigit.Length - i - 1];

                if ("0123456789ABCDEFGHIJKLMNOPQRSTUVYWXZ_".IndexOf(c) == -1)
                    throw new Exception(c.ToString() + " is an invalid character");

                // A character's value is its code minus '0': digits give 0-9, letters give 17 and
                // up, and '_' gives 47. 'A' at a doubled position gives 34 - 27 = 7. Characters
                // outside the allowed set throw.
                int digit = (int)c - 48;
                int weighted;

                if ((i % 2) == 0)
                {
                    weighted = ((2 * digit) - (digit / 5) * 9);
                }
                else
                {
                    weighted = digit;
                }

                sum += weighted;
            }

            // The check digit is (10 - sum mod 10) mod 10. "7992739871" sums to 67 and yields "3",
            // and a sum ending in 0 yields "0". Adding 10 does not change the last digit.
            sum = Math.Abs(sum) + 10;

            return ((10 - (sum % 10)) % 10).ToString();
        }

        public static string GetMonth(string sMonth)
        {
            string sReturn = "";

            // Only the first two characters are compared, so "03-07-2021" gives "March". Anything
            // other than "01" to "12", including "3", gives an empty string.
            sMonth = SelnerelUtilExtensions.Left(sMonth, 2);

            if (sMonth == "01")
                sReturn = "January";

            if (sMonth == "02")
                sReturn = "February";

            if (sMonth == "03")
                sReturn = "March";

            if (sMonth == "04")
                sReturn = "April";

            if (sMonth == "05")
                sReturn = "May";

            if (sMonth == "06")
                sReturn = "June";

            if (sMonth == "07")
                sReturn = "July";

            if (sMonth == "08")
                sReturn = "August";

            if (sMonth == "09")
                sReturn = "September";

            if (sMonth == "10")
                sReturn = "October";

            if (sMonth == "11")
                sReturn = "November";

            if (sMonth == "12")
                sReturn = "December";

            return sReturn;
        }
        public static string NumWord(int iNet)
        {
            int iMult = 0;
            string sReturn = "";
            string sInput = "";
            string sNet;
            sNet = IntToStr(iNet);
            sInput = sNet;
            // NumOnly strips the minus sign, so -5 is spelled "Five". Zero returns the digit "0"
            // rather than a word.
            sInput = NumOnly(sInput.Trim());
            if (iNet == 0)
                return "0";


            // Takes three-digit groups from the right and passes the group index as iMult, so
            // WordLet can add Thousand, Million or Billion. 123456 gives "One Hundred Twenty-Three
            // Thousand, Four Hundred Fifty-Six".
            while (SelnerelUtilExtensions.Length(sInput) != 0)
            {
                sReturn = WordLet(Right(sInput, 3), ref iMult) + sReturn;

                if (SelnerelUtilExtensions.Length(sInput) > 3)
                    sInput = Left(sInput, SelnerelUtilExtensions.Length(sInput) - 3);
                else
                    sInput = "";

                iMult++;
            }

            return sReturn;
        }

        public static string WordLet(string c, ref int iMult)
        {
            string sReturn = "";
            string sHundred = "";
            string sTens = "";
            string sOnes = "";
            int iH = 0;
            int iT = 0;
            int iO = 0;
            string[] sTeens = new string[11];
            string[] sTens2 = new string[11];

            sTeens[1] = "Ten";
            sTeens[2] = "Eleven";
            sTeens[3] = "Twelve";
            sTeens[4] = "Thirteen";
            sTeens[5] = "Fourteen";
            sTeens[6] = "Fifteen";
            sTeens[7] = "Sixteen";
            sTeens[8] = "Seventeen";
            sTeens[9] = "Eighteen";
            sTeens[10] = "Nineteen";

            sTens2[1] = "Twenty";
            sTens2[2] = "Thirty";
            sTens2[3] = "Forty";
            sTens2[4] = "Fifty";
            sTens2[5] = "Sixty";
            sTens2[6] = "Seventy";
            sTens2[7] = "Eighty";
            sTens2[8] = "Ninety";

            // The group's length decides which digits are hundreds and tens. A one-digit group has
            // only ones, and any other length is treated as "0".
            switch (SelnerelUtilExtensions.Length(c))
            {
                case 1:
                    iH = 0;
                    iT = 0;
                    break;
                case 2:
                    iH = 0;
                    iT = SelnerelUtilExtensions.Left(c, 1).ToInt();
                    break;
                case 3:
                    iH = SelnerelUtilExtensions.Left(c, 1).ToInt();
                    iT = SelnerelUtilExtensions.Mid(c, 1, 1).ToInt();
                    break;
                default:
                    iH = 0;
                    iT = 0;
                    c = "0";
                    break;
            }
            //
            iO = SelnerelUtilExtensions.Right(c, 1).ToInt();
            sHundred = Digit(iH);
            if (SelnerelUtilExtensions.Length(sHundred) != 0)
            {
                sHundred = sHundred + " Hundred";
                if ((iT > 0) || (iO > 0))
                    sHundred = sHundred + " ";
            }

            // A tens digit of 1 uses the teens table offset by one, so iO 0 gives "Ten" and iO 7
            // gives "Seventeen". Tens digits 2-9 use sTens2, also offset by one ("Twenty" at index
            // 1), with a hyphen before a nonzero ones word, as in "Forty-Two".
            if (iT == 1)
            {
                sTens = "";
                //* 1-to-20 must be done as single unit. */
                if (iO >= 0 && iO <= 9)
                    sOnes = sTeens[iO + 1];
                else
                    sOnes = "";
            }
            else
            {
                if (iT >= 2 && iT <= 9)
                    sTens = sTens2[iT - 1];
                else
                    sTens = "";

                sOnes = Digit(iO);
                if ((iT > 0) && (iO > 0))
                    sOnes = "-" + sOnes;
            }
            //
            sReturn = sHundred + sTens + sOnes;
            // An all-zero group adds nothing. Above Billion, no scale word is added.
            switch (sReturn == "" ? 0 : iMult)
            {
                // Each scale word ends in ", " so the next, lower group follows it directly.
                case 1:
                    sReturn = sReturn + " Thousand, ";
                    break;
                case 2:
                    sReturn = sReturn + " Million, ";
                    break;
                case 3:
                    sReturn = sReturn + " Billion, ";
                    break;
            }
            return sReturn;
        }

        //===============================================
        //* Convert digits to words
        //===============================================
        public static string Digit(int n)
        {
            // Indexes 1-9 hold names. Index 0 is never assigned, so Digit(0) returns null, which
            // string concatenation treats as empty. Values outside 0-9 give an empty string.
            string sArg = "";
            string[] sArg2 = new string[11];
            sArg2[1] = "One";
            sArg2[2] = "Two";
            sArg2[3] = "Three";
            sArg2[4] = "Four";
            sArg2[5] = "Five";
            sArg2[6] = "Six";
            sArg2[7] = "Seven";
            sArg2[8] = "Eight";
            sArg2[9] = "Nine";
            if (n >= 0 && n <= 9)
                sArg = sArg2[n];
            return sArg;
        }

        private static string ones(string Number)
        {
            // Maps "1" to "9" to words, and anything else that parses, including "0", to an empty
            // string. Text that is not an integer, an empty string included, makes Convert.ToInt32
            // throw FormatException.
            int _Number = Convert.ToInt32(Number);

            string name = "";
            switch (_Number)
            {
                case 1:
                    name = "One";
                    break;
                case 2:
                    name = "Two";
                    break;
                case 3:
                    name = "Three";
                    break;
                case 4:
                    name = "Four";
                    break;
                case 5:
                    name = "Five";
                    break;
                case 6:
                    name = "Six";
                    break;
                case 7:
                    name = "Seven";
                    break;
                case 8:
                    name = "Eight";
                    break;
                case 9:
                    name = "Nine";
                    break;
            }
            return name;
        }

        private static string tens(string Number)
        {

            // Teens and round tens come straight from the table. Other two-digit values join tens
            // and ones with a space, not a hyphen, so "25" gives "Twenty Five". "0" and "00" leave
            // the result null, and a one-digit value such as "5" ends in ones(""), which throws.
            int _Number = Convert.ToInt32(Number);
            string name = null;
            switch (_Number)
            {
                case 10:
                    name = "Ten";
                    break;
                case 11:
                    name = "Eleven";
                    break;
                case 12:
                    name = "Twelve";
                    break;
                case 13:
                    name = "Thirteen";
                    break;
                case 14:
                    name = "Fourteen";
                    break;
                case 15:
                    name = "Fifteen";
                    break;
                case 16:
                    name = "Sixteen";
                    break;
                case 17:
                    name = "Seventeen";
                    break;
                case 18:
                    name = "Eighteen";
                    break;
                case 19:
                    name = "Nineteen";
                    break;
                case 20:
                    name = "Twenty";
                    break;
                case 30:
                    name = "Thirty";
                    break;
                case 40:
                    name = "Forty";
                    break;
                case 50:
                    name = "Fifty";
                    break;
                case 60:
                    name = "Sixty";
                    break;
                case 70:
                    name = "Seventy";
                    break;
                case 80:
                    name = "Eighty";
                    break;
                case 90:
                    name = "Ninety";
                    break;
                default:
                    if (_Number > 0)
                    {
                        name = tens(Number.Substring(0, 1) + "0") + " " + ones(Number.Substring(1));
                    }
                    break;
            }
            return name;
        }

        private static string ConvertWholeNumber(string Number)
        {
            string word = "";
            try
            {
                bool beginsZero = false;
                //tests for 0XX
                bool isDone = false;
                //test if already translated
                double dblAmt = Convert.ToDouble(Number);
                // Zero, negative and unparseable input leave the word empty; the outer catch
                // absorbs parse failures.
                if (dblAmt > 0)
                {
                    beginsZero = Number.StartsWith("0");
                    int numDigits = Number.Length;
                    int pos = 0;
                    //store digit grouping
                    string place = "";
                    //digit grouping name:hundres,thousand,etc...
                    switch (numDigits)
                    {
                        case 1:
                            //ones' range
                            word = ones(Number);
                            isDone = true;
                            break;
                        case 2:
                            //tens' range
                            word = tens(Number);
                            isDone = true;
                            break;
                        case 3:
                            //hundreds' range
                            pos = (numDigits % 3) + 1;
                            place = " Hundred ";
                            break;
                        case 4:
                        case 5:
                        case 6:
                            //thousands' range
                            pos = (numDigits % 4) + 1;
                            place = " Thousand ";
                            break;
                        case 7:
                        case 8:
                        case 9:
                            pos = (numDigits % 7) + 1;
                            place = " Million ";
                            break;
                        case 10:
                        case 11:
                        case 12:
                            pos = (numDigits % 10) + 1;
                            place = " Billion ";
                            break;
                        default:
                            isDone = true;
                            break;
                    }
                    if (!isDone)
                    {
                        // The top group and the remainder are worded separately. When the top group
                        // is all zeros or the remainder is exactly "0", the scale word is omitted.
                        if (Convert.ToDouble(Number.Substring(0, pos)) > 0 && Number.Substring(pos) != "0")
                        {
                            try
                            {
                                // "1005" becomes "One" + " Thousand " + the words for "005". That
                                // remainder's leading digit is 0, so it takes the branch without "
                                // Hundred " and ends as "Five", giving "One Thousand Five".
                                word = ConvertWholeNumber(Number.Substring(0, pos)) + place + ConvertWholeNumber(Number.Substring(pos));
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            word = ConvertWholeNumber(Number.Substring(0, pos)) + ConvertWholeNumber(Number.Substring(pos));
                        }
                    }
                    //ignore digit grouping names
                    if (word.Trim().Equals(place.Trim())) word = "";
                }
            }
            catch
            {
            }
            return word.Trim();
        }

        //This expects a fraction of 2 digits and two decimals or less.
        public static string ConvertToWords(string numb)
        {
            string val = "";
            string wholeNo = numb;
            string points = "";
            string andStr = "";
            string pointStr = "";
            string endStr = "Dollars";
            try
            {
                // Splits at the first '.' after position 0. A nonzero fraction adds "Dollars and"
                // and changes the ending to "Cents", so "1234.56" gives "One Thousand Two Hundred
                // Thirty Four Dollars and Fifty Six Cents".
                int decimalPlace = numb.IndexOf(".");
                if (decimalPlace > 0)
                {
                    wholeNo = numb.Substring(0, decimalPlace);
                    points = numb.Substring(decimalPlace + 1);
                    if (Convert.ToInt32(points) > 0)
                    {
                        andStr = endStr + " and";
                        //just to separate whole numbers from points/cents
                        endStr = "Cents";
                        //Cents
                        pointStr = tens(points);
                    }
                }
                // Empty parts still get their separating spaces, so "12" gives "Twelve   Dollars"
                // with three spaces. Any exception, such as a one-digit fraction like "3.5"
                // reaching tens, leaves the result empty.
                val = string.Format("{0} {1} {2} {3}", new object[] { ConvertWholeNumber(wholeNo).Trim(), andStr, pointStr, endStr });
            }
            catch
            {
            }
            return val;
        }

        private static string ConvertDecimals(string number)
        {
            string sReturn = "";
            string digit = "";
            string engOne = "";
            // Spells each digit on its own, with a leading space and "Zero" for 0, so "105" gives
            // " One Zero Five".
            for (int i = 0; i < number.Length; i++)
            {
                digit = number[i].ToString();
                if (digit.Equals("0"))
                {
                    engOne = "Zero";
                }
                else
                {
                    engOne = ones(digit);
                }
                sReturn = sReturn + " " + engOne;
            }
            return sReturn;
        }

        public static string ReturnYorN(bool b)
        {
            if (b)
                return "Y";
            else
                return "N";

        }

        public static string xTransForm(double d, string sTesting, string sFormat, bool bTesting)
        {
            //Converts double value to a currency string, keeps the digits and replaces all other characters with spaces.
            if (bTesting == false)
            {
                // Uses the current culture's currency format, so the symbol and separators vary.
                // In en-US, 1234.5 gives "$1,234.50", which becomes " 1 234 50" and is padded to
                // 12. Any sign characters also become spaces. In testing mode sTesting is padded
                // instead, and neither path truncates to 12.
                string sCurrency = d.ToString("C2");
                string sOutput = "";
                char c;
                for (int i = 0; i < SelnerelUtilExtensions.Length(sCurrency); i++)
                {
                    c = sCurrency[i];
                    if (c >= '0' && c <= '9')
                        sOutput += c.ToString();
                    else
                        sOutput += " ";
                }
                return sOutput.PadLeft(12);
            }
            else
                return sTesting.PadLeft(12);
            
        }

        //Keep only the numbers in this string.
        public static string NumOnlySubstitute(string s, string sSub)
        {
            string sReturn = "";
            char c;
            // Replaces each character outside ASCII 0-9 with sSub, which may be empty or several
            // characters long: "12-34" with "0" gives "12034", and with "" gives "1234".
            for (int i = 0; i < SelnerelUtilExtensions.Length(s); i++)
            {
                c = s[i];
                if (c >= '0' && c <= '9')
                    sReturn += c.ToString();
                else
                    sReturn += sSub;
            }
            return sReturn;
        }

        public static int EmployeeStateCount(List<DataRow> employees)
        {
            // Counts distinct PAY_STATE texts, case-sensitively. A DBNull value becomes "" through
            // ToString and counts as one state of its own, and an empty list gives 0.
            string[] states = (from e in employees select e["PAY_STATE"].ToString()).ToArray();
            return new HashSet<string>(states).Count();
        }

        //Returns a valid date or an empty string
        public static string CheckValidDate(string sCheckDate)
        {
            if (sCheckDate.IsNullOrEmpty())
                return "";

            DateTime dt;
            dt = new DateTime();
            // Returns the input unchanged when DateTime.TryParse accepts it under the current
            // culture, and an empty string otherwise. The parsed value is discarded.
            if (DateTime.TryParse(sCheckDate, out dt) == false)
            {
                sCheckDate = "";
            }
            return sCheckDate;
        }

    }
}
