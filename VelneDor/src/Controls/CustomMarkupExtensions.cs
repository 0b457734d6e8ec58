/*
 * WPF value converters, each usable straight from XAML as a markup extension through the
 * ConverterMarkupExtension base, that turn bound values into display text, Visibility, brushes,
 * grid lengths, thicknesses, corner radii, styles or a bool. The number and override converters
 * read format and override state from the object passed as ConverterParameter.
 * MFOverrideConverter.ConvertBack also writes that object's Override flag, so the parameter must
 * be the control whose state the binding tracks. Converters whose ConvertBack throws only work in
 * one-way bindings.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.ComponentModel;
using System.Windows.Markup;
using System.Globalization;
using GardeRen;

namespace VelneDor.Controls
{
	public class NullAndNum : ConverterMarkupExtension<NullAndNum>
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The parameter must be an MFNum; its NumFormat and DontShowZeros decide how a zero is
			// shown.
			MFNum mFNumber = parameter as MFNum;
			return (value?.ToString()).IsNullOrEmpty() || (value.ToString() == "0" && (mFNumber.NumFormat == "N0" || mFNumber.DontShowZeros)) ? "" : value.ToString() == "notBound" ? "notBound" : value.ToDouble().ToString(mFNumber.NumFormat);
		}

		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			MouseFreeBase mF = parameter as MouseFreeBase;
			// The typed text goes through CharKeep with digits, point and minus, and the format
			// goes through it with #, 0, point and minus. The number is then re-formatted with the
			// reduced format.
			string result = SelnerelUtils.CharKeep(value as string, "1234567890.-").ToDouble().ToString(SelnerelUtils.CharKeep(mF.NumFormat, "#0.-"));
			// An empty result becomes "0", so the source never receives blank text.
			return result.IsNullOrEmpty() ? "0" : result;
		}
	}

	public class VisibleIfTrue : ConverterMarkupExtension<VisibleIfTrue>
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// With no ConverterParameter, design mode forces Visible so the designer shows the
			// element; any non-null parameter turns that off, and then only the bound value
			// counts.
			bool _IsInDesignerMode = parameter == null ? DesignerProperties.GetIsInDesignMode(new DependencyObject()) : false;
			if ((bool)value || _IsInDesignerMode)
				return Visibility.Visible;
			else
				return Visibility.Collapsed;
		}

		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

	public class VisibleIfNotEmpty : ConverterMarkupExtension<VisibleIfNotEmpty>
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The value must be a string or null; null and empty both collapse the element.
			if (((string)value).NotNullOrEmpty())
				return Visibility.Visible;
			else
				return Visibility.Collapsed;
		}

		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

	public class OverrideConverter : ConverterMarkupExtension<OverrideConverter>
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			MouseFreeObject mouse_FreeObject = parameter as MouseFreeObject;
			// Data is shown when there is an override or when Data already holds text. An override
			// with empty Data shows "0", and no override with empty Data shows blank.
			return mouse_FreeObject.HasOverride || mouse_FreeObject.Data.NotNullOrEmpty() ? mouse_FreeObject.Data.IsNullOrEmpty() ? "0" : mouse_FreeObject.Data : "";
		}

		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Text written back is turned into an int with ToInt.
			return (value as string).ToInt();
		}
	}

	public class MFOverrideConverter : ConverterMarkupExtension<MFOverrideConverter>
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			MouseFreeBase mF = parameter as MouseFreeBase;
			// Null and "0" show as "0" while Override is set and as blank otherwise, so an
			// override of zero stays visible. "notBound" is always blank, and other values are
			// formatted with NumFormat; for example, 2.5 with F2 gives "2.50".
			return value?.ToString() == "notBound" ? "" : mF.Override ? (value == null || value.ToString() == "0" ? "0" : value.ToFloat().ToString(mF.NumFormat)) : (value == null || value.ToString() == "0" ? "" : value.ToFloat().ToString(mF.NumFormat));
		}

		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			MouseFreeBase mF = parameter as MouseFreeBase;
			string val = value as string;
			// Clearing the text turns the override off and writes 0 back. Any other text turns it
			// on and is written back unchanged, so this call changes the parameter control's state
			// as well as returning a value.
			if (val.IsNullOrEmpty())
			{
				mF.Override = false;
				return 0;
			}
			else
			{
				mF.Override = true;
				return val;
			}
		}
	}

	/// <summary>
	/// Override flag to the input's text colour: red with an override, black without, as
	/// MouseFreeObject colours HasOverride.
	/// </summary>
	public class MFOverrideForegroundConverter : ConverterMarkupExtension<MFOverrideForegroundConverter>
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return (bool)value ? Brushes.Red : Brushes.Black;
		}

		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

	/// <summary>
	/// Override flag to the input's background. As in MouseFreeObject, only the text colour marks
	/// an override, so the input keeps its white background either way.
	/// </summary>
	public class MFOverrideBackgroundConverter : ConverterMarkupExtension<MFOverrideBackgroundConverter>
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return Brushes.White;
		}

		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

	public class StretchToStar : ConverterMarkupExtension<StretchToStar>
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Stretch gives a 1* length that takes the remaining space; every other alignment
			// gives Auto sizing.
			return (HorizontalAlignment)value == HorizontalAlignment.Stretch ? new GridLength(1, GridUnitType.Star) : new GridLength(1, GridUnitType.Auto);
		}

		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

	public class FilingStatusToThickness : ConverterMarkupExtension<FilingStatusToThickness>
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The parameter is a comma list of four or eight integers in left, top, right, bottom
			// order: the first four apply to true and the last four to false.
			string[] numbers = ((string)parameter).Split(',');
			// Design mode is treated like true, so the designer shows the first group.
			if ((bool)value || DesignerProperties.GetIsInDesignMode(new DependencyObject()))
			{
				return new Thickness(numbers[0].ToInt(), numbers[1].ToInt(), numbers[2].ToInt(), numbers[3].ToInt());
			}
			else
			{
				// With only four numbers, false falls back to a uniform thickness of 1. With
				// "2,2,0,2,1,1,1,1", false gives 1,1,1,1 from the second group.
				if (numbers.Length == 4)
				{
					return new Thickness(1);
				}
				else
				{
					return new Thickness(numbers[4].ToInt(), numbers[5].ToInt(), numbers[6].ToInt(), numbers[7].ToInt());
				}
			}
		}
		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

	public class FilingStatusToCornerRadius : ConverterMarkupExtension<FilingStatusToCornerRadius>
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The parameter has the same layout as in FilingStatusToThickness, in top-left,
			// top-right, bottom-right, bottom-left order. False with only four numbers falls back
			// to a uniform radius of 2.
			string[] numbers = ((string)parameter).Split(',');
			if ((bool)value || DesignerProperties.GetIsInDesignMode(new DependencyObject()))
			{
				return new CornerRadius(numbers[0].ToInt(), numbers[1].ToInt(), numbers[2].ToInt(), numbers[3].ToInt());
			}
			else
			{
				if (numbers.Length == 4)
				{
					return new CornerRadius(2);
				}
				else
				{
					return new CornerRadius(numbers[4].ToInt(), numbers[5].ToInt(), numbers[6].ToInt(), numbers[7].ToInt());
				}
			}
		}
		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}

	}


	public class StyleConverter : ConverterMarkupExtension<StyleConverter>
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			bool is_readonly = (bool)value;

			// The IsReadOnly style is looked up in application resources on every call, even when
			// the value is false; FindResource throws if the key is missing.
			Style AsReadOnly = Application.Current.FindResource("IsReadOnly") as Style;

			// Null leaves the element without an explicitly set style.
			if (is_readonly) return AsReadOnly; else return null;
		}

		public override object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}

	public class LessThanOrEqualTo : ConverterMarkupExtension<LessThanOrEqualTo>
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			try
			{
				// Both sides go through ToInt, so value 3 with parameter 5 gives true, and 7 with
				// 5 gives false.
				int result = value.ToInt() <= parameter.ToInt() ? 0 : 1; //0 for less than or equal to, 1 for greater than
				return result == 0;
			}
			catch
			{
				// Any exception from either conversion gives false instead of failing the binding.
				return false;
			}
		}

		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
