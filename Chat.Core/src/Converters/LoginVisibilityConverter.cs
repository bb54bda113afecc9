/*
 * Returns true when the screen type and the parameter share any bit, so 0b0101 against 0b0100 is
 * true; a parameter that is not a LoginScreenType, including a string from markup, gives false.
 */
using System;
using System.Globalization;
using Chat.Core.Model;
using Cirrious.CrossCore.Converters;

namespace Chat.Core.Converters
{
    public class LoginVisibilityConverter : MvxValueConverter<LoginScreenType, bool>
    {
        protected override bool Convert(LoginScreenType loginType, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(parameter is LoginScreenType))
            {
                return false;
            }

            return (loginType & (LoginScreenType)parameter) != 0;
        }
    }
}
