/*
 * Provides one-way WPF binding converters that turn a bound value into a brush, an image or a
 * formatted number. Each class subclasses the generic ConverterMarkupExtension base and overrides
 * Convert and ConvertBack. The string-based converters cast the value to string, so a bound value
 * of another type throws InvalidCastException, while a null value fails the equality tests. Every
 * ConvertBack except NullAndInt's throws NotImplementedException, so those converters only suit
 * bindings that never write back to the source.
 */
using System;
using System.CodeDom;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using GardeRen;

namespace VelneDor.Controls
{
    public class YesNoToBlueRed : ConverterMarkupExtension<YesNoToBlueRed>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only the exact, case-sensitive text "Yes" gives navy; "yes", "No", null or any other
            // string gives red.
            if ((string)value == "Yes")
            {
                return new SolidColorBrush(Colors.Navy);
            }
            else return new SolidColorBrush(Colors.Red);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class YesNoNAToBlueRed : ConverterMarkupExtension<YesNoNAToBlueRed>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // "N/A" is treated the same as "Yes", so only other answers, including null, are shown
            // red.
            if ((string)value == "Yes" || (string)value == "N/A")
            {
                return new SolidColorBrush(Colors.Navy);
            }
            else return new SolidColorBrush(Colors.Red);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
    
    public class YesNoToWhiteRed : ConverterMarkupExtension<YesNoToWhiteRed>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if ((string)value == "Yes")
            {
                return new SolidColorBrush(Colors.White);
            }
            else return new SolidColorBrush(Colors.Red);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class YesToRed : ConverterMarkupExtension<YesToRed>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The test is inverted: only an exact "No" is navy, so "Yes", null, empty or any other
            // text is red.
            if ((string)value == "No")
            {
                return new SolidColorBrush(Colors.Navy);
            }
            else return new SolidColorBrush(Colors.Red);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
    
    public class NoAnswerToRed : ConverterMarkupExtension<NoAnswerToRed>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The test is on whether any answer text is present, not on what it says, so "No" is
            // as navy as "Yes".
            if (((string)value).NotNullOrEmpty())
            {
                return new SolidColorBrush(Colors.Navy);
            }
            else return new SolidColorBrush(Colors.Red);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
    
    public class NoAnswerToRedWhite : ConverterMarkupExtension<NoAnswerToRedWhite>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (((string)value).NotNullOrEmpty())
            {
                return new SolidColorBrush(Colors.White);
            }
            else return new SolidColorBrush(Colors.Red);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
    
    public class GrayOutTextBlock : ConverterMarkupExtension<GrayOutTextBlock>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is unboxed to bool, so null or a non-bool value throws; true gives black
            // text and false gray.
            if ((bool)value) return new SolidColorBrush(Colors.Black);
            else return new SolidColorBrush(Colors.Gray);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
    
    public class PathToImageSource : ConverterMarkupExtension<PathToImageSource>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // With no path the converter returns a gray SolidColorBrush rather than an
            // ImageSource, so the target receives an object of a different type.
            if (((string)value).NotNullOrEmpty())
            {
                // The path becomes a relative Uri, so it is resolved against the application's
                // base location rather than treated as an absolute file path.
                BitmapImage result = new BitmapImage(new Uri(string.Format((string)value), UriKind.Relative));
                // Freezing makes the bitmap read-only, which lets it be shared across threads and
                // skips change tracking.
                result.Freeze();
                return result;
            }
            else return new SolidColorBrush(Colors.Gray);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
    
    public class NullAndInt : ConverterMarkupExtension<NullAndInt>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Zero and empty both render as blank, e.g. 0 → "" and null → "", so the field looks
            // unset instead of showing 0.
            if ((value?.ToString()).IsNullOrEmpty() || value.ToString() == "0") return "";
            // The marker text "notBound" passes through unchanged instead of being parsed as a
            // number.
            if (value.ToString() == "notBound") return "notBound";
            // "N0" rounds to zero decimals and uses group separators from the current thread
            // culture, not the culture argument; e.g. 1234.6 → "1,235" under en-US.
            return value.ToDecimal().ToString("N0");
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The typed text is filtered by SelnerelUtils.CharKeep against digits, point and
            // minus, then parsed and reformatted with "N0", so the value written back to the
            // source is a formatted string, not a number.
            return SelnerelUtils.CharKeep(value as string, "1234567890.-").ToDecimal().ToString("N0");
        }
    }
}
