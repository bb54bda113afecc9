/*
 * A data-free message that carries only its sender.
 */
namespace Chat.Core.Messages
{
    public class PushGroupDownloadedMessage : BaseMessage
    {
        public PushGroupDownloadedMessage(object sender) : base(sender)
        {
        }
    }
}
