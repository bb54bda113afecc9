/*
 * String extension that checks the shape of an email address: letters, digits and _.+- before a
 * single @, then a domain with at least one dot; null gives false.
 */
using System.Text.RegularExpressions;

namespace Chat.Core
{
    public static class EmailUtil
    {
        private const string EmailRegexPattern = @"^[a-zA-Z0-9_.+-]+@[a-zA-Z0-9-]+\.[a-zA-Z0-9-.]+$";

        public static bool IsEmail(this string source)
        {
            if (source == null)
            {
                return false;
            }

            return Regex.IsMatch(source, EmailRegexPattern, RegexOptions.Singleline);
        }
    }
}
