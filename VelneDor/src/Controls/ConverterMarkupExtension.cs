using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace VelneDor.Controls
{
	/// <summary>
	/// Lets a converter be written inline in markup, e.g. {local:YesNoToBlueRed}. Every use in
	/// markup gets the same shared instance of T.
	/// </summary>
	public abstract class ConverterMarkupExtension<T> : MarkupExtension, IValueConverter where T : class, new()
	{
		private static T _converter = null;

		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			if (_converter == null)
				_converter = new T();
			return _converter;
		}

		public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);

		public abstract object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
	}
}
