// Reads an invitation link as the phone's platform did when the link opened the app: its query values into the core's QuickRegistrationAttempt.
using System;
using System.Linq;
using System.Net;
using Chat.Core.Model;

namespace Chat.Host
{
    public static class QuickRegistrationLink
    {
        /// <summary>
        /// new Uri throws on a relative or malformed url, and nothing here catches it.
        /// </summary>
        public static QuickRegistrationAttempt Parse(string url)
        {
            // Each pair splits at its first '=' only, so "a=b=c" maps a to "b=c", and a bare key
            // maps to an empty string. Only values are URL-decoded, and a repeated key makes
            // ToDictionary throw.
            var query = new Uri(url).Query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p.Length > 1 ? WebUtility.UrlDecode(p[1]) : string.Empty);
            // An absent key gives null, which stays distinct from a key present with an empty
            // value.
            Func<string, string> value = key => query.ContainsKey(key) ? query[key] : null;
            return new QuickRegistrationAttempt(url)
            {
                OrgId = value(QuickRegistrationAttempt.OrgIdKey),
                ContactId = value(QuickRegistrationAttempt.ContactIdKey),
                Time = value(QuickRegistrationAttempt.TimeKey),
                Key = value(QuickRegistrationAttempt.KeyKey),
                From = value(QuickRegistrationAttempt.FromKey),
                SSOPhrase = value(QuickRegistrationAttempt.SSOPhraseKey)
            };
        }
    }
}
