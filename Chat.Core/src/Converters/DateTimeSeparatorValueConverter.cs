using System;
using System.Globalization;
using Chat.Core.Helpers;
using Cirrious.CrossCore.Converters;

namespace Chat.Core.Converters
{
    public class DateTimeSeparatorValueConverter : MvxValueConverter<double>
    {
        protected override object Convert(double when, Type targetType, object parameter, CultureInfo culture)
        {
            // Ajdust times
            DateTime now = DateTime.Now.ToLocalTime();
            var val = when.FromUnixTime();
            val = val.ToLocalTime();

            string output;

            // Year is compared before age, so a message from late December viewed in early January
            // shows the year form.
            if (now.Year == val.Year)
            {
                // Within same year, full you month day
                if ((now - val).TotalDays < 7)  // Less than 7 days
                {
                    // Check different day of the week
                    if (now.DayOfWeek == val.DayOfWeek)
                    {
                        // Show just time
                        output = val.ToString("h:mm tt", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        // Show both day of the week and time => ddd "DayName", h:mm tt (12-hour clock)
                        output = val.ToString("ddd h:mm tt", CultureInfo.InvariantCulture);
                    }
                }
                else
                {                    
                    // Show Date, i.e '23 Oct 6:48 PM'
                    output = val.ToString("d MMM h:mm tt", CultureInfo.InvariantCulture);
                }
            }
            else
            {
                // Show year, i.e '23 Oct 13 6:48 PM'
                output = val.ToString("d MMM yy h:mm tt", CultureInfo.InvariantCulture);
            }

            return output;
        }
    }
}
