using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Cirrious.CrossCore.Converters;

namespace Chat.Core.Converters
{
    public class BodyTextToOneLinerValueConverter : MvxValueConverter<string>
    {
        /// <summary>
        /// Carriage returns are dropped rather than spaced, so "\r\n" becomes one space, not two.
        /// Null input makes Regex.Replace throw.
        /// </summary>
        protected override object Convert(string lines, Type targetType, object parameter, CultureInfo culture)
        {
            // Remove '\r'
            string oneLiner = Regex.Replace(lines, @"\r", "");

            // Removing '\t' & '\n' => Single space
            oneLiner = Regex.Replace(oneLiner, @"\t|\n", " ");

            // Removing leading and trailing spaces, if any
            return oneLiner.Trim();
        }
    }
}
