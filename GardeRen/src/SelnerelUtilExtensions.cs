using System;
using System.Data;
using System.Text.RegularExpressions;
namespace GardeRen
{
    /// <summary>
    /// Extension forms of the SelnerelUtils string helpers (zero-based), plus the conversions and
    /// comparisons their callers use. Numbers are read in the current culture; "" reads as 0.
    /// </summary>
    public static class SelnerelUtilExtensions
    {
        /// <summary>
        /// A negative length gives "".
        /// </summary>
        public static string Left(this string input, int length)
        {
            return length < 0 ? "" : SelnerelUtils.Left(input, length);
        }

        public static string Right(this string input, int length)
        {
            return SelnerelUtils.Right(input, length);
        }

        public static string Mid(this string input, int start, int length)
        {
            return SelnerelUtils.Mid(input, start, length);
        }

        public static string NumOnly(this string input)
        {
            return SelnerelUtils.NumOnly(input);
        }

        public static int Length(this string input)
        {
            // Null counts as length 0.
            return input == null ? 0 : input.Length;
        }

        public static string UpperCase(this string input)
        {
            // Null gives "". Upper-casing uses the current culture.
            return input == null ? "" : input.ToUpper();
        }

        public static bool IsNullOrEmpty(this string input)
        {
            return String.IsNullOrEmpty(input);
        }

        public static bool NotNullOrEmpty(this string input)
        {
            return !String.IsNullOrEmpty(input);
        }

        public static string ReplaceMultipleSpace(this string input)
        {
            // Only runs of the space character collapse; tabs and other whitespace are kept. For
            // example, "a   b" gives "a b".
            return input == null ? "" : Regex.Replace(input, " {2,}", " ");
        }

        public static int ToInt(this string input)
        {
            // Null and "" give 0. Other text that is not an integer in the current culture throws
            // FormatException.
            return String.IsNullOrEmpty(input) ? 0 : Convert.ToInt32(input);
        }

        public static double ToDouble(this string input)
        {
            return String.IsNullOrEmpty(input) ? 0 : Convert.ToDouble(input);
        }

        public static decimal ToDecimal(this string input)
        {
            return String.IsNullOrEmpty(input) ? 0 : Convert.ToDecimal(input);
        }

        public static float ToFloat(this string input)
        {
            return String.IsNullOrEmpty(input) ? 0 : Convert.ToSingle(input);
        }

        public static int ToInt(this object value)
        {
            // Strings go through the string overload, so "" gives 0. A null object also gives 0
            // via Convert, while DBNull throws InvalidCastException.
            return value is string s ? s.ToInt() : Convert.ToInt32(value);
        }

        public static double ToDouble(this object value)
        {
            return value is string s ? s.ToDouble() : Convert.ToDouble(value);
        }

        public static decimal ToDecimal(this object value)
        {
            return value is string s ? s.ToDecimal() : Convert.ToDecimal(value);
        }

        public static float ToFloat(this object value)
        {
            return value is string s ? s.ToFloat() : Convert.ToSingle(value);
        }

        /// <summary>
        /// Inclusive at both ends.
        /// </summary>
        public static bool IsBetween(this int value, int lo, int hi)
        {
            return value >= lo && value <= hi;
        }

        public static bool IsLessThan(this string a, string b)
        {
            // Compares UTF-16 code units, so "Z" is less than "a". Null sorts before any string.
            return String.CompareOrdinal(a, b) < 0;
        }

        public static bool IsGreaterThan(this string a, string b)
        {
            return String.CompareOrdinal(a, b) > 0;
        }

        public static bool IsLessOrEqual(this string a, string b)
        {
            return String.CompareOrdinal(a, b) <= 0;
        }

        public static bool IsGreaterOrEqual(this string a, string b)
        {
            return String.CompareOrdinal(a, b) >= 0;
        }

        /// <summary>
        /// default(T) where the field is DBNull.
        /// </summary>
        public static T FieldOrDefault<T>(this DataRow row, string column)
        {
            // The cast unboxes, so T must be the column's exact type. For example, reading an
            // Int32 column as long throws InvalidCastException.
            return row[column] == DBNull.Value ? default(T) : (T)row[column];
        }
    }
}
