/*
 * Formats a DateTime with the invariant culture according to a string parameter: empty or null
 * gives "Oct 23, ... 6:48 PM" with year, "DateOnly" gives the date alone, and "TimeOnly" gives a
 * zero-padded "06:48 PM".
 */
using System;
using System.Globalization;
using Cirrious.CrossCore.Converters;

namespace Chat.Core.Converters
{
    public class ExtractDateOrTimeValueConverter : MvxValueConverter<DateTime>
    {
        public const string TimeOnlyParameter = "TimeOnly";
        public const string DateOnlyParameter = "DateOnly";
        public const string FullDateTimeParameter = "";

        protected override object Convert(DateTime when, Type targetType, object parameter, CultureInfo culture)
        {
            // The direct cast throws InvalidCastException when the parameter is not a string.
            string op = (string)parameter;

            // Empty for default FullDateTimeParameter
            if (string.IsNullOrEmpty(op))
            {
                return when.ToString("MMM dd, yyyy h:mm tt", CultureInfo.InvariantCulture);
            }

            if (op == DateOnlyParameter)
            {
                return when.ToString("MMM dd, yyyy", CultureInfo.InvariantCulture);
            }

            if (op == TimeOnlyParameter)
            {
                return when.ToString("hh:mm tt", CultureInfo.InvariantCulture);
            }

            // Any other parameter text, including a differently cased "dateonly", gives an empty
            // string.
            return string.Empty;
        }
    }
}
