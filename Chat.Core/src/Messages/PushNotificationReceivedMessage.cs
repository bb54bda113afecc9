/*
 * Carries a registration flag and a group id. The constructor stores navigateToGroupId as
 * PushLinkedGroupId, which is read-only afterwards, while Registered stays settable.
 */
namespace Chat.Core.Messages
{
    public class PushNotificationReceivedMessage : BaseMessage
    {
        public PushNotificationReceivedMessage(object sender, bool registered, int navigateToGroupId) : base(sender)
        {
            this.PushLinkedGroupId = navigateToGroupId;
            this.Registered = registered;
        }

        public bool Registered { get; set; }

        public int PushLinkedGroupId { get; private set; }
    }
}
