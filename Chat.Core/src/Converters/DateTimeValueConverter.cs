/*
 * Formats a double as local time through FromUnixTime with the invariant culture, such as "23 Oct
 * 6:48:05 PM", keeping the format's two spaces before the hour.
 */
using System;
using System.Globalization;
using Chat.Core.Helpers;
using Cirrious.CrossCore.Converters;

namespace Chat.Core.Converters
{
    public class DateTimeValueConverter : MvxValueConverter<double>
    {
        protected override object Convert(double when, Type targetType, object parameter, CultureInfo culture)
        {
            var val = when.FromUnixTime();
            val = val.ToLocalTime();

            return val.ToString("d MMM  h:mm:ss tt", CultureInfo.InvariantCulture);
        }
    }
}
