using System;

namespace Chat.Core.Helpers
{
    /// <summary>
    /// Unix time in seconds, as the server's sent_at; FromUnixTime gives a UTC DateTime.
    /// </summary>
    public static class DateTimeExtensions
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static double ToUnixTime(this DateTime dateTime)
        {
            return (dateTime.ToUniversalTime() - Epoch).TotalSeconds;
        }

        public static DateTime FromUnixTime(this double unixTime)
        {
            return Epoch.AddSeconds(unixTime);
        }
    }
}
