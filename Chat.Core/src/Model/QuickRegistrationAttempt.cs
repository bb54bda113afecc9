/*
 * Holds the parts of a quick-registration link together with the raw URL. The constructor stores
 * only the URL, and the other properties are set afterwards. IsMessageValid requires OrgId,
 * ContactId, Time and Key, while From and SSOPhrase are optional. IsSSO is true for any non-empty
 * SSOPhrase.
 */
using Chat.Core.Exceptions;

namespace Chat.Core.Model
{
    /// <summary>
    /// Invitational registration from link through email
    /// </summary>
    public class QuickRegistrationAttempt
    {
        public const string OrgIdKey = "orgId";
        public const string ContactIdKey = "contactId";
        public const string TimeKey = "time";
        public const string KeyKey = "key";
        public const string FromKey = "from";
        public const string SSOPhraseKey = "ssoPhrase";

        public string OrgId { get; set; }

        public string ContactId { get; set; }

        public string Time { get; set; }

        public string Key { get; set; }

        public string From { get; set; }

        public string OriginalUrl { get; set; }

        public string SSOPhrase { get; set; }

        /// <summary>
        /// Only null counts as missing here, so empty strings pass the check.
        /// </summary>
        public bool IsMessageValid
        {
            get
            {
                return this.OrgId != null
                       && this.ContactId != null
                       && this.Time != null 
                       && this.Key != null;
            }
        }

        public bool IsSSO
        {
            get
            {
                return !string.IsNullOrEmpty(this.SSOPhrase);
            }
        }

        public QuickRegistrationAttempt(string url)
        {
            this.OriginalUrl = url;
        }
    }
}
