/*
 * Picks the label for a reminder's start or end field, using the binding parameter to choose the
 * field and the bool to choose between the one-off and the daily wording.
 */
using Cirrious.CrossCore.Converters;
using System;
using System.Globalization;

namespace Chat.Touch
{
    /// <summary>
    /// A BoolToLabel that display alternative label when it's a daily reminder
    /// </summary>
    public class DailyBoolToLabelConverter : MvxValueConverter<bool, string>
    {
        const string StartLabel = "Start";
        const string EndLabel = "End";
        const string StartDailyLabel = "Every day from";
        const string EndDailyLabel = "To";

        protected override string Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws if the parameter is not a string; a null parameter reaches the last
            // branch and yields null.
            string paramString = (string)parameter;
            if (paramString == "start")
            {
                // Example: value true with parameter "start" gives "Every day from"; false gives
                // "Start".
                return !value ? StartLabel : StartDailyLabel;
            }
            else if (paramString == "end")
            {
                return !value ? EndLabel : EndDailyLabel;
            }
            else
            {
                return paramString;
            }
        }

    }
}
