using System;
using System.Globalization;

namespace Chat.Core.Helpers
{
    /// <summary>
    /// String helpers; FormatEx formats with the invariant culture, so numbers in URLs and logs
    /// read the same on every device.
    /// </summary>
    public static class StringHelper
    {
        public static string FormatEx(this string format, params object[] args)
        {
            return string.Format(CultureInfo.InvariantCulture, format, args);
        }

        public static bool HasValue(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsNullOrWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// An empty string becomes null.
        /// </summary>
        public static string ValueOrNull(this string value)
        {
            return value.HasValue() ? value : null;
        }

        /// <summary>
        /// A separate copy of the string; null stays null.
        /// </summary>
        public static string CreateNew(this string value)
        {
            return value == null ? null : new string(value.ToCharArray());
        }

        /// <summary>
        /// Type, message, stack and inner exceptions, for the log.
        /// </summary>
        public static string Format(Exception exception)
        {
            return exception.ToString();
        }
    }
}
