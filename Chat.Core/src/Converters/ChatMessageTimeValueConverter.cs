/*
 * Turns a double into local time through FromUnixTime and formats it with the invariant culture,
 * such as "Mon, Oct 23, 6:48 PM", optionally upper-cased to "MON, OCT 23, 6:48 PM".
 */
using System;
using System.Globalization;
using Chat.Core.Helpers;
using Cirrious.CrossCore.Converters;

namespace Chat.Core.Converters
{
    public class ChatMessageTimeValueConverter : MvxValueConverter<double>
    {
        bool _useUpperCase;

        /// <summary>
        /// With no argument, the parameterless overload is chosen over the optional one, so
        /// _useUpperCase stays false.
        /// </summary>
        public ChatMessageTimeValueConverter()
        {
        }

        public ChatMessageTimeValueConverter(bool useUpperCase = false)
        {
            _useUpperCase = useUpperCase;
        }

        protected override object Convert(double when, Type targetType, object parameter, CultureInfo culture)
        {
            var converted = when.FromUnixTime().ToLocalTime();

            // Scenario 1: Show all necessary components.
            var result = converted.ToString("ddd, MMM d, h:mm tt", CultureInfo.InvariantCulture);

            if (_useUpperCase)
            {
                result = result.ToUpperInvariant();
            }

            return result;
        }
    }
}
