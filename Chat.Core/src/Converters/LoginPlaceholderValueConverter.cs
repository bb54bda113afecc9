/*
 * Chooses the localized placeholder text for a login field from the screen type and the binding
 * parameter. A "Password" parameter gets the reset-password or normal password placeholder, and
 * any other parameter falls through to a per-screen-type text.
 */
using System;
using System.Globalization;
using Chat.Core.Model;
using Cirrious.CrossCore.Converters;
using LocalizedResources = Chat.Core.Resources.LocalizedResources;

namespace Chat.Core.Converters
{
    public class LoginPlaceholderValueConverter : MvxValueConverter<LoginScreenType, string>
    {
        public const string SaveNameFieldParameter = "Savename";
        public const string PasswordFieldParameter = "Password";

        protected override string Convert(LoginScreenType loginType, Type targetType, object parameter, CultureInfo culture)
        {
            var output = string.Empty;

            // object.Equals compares by value for a string parameter, so only an exact,
            // case-sensitive "Password" takes this branch.
            if (object.Equals(parameter, PasswordFieldParameter))
            {
                if (loginType == LoginScreenType.ResetPassword)
                {
                    output = LocalizedResources.Login_Placeholder_ResetPassword;
                }
                else
                {
                    output = LocalizedResources.Login_Placeholder_Password;
                }
            }
            else
            {
                switch (loginType)
                {
                    case LoginScreenType.SSOLogin:
                        {
                            // For SSO login, the parameter is inserted into the member template,
                            // with null becoming empty, and leading spaces are trimmed. If the
                            // template starts with its placeholder followed by a space, an empty
                            // parameter leaves no leading gap.
                            output = string.Format(LocalizedResources.Login_Placeholder_Member, parameter ?? string.Empty).TrimStart(' ');
                        }

                        break;

                    case LoginScreenType.OrgSearch:
                        {
                            output = LocalizedResources.Login_Placeholder_OrgSearch;
                        }

                        break;

                    // Every other screen type, including ResetPassword when the parameter is not
                    // "Password", shows the username placeholder.
                    default:
                        {
                            output = LocalizedResources.Login_Placeholder_Username;
                        }

                        break;
                }
            }

            return output;
        }
    }
}
