/*
 * Formats a message time in one of two styles, chosen by the platform that IDeviceService reports.
 * FormatDateTime shows a time for today, a weekday within a week, or else month and day. The WP
 * style always appends the time with a one-letter lower-case designator.
 */
using System;
using System.Globalization;
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;

namespace Chat.Core.Converters
{
    public class TimeValueConverter : MvxValueConverter<double>
    {
        protected override object Convert(double when, Type targetType, object parameter, CultureInfo culture)
        {
            var converted = when.FromUnixTime().ToLocalTime();

            // The device service is resolved from the Mvx container on each conversion, so it must
            // be registered before any binding runs.
            if (Mvx.Resolve<IDeviceService>().GetPlatform() == PlatformType.WP)
            {
                return FormatForWp(converted);
            }

            return FormatDateTime(converted);
        }

        /// <summary>
        /// A static entry point that applies the same FromUnixTime and local-time steps before the
        /// non-WP formatting.
        /// </summary>
        public static string FormatTime(double date)
        {
            return FormatDateTime(date.FromUnixTime().ToLocalTime());
        }

        public static string FormatDateTime(DateTime date)
        {
            if (DateTime.Now.Date == date.Date)
            {
                // The custom "t" gives the first letter of the designator, so 4:05 PM becomes
                // "4:05 p", and appending "m" gives "4:05 pm".
                var timeToUse = date.ToString("h:mm t", CultureInfo.InvariantCulture).ToLowerInvariant();
                return timeToUse + "m";
            }

            // The comparison uses dates only, so a date six days earlier shows as "Mon"; future
            // dates give a negative gap and also show as a weekday.
            if (DateTime.Now.Date - date.Date < TimeSpan.FromDays(7))
            {
                return date.ToString("ddd", CultureInfo.InvariantCulture); // Show all necessary components.
            }

            // Show all necessary components.
            return date.ToString("MMM d", CultureInfo.InvariantCulture);
        }

        static object FormatForWp(DateTime converted)
        {
            string result;
            // The trailing space turns "t" into a custom format, the designator's first letter;
            // after lower-casing and trimming, PM becomes "p", so a time today reads "4:05p".
            var timeToUse = converted.ToString("t ", CultureInfo.InvariantCulture).ToLowerInvariant().TrimEnd();

            if (DateTime.Now.Date == converted.Date)
            {
                result = converted.ToString("h:mm", CultureInfo.InvariantCulture).ToLowerInvariant();
            }
            else if (DateTime.Now - converted < TimeSpan.FromDays(7))
            {
                result = converted.ToString("ddd, h:mm", CultureInfo.InvariantCulture); // Show all necessary components.
            }
            else
            {
                result = converted.ToString("MMM d, h:mm", CultureInfo.InvariantCulture); // Show all necessary components.
            }

            return result + timeToUse;
        }
    }
}
