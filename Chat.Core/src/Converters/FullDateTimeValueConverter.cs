/*
 * Formats a double as local time through FromUnixTime with the full weekday name and invariant
 * culture, such as "Monday, Oct 23, 6:48 PM".
 */
using System;
using System.Globalization;
using Chat.Core.Helpers;
using Cirrious.CrossCore.Converters;

namespace Chat.Core.Converters
{
    public class FullDateTimeValueConverter : MvxValueConverter<double>
    {
        protected override object Convert(double when, Type targetType, object parameter, CultureInfo culture)
        {
            var val = when.FromUnixTime();
            val = val.ToLocalTime();
            return val.ToString("dddd, MMM d, h:mm tt", CultureInfo.InvariantCulture);
        }
    }
}
