/*
 * Renders how long ago a time was, in one whole unit: "Just now", seconds, minutes, hours or days.
 */
using System;
using System.Globalization;
using Cirrious.CrossCore.Converters;

namespace Chat.Core.Converters
{
    public class TimeAgoValueConverter : MvxValueConverter<DateTime>
    {
        protected override object Convert(DateTime when, Type targetType, object parameter, CultureInfo culture)
        {
            // The elapsed time is measured against UtcNow, so a `when` in local time is off by the
            // UTC offset.
            var now = DateTime.UtcNow;
            var duration = (now - when).TotalSeconds;

            string result;
            int timeFactor;

            // Future times give a negative duration and also land here as "Just now".
            if (duration < 30) // Less than 30 seconds
            {
                result = "Just now";
                timeFactor = 0;
            }
            else if (duration < 100) // Under 100 seconds ( less than 2 minutes )
            {
                // This covers 30 to 99 seconds, so 75 seconds gives "75s ago".
                result = "{0}s ago"; // Show seconds only
                timeFactor = (int)duration;
            }
            else if (duration < 60 * 60) // Under 60 minutes
            {
                // Integer division truncates, so 100 seconds gives "1m ago" and 3599 seconds gives
                // "59m ago".
                result = "{0}m ago"; // Show minutes
                timeFactor = (int)(duration / 60);
            }
            else if (duration < (24 * 60) * 60) // Under 24 hours
            {
                // For example, 7200 seconds gives "2h ago".
                result = "{0}h ago"; // Show hours
                timeFactor = (int)(duration / 3600); // hours
            }
            else
            {
                // For example, 90000 seconds gives "1d ago".
                result = "{0}d ago"; // Show days
                timeFactor = (int)(duration / (24 * 3600)); // days
            }

            return string.Format(result, timeFactor);
        }
    }
}
