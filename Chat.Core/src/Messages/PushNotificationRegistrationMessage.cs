/*
 * Reports the outcome of a push-token registration. Every constructor chains into the
 * four-argument one, which also sets Error to an empty string. Passing one or two tokens sets
 * Registered to true and stores a missing high-priority token as an empty string. Passing only the
 * sender gives empty tokens with Registered false. Marked as allowed while logged out.
 */
namespace Chat.Core.Messages
{
    public class PushNotificationRegistrationMessage : BaseMessage
    {
        public PushNotificationRegistrationMessage(object sender, string pushToken, string highPriPushToken, bool registered) : base(sender)
        {
            this.PushToken = pushToken;
            this.HighPriorityPushToken = highPriPushToken;
            this.Registered = registered;
            this.Error = string.Empty;
        }

        public PushNotificationRegistrationMessage(object sender, string pushToken) : this(sender, pushToken, string.Empty, true)
        {
        }

        public PushNotificationRegistrationMessage(object sender, string pushToken, string highPriPushToken) : this(sender, pushToken, highPriPushToken, true)
        {
        }

        public PushNotificationRegistrationMessage(object sender) : this(sender, string.Empty, string.Empty, false)
        {
        }

        public string PushToken { get; private set; }

        public string HighPriorityPushToken { get; private set; }

        public bool Registered { get; set; }

        public string Error { get; set; }

        public override bool AllowWhenLoggedOut()
        {
            return true;
        }
    }
}
