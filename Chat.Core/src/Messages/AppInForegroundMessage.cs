/*
 * A data-free message that carries only its sender and overrides AllowWhenLoggedOut to return
 * true, which marks it as allowed while logged out.
 */
namespace Chat.Core.Messages
{
    public class AppInForegroundMessage : BaseMessage
    {
        public AppInForegroundMessage(object sender) : base(sender)
        {
        }

        public override bool AllowWhenLoggedOut()
        {
            return true;
        }
    }
}
