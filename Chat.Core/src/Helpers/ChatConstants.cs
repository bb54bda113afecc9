/*
 * Holds the app's shared values: paging sizes, cache limits, push payload keys, content types,
 * media paths, user-facing strings and server endpoint URLs. Tunable limits are static readonly
 * fields set once in the static constructor. The endpoint URLs are plain static strings that stay
 * null until SetupExternalUrls builds them from the current Settings. Many URLs keep
 * composite-format placeholders such as {0} for callers to fill per request. Const fields are
 * inlined where they are used, so code that reads only a const does not trigger the static
 * constructor.
 */
using System;
using System.Collections.Generic;

namespace Chat.Core.Helpers
{
    public static class ChatConstants
    {
        #region HTTP INTERNAL AND EXTERNAL URLS

        /// <summary>
        /// Set to 10 in the static constructor rather than declared const, so it is fixed at first
        /// use of the class and cannot be reassigned afterwards.
        /// </summary>
        public static readonly int DownloadedGroupsPerPage;

        /// <summary>
        /// The static constructor copies ContactsPageSize into this field, so both are 50 and
        /// change together when the const is edited.
        /// </summary>
        public static readonly int DownloadedDirectoryEntriesPerPage;

        public static readonly int DownloadedMessagesPerPage;

        /// <summary>
        /// Set to 3 in the static constructor.
        /// </summary>
        public static readonly int MaxNetworkRetries;

        /// <summary>
        /// 350 milliseconds, set in the static constructor.
        /// </summary>
        public static readonly TimeSpan VibrationDuration;

        /// <summary>
        /// How large, in number of records, should the Contact Cache be.
        /// </summary>
        public static readonly int ContactCacheSizeThreshold;

        /// <summary>
        /// How large, in number of records, should the Group Cache be.
        /// /// </summary>
        public static readonly int GroupCacheSizeThreshold;

        /// <summary>
        /// Set to 25 in the static constructor; like the other readonly limits it cannot change
        /// after type initialization.
        /// </summary>
        public static readonly int NumberOfPreviousMessagesToFetch;

        /// <summary>
        /// Set to 2 in the static constructor.
        /// </summary>
        public static readonly int NumberOfPagesLeftToTriggerFetch;

        /// <summary>
        /// Defines the border of height and weight - all bitmaps shall fit white 2400 * 2400 square
        /// </summary>
        public static readonly int MaxBitmapHeightAndWidth;

        #region Constants for sytalia agora

        /// <summary>
        /// Smallest measured time unit, in seconds
        /// </summary>
        public const double SmallestMeasuredTimeUnit = 0.001d; // reciprocal to 1.0 / 1000.0

        #endregion

        public const string USCountryCode = "+1";

        public const string UKCountryCode = "+44";

        /// <summary>
        /// Maps a country display name to its dialing prefix and holds two entries, United States
        /// to +1 and United Kingdom to +44. The field reference is readonly, but the dictionary's
        /// contents can still be modified through IDictionary.
        /// </summary>
        public static readonly IDictionary<string, string> SupportedCountries;

        #endregion HTTP INTERNAL AND EXTERNAL URLS

        /// <summary>
        /// Assigned in the static constructor but not readonly, so other code can overwrite this
        /// and the image and header names below.
        /// </summary>
        public static string HipaaChatUpdateUrl;

        /// <summary>
        /// Asset keys for default contact and group pictures, paired with the Bundle fields below,
        /// whose values are dotted embedded-resource names under Chat.Core.Assets.images.
        /// </summary>
        public static string ContactWithNoPictureImageKey;

        public static string GroupWithNoPictureImageKey;

        public static string ContactWithNoPictureImageBundle;

        public static string GroupWithNoPictureImageBundle;

        /// <summary>
        /// HTTP header names, set in the static constructor.
        /// </summary>
        public static string PurgeHeader;

        public static string LockedHeader;

        #region Static Server URLs

        /// <summary>
        /// Eight 64-character hex strings joined by semicolons, the same separator as
        /// ItemsSeparator, so splitting on it yields one entry per line of the literal.
        /// </summary>
        public const string AdministratorsId = "39f04c2ae49b6abc2d279bde067c3171cd7a970a2c19f77ef22717b8561f7c58;" +
                                              "3b368f8e2c401993d9895b3e0b343b8c91e47a33b4cdc40172eca62b4dd2f75c;" +
                                              "677ea6713c0aba59ea686a32debedf1be84ef6e78113ef61c8681cb4b41d1463;" +
                                              "786615c2a645e21cbcca88f2f07d3b36394ecd63f82c4f9081603899c2267f4a;" +
                                              "ee81b7673c408059ebd58aa9e69642afeac79a2b75ba72675380e8d759eea9c8;" +
                                              "21f7594d3c366a79bd7e4aa825d5d5dc683d09c6527cb314eb182c33861b822f;" +
                                              "03191539bb314b43a80158b29a275757bc35303e6a95b74d50f90d1dcad33b69;" +
                                              "197575cd5b90c6a0daa343506ffb3af7d9663563248f0a58c04e5afb83455ae4";

        public const string AwsAccessKey = "YOUR_AWS_ACCESS_KEY";

        public const string AwsSecretAccessKey = "YOUR_AWS_SECRET_ACCESS_KEY";

        /// <summary>
        /// Because this is a const false, any branch that tests it is fixed when the code is
        /// compiled.
        /// </summary>
        public const bool DisplayEnvironmentButton = false;

        public const string InsightsAppKey = "YOUR_INSIGHTS_APP_KEY";

        public const string AwsNamespace = "HipaaChat.prod";

        public const string RaygunApiKey = "YOUR_RAYGUN_API_KEY";

        /// <summary>
        /// Key names for push payload fields; PushKeyForSilent holds the content-available key.
        /// </summary>
        public const string PushKeyForGroupId = "group";
        public const string PushKeyForType = "type";
        public const string PushKeyNumOfUnreadMsgs = "unread";
        public const string PushKeyForSilent = "content-available";
        public const string PushKeyForMediaKey = "media_key";
        public const string PushKeyForMessageID = "id";
        public const string PushKeyForNotificationData = "notification_data";
        public const string PushKeyForSytaLiaSessionID = "session";
        public const string PushKeyForCallVerb = "callstate";

        public const string ClearBackStackKey = "clearBackStack";

        public const string ForgotPagesBetweenThreadsAndCurrent = "forgotPagesBetweenThreadsAndCurrent";

        public const long MaxEpochTime = 25340230080L; // in epoch

        /// <summary>
        /// Separator for semicolon-joined lists such as AdministratorsId.
        /// </summary>
        public const string ItemsSeparator = ";";

        /// <summary>
        /// Just some organization which exists on all servers. Must be not hardcoded
        /// </summary>
        public const string HipaaOrganizationId = "1";
        /// <summary>
        /// The minutes and seconds expirations are independent values (30 minutes versus 82
        /// seconds), not conversions of each other.
        /// </summary>
        public const int CallMessageExpirationInMin = 30;
        //Time to keep local messages if notification does not reach the device. Should be 1 minute more than remote SytaLia TimeOut to open WebSocket
        public const int CallMessageExpirationInSeconds = 82;

        #endregion

        #region Hard-Wired URLS

        /// <summary>
        /// Also copied into DownloadedDirectoryEntriesPerPage by the static constructor.
        /// </summary>
        public const int ContactsPageSize = 50;
        public const string NotALetterContactsSectionName = "#";

        /// <summary>
        /// This and the other non-const URL fields in this region are null until SetupExternalUrls
        /// runs.
        /// </summary>
        public static string AuthUrl;

        public static string AuthForgotUrl;

        public static string AuthResetUrl;

        public static string AuthSignupUrl;

        public static string AuthSecurityQuestionsUrl;

        public static string AuthUserDetailsUrl;

        /// <summary>
        /// SetupExternalUrls prefixes this with the SSO host to form SSOInfoUrl and leaves {0}, the
        /// key phrase, for the caller.
        /// </summary>
        public const string SSOInfoPath = "api/v1/organization/keyPhrase/{0}/sso/info";

        public static string SSOInfoUrl;

        /// <summary>
        /// Appended to the SSO host to build SSOMemberUrl; {0} stays for the caller.
        /// </summary>
        public const string SSOMemberPath = "manage/{0}";

        public const string SSOTokenHeader = "jwtToken";

        public static string SSOMemberUrl;

        /// <summary>
        /// Four placeholders filled in order: organization id, contact id, time and key;
        /// SetupExternalUrls prefixes the SSO host.
        /// </summary>
        public const string QuickRegistrationFormat = "api/v1/autoSignup?orgId={0}&contactId={1}&time={2}&key={3}";
        public static string QuickRegistrationUrl;

        public static string StatusUrl;

        public static string ProfileUrl;

        public static string PresenceUrl;

        public static string OrganizationsUrl;

        public static string OrganizationUsersUrl;

        public static string CreateUserUrl;

        public static string CurrentUserUrl;

        public static string ContactInfoUrl;

        /// <summary>
        /// {0} is the page number and {1} the per-page count in the format SetupExternalUrls
        /// builds.
        /// </summary>
        public static string DirectoryContactListUrl;

        public static string DirectoryGroupListUrl;

        public static string DirectoryContactUrl;

        public static string MessagesUrl;

        public static string GroupUrl;

        public static string GroupMessagesUrl;

        public static string MediaAudioUrl;

        public static string MediaPhotosUrl;

        public static string MediaVideoUrl;

        public static string AttachmentsUrl;

        public static string ProfilePhotosUrl;

        public static string SeenReceiptsUrl;

        public static string ListContactsUrl;

        public static string QueryContactsByHashUrl;

        public static string SearchContacts;

        public static string SearchContactsByCriteria;

        public static string ClientsUrl;

        public static string ClientWipedUrl;

        public static string DevicesUrl;

        public static string DeviceUnregisterUrl;

        public static string WebSocketUrl;

        public static string VideoCallRequestNew;

        public static string VideoCallAccept;

        public static string VideoCallDecline;

        public static string VideoCallCheckIfExists;

        #endregion Hard-Wired URLS

        #region Content Types

        /// <summary>
        /// Plain message content types use MIME strings, while the Ex variants below use bare words
        /// such as image and audio.
        /// </summary>
        public const string TextMessageContentType = "text";

        public const string ImageMessageContentType = "image/jpeg";

        public const string AudioMessageContentType = "audio/mpeg";

        // ContetTypes for REST and messages
        public const string ImageExMessageContentType = "image";

        public const string AudioExMessageContentType = "audio";

        public const string VideoMessageContentType = "video";

        public const string CallAudioContentType = "call_audio";

        public const string CallVideoContentType = "call_video";

        /// <summary>
        /// A second spelling of the call content types, distinct from call_audio and call_video.
        /// </summary>
        public const string CallAudioExContentType = "AudioCall";

        public const string CallVideoExContentType = "VideoCall";

        // For call WS commands
        public const string CallVerbsCalling = "calling";
        public const string CallVerbsAccept = "accept";
        public const string CallVerbsDecline = "decline";
        public const string CallVerbsEnd = "end";
        /// <summary>
        /// The literal text &lt;null&gt;, not a null reference, so it compares as an ordinary
        /// string.
        /// </summary>
        public const string CallVerbsLegacyCalling = "<null>";

        #endregion Content Types

        #region Folder structure

        public const string MediaFolderVideo = "video_clip";

        public const string MediaFolderImage = "image";

        public const string MediaFolderAudio = "audio";

        /// <summary>
        /// The notification content type.
        /// </summary>
        public const string NotificationContentType = "notification";

        /// <summary>
        /// The key for content type high priority notification.
        /// </summary>
        public const string NotificationHighPriorityContentType = "notification_high";

        /// <summary>
        /// {0} takes the file name, and each path starts with its MediaFolder constant; for
        /// example, abc becomes video_clip/abc.mp4.
        /// </summary>
        public const string MediaFolderAudioPath = "audio/{0}.mp4";
        public const string MediaFolderImagePath = "image/{0}.jpg";
        public const string MediaFolderVideoPath = "video_clip/{0}.mp4";

        #endregion Folder structure

        #region Call UI strings

        public const string CallGroupNotSupportMessage = "Sorry, Audio/video calls are not available in group messages.";

        public const string GroupInfoPrivateNotSupportMessage = "Sorry, Contact Info is not supported now.";
        
        public const string CallVideoSuffix = "Consult";

        public const string CallAudioSuffix = "Call";

        /// <summary>
        /// Needs three format arguments; supplying fewer makes string.Format throw a
        /// FormatException.
        /// </summary>
        public const string CallNotAvailableMessageTemplate = "{0} is not available for a {1} {2}.";

        public const string CallErrorPopupTitle = "Couldn't connect";

        public const string CallErrorPopupMessage = "We couldn’t connect this call, possibly due to firewall or security settings on your network. We can help sort this out, just send us an email.";
        public const string CallErrorPopupButtonNo = "No, Thanks";
        public const string CallErrorPopupButtonEmail = "Email Us";

        public const string CallErrorEmailSubjectTemplate = @"HipaaBridge -- Voice/Video calling help!";

        /// <summary>
        /// {0} receives the error description when the email body is formatted.
        /// </summary>
        public const string CallErrorEmailBodyTemplate = "Hi, I wasn't able to connect a call chat. Error description: {0}";

        public const string HipaaChatSupportEmail = "support@messaging.example";

        /// <summary>
        /// Contains a CRLF, so the text shows on two lines.
        /// </summary>
        public const string CantPickLatestPhotoMessage = "Can't pick latest photo.\r\nAccess to photos is denied or you don't have pictures yet.";

        #endregion Call UI strings

        public const string MailSentTitle = "Send email from:";

        public const string MailOutlook = "Outlook App";

        public const string MailNative = "Mail";

        public const string MailOutlookInvite = "Send an Invite by Outlook app";

        public const string MailNativeInvite = "Send an Invite by Email";

        public const string TextInvite = "Send an Invite by Text";

        public const string Cancel = "Cancel";

        public const int AvatarImageSize = 256;

        public const int MaxGroupNameSize = 125;

        /// <summary>
        /// 1048576 is 1024 × 1024.
        /// </summary>
        public const int PartSize = 1048576;

        public const int PutMsgAtEnd = -1;

        public const string AgoraLogFileName = "agora.log";

        /// <summary>
        /// Runs once, before the first access to any non-const static member. After it runs, every
        /// readonly limit above is fixed for the life of the process. It also builds the country
        /// map and sets the default picture and header names.
        /// </summary>
        static ChatConstants()
        {
            DownloadedGroupsPerPage = 10;
            DownloadedDirectoryEntriesPerPage = ContactsPageSize;
            DownloadedMessagesPerPage = 100;
            MaxNetworkRetries = 3;
            VibrationDuration = TimeSpan.FromMilliseconds(350);
            ContactCacheSizeThreshold = 250;
            GroupCacheSizeThreshold = 100;
            NumberOfPreviousMessagesToFetch = 25;
            NumberOfPagesLeftToTriggerFetch = 2;
            MaxBitmapHeightAndWidth = 2400;

            SupportedCountries = new Dictionary<string, string>
            {
                { "United States", USCountryCode },
                { "United Kingdom", UKCountryCode }
            };

            HipaaChatUpdateUrl = "www.messaging.example/getapp";

            ContactWithNoPictureImageKey = "image/avatar.png";
            GroupWithNoPictureImageKey = "image/group.png";
            ContactWithNoPictureImageBundle = "Chat.Core.Assets.images.avatar.png";
            GroupWithNoPictureImageBundle = "Chat.Core.Assets.images.group.png";

            PurgeHeader = "X-SecureMessaging-Purge";
            LockedHeader = "X-SecureMessaging-Locked";
        }

        public static void SetupExternalUrls()
        {
            // The base ends in a slash, so every REST path below is appended without a leading
            // one.
            var server = StringHelper.FormatEx("https://{0}/", Settings.ServerAddress);

            // user login/registration
            AuthUrl = server + "logins";
            AuthSignupUrl = server + "registered_users";

            // security questions
            AuthSecurityQuestionsUrl = server + "security_questions";

            // forgot password
            AuthForgotUrl = server + "forgot_password";
            AuthResetUrl = server + "reset_password";
            // The environment's sign-in service host; {0} takes the access token.
            AuthUserDetailsUrl = "https://" + Environments.GetEnvironment(Settings.EnvironmentId).Auth0Server + "/userInfo?access_token={0}";

            // sso urls
            var ssoServer = StringHelper.FormatEx("https://{0}/", Settings.Instance.SSOServerAddress);

            // SSO endpoints use their own host, read through Settings.Instance rather than the
            // static Settings members used for the main server.
            SSOInfoUrl = ssoServer + SSOInfoPath;

            SSOMemberUrl = ssoServer + SSOMemberPath;

            QuickRegistrationUrl = ssoServer + QuickRegistrationFormat;

            StatusUrl = server + "status";

            ProfileUrl = server + "profile";

            PresenceUrl = server + "presence";

            ClientsUrl = server + "clients";
            // {0} is left in place for the caller to fill.
            ClientWipedUrl = server + "clients/{0}/success";

            DevicesUrl = server + "devices";
            DeviceUnregisterUrl = server + "devices/{0}";

            // user profile
            CreateUserUrl = server + "users";
            // Same address as ProfileUrl.
            CurrentUserUrl = server + "profile";

            // user
            ContactInfoUrl = server + "contacts/{0}";

            // message related
            MessagesUrl = server + "messages";
            GroupUrl = server + "groups";
            GroupMessagesUrl = server + "groups/{0}/messages";

            // contacts
            ListContactsUrl = server + "contacts";

            // Both queries keep {0} for the search text and add m=1.
            QueryContactsByHashUrl = server + "contacts?q={0}&m=1";

            SearchContacts = server + "search?q={0}&m=1";

            // searchByCriteria
            SearchContactsByCriteria = server + "organizations/{0}/users/search?q={1}";

            OrganizationsUrl = server + "organizations";
            OrganizationUsersUrl = server + "organizations/{0}/users";

            // media
            MediaAudioUrl = server + "media/audio";
            // MediaPhotosUrl and ProfilePhotosUrl end up with the same address.
            MediaPhotosUrl = server + "media/photo";
            MediaVideoUrl = server + "media/video_clip";

            AttachmentsUrl = server + "media/notification";

            // profile photos
            ProfilePhotosUrl = server + "media/photo";

            // delivery receipts
            SeenReceiptsUrl = server + "receipts/{0}";

            // directories
            DirectoryContactListUrl = server + "directories/contacts?page={0}&per_page={1}";
            DirectoryGroupListUrl = server + "directories/groups?page={0}&per_page={1}";
            DirectoryContactUrl = server + "directories/contacts/{0}";

            // Uses the wss scheme and has no trailing slash, unlike the REST base.
            WebSocketUrl = StringHelper.FormatEx("wss://{0}", Settings.ServerAddress);

            // Call endpoints sit under media/video on the main server.
            VideoCallRequestNew = server + "media/video/call";
            VideoCallAccept = server + "media/video/accept";
            VideoCallDecline = server + "media/video/decline";
            VideoCallCheckIfExists = server + "media/video/exists";
        }
    }
}
