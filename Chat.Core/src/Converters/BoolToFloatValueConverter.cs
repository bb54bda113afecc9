using System;
using System.Globalization;
using Cirrious.CrossCore.Converters;

namespace Chat.Core.Converters
{
    public class BoolToFloatValueConverter : MvxValueConverter<bool, float>
    {
        protected override float Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter is "trueValue;falseValue", e.g. "1;0.5", and false picks the second.
            // Parsing uses the invariant culture.
            var values = (parameter as string).Split(';');

            if (!value)
            {
                return System.Convert.ToSingle(values[1], CultureInfo.InvariantCulture);
            }

            return System.Convert.ToSingle(values[0], CultureInfo.InvariantCulture);
        }
    }
}
