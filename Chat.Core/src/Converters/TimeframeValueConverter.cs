/*
 * Maps true to "Daily" and false to "Duration", both fixed English strings.
 */
using System;
using System.Globalization;
using Cirrious.CrossCore.Converters;

namespace Chat.Core.Converters
{
    public class TimeframeValueConverter : MvxValueConverter<bool, string>
    {
        protected override string Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? "Daily" : "Duration";
        }
    }
}
