/*
 * Ignores the login screen value and uses only Settings.ShowHiddenOptions and the parameter: with
 * hidden options on, only parameterless bindings give true; otherwise only bindings with a
 * parameter do.
 */
using System;
using System.Globalization;
using Chat.Core.Helpers;
using Chat.Core.Model;
using Cirrious.CrossCore.Converters;

namespace Chat.Core.Converters
{
    public class EnvironmentInfoVisibilityConverter : MvxValueConverter<LoginScreenType, bool>
    {
        protected override bool Convert(LoginScreenType value, Type targetType, object parameter, CultureInfo culture)
        {
            if (Settings.ShowHiddenOptions)
            {
                return (parameter == null);
            }

            return (parameter != null);
        }
    }
}
