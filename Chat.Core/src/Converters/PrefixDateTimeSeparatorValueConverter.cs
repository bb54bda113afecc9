/*
 * Puts the parameter's text in front of the inherited time text; the implicit base constructor
 * leaves the text not upper-cased, and a null parameter throws.
 */
using System;
using System.Globalization;

namespace Chat.Core.Converters
{
    public class PrefixDateTimeSeparatorValueConverter : ChatMessageTimeValueConverter
    {
        protected override object Convert(double when, Type targetType, object parameter, CultureInfo culture)
        {
            var converted = base.Convert(when, targetType, parameter, culture);
            return parameter.ToString() + converted;
        }
    }
}
