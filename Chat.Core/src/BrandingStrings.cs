/*
 * Fixed branding values: display and internal app names, invitation, feedback and help texts,
 * support and legal page addresses, the main color, and keys and ids for outside services.
 */
namespace Chat.Core
{
	public static class BrandingStrings
	{
		/// <summary>
		/// The same address is also written into the invitation texts, so changing it here does not
		/// change them.
		/// </summary>
		public const string DownloadUrl = "www.securechat.example/download";
		public const string CallErrorEmailSubjectTemplate = "HipaaBridge -- Voice/Video calling help!";

		public const string TaltaZoSupportEmail = "support@securechat.example";
		public const string InviteServiceSubject = "HIPAA-compliant secure texting and telemedicine app";
		/// <summary>
		/// Paragraphs are separated by "\n\n".
		/// </summary>
		public const string InviteServiceBody = "Look at this app called “HipaaBridge.” We can use it for secure, HIPAA-compliant texting and video calls for telemedicine. It also has a neat walkie-talkie feature you can use to send me voice messages – faster than typing a text or using the phone.\n\nThe video calling works just like Facetime or Skype, but HIPAA-compliant for telemedicine.\n\nHere's a link to download the app. Best to open it from your mobile device to download right away: www.securechat.example/download";
	    public const string InviteServiceSms = "Use HipaaBridge to chat securely. Works like texting and does telemedicine like FaceTime, but HIPAA-compliant. Download: www.securechat.example/download";

        public const string FeedbackSubject = "Feedback on HipaaBridge";
		public const string FeedbackEmail = "support@securechat.example";

		public const string HelpAndAboutPageUrl = "https://support.securechat.example";
		public const string TermsPageUrl = "http://www.securechat.example/securemessaging-terms/";
		public const string PrivacyPolicyPageUrl = "http://www.securechat.example/securemessaging-privacypolicy/";
		public const string TermsPageTitle = "Terms of HipaaBridge";
		public const string HelpPageTitle = "HipaaBridge Help";

		/// <summary>
		/// Takes one format argument, the name of the person being invited.
		/// </summary>
		public const string InvitationTitleFormat = "Invite {0} to HipaaBridge:";

		public const string AppUsersSegmentTitle = "HipaaBridge Users";

		public const string MessagePlaceholder = "HipaaBridge securely";

		public const string ThreadsViewApplicationName = "HipaaBridge";
		public const string ApplicationName = "HipaaBridge";
		/// <summary>
		/// Internal name, separate from the display names above; the settings prefix and auth
		/// application name use the same value.
		/// </summary>
		public const string UniqueApplicationName = "TaltaZo";
		
		/// <summary>
		/// RGB channels, each 0 to 255.
		/// </summary>
		public static readonly ChatColor ApplicationMainColor = new ChatColor(72, 120, 188);
		
		/// <summary>
		/// Keys and client ids used to set up crash reporting, sign-in and app distribution on each
		/// platform.
		/// </summary>
		public const string RaygunApiKey = "YOUR_RAYGUN_API_KEY";
		
		public const string Auth0BackendUrl = "https://auth.securechat.example/auth";
		public const string Auth0LoginClientId = "YOUR_AUTH0_CLIENT_ID";
		
		public const string ApplicationSettingsPrefix = "TaltaZo";
		
		public const string HockeyAppIdTouch = "YOUR_HOCKEYAPP_ID_IOS";
		public const string HockeyAppIdDroid = "YOUR_HOCKEYAPP_ID_ANDROID";

		public const string Auth0Namespace = "tenant.auth0.example";

		public const string AuthApplicationName = "TaltaZo";
	}
}
