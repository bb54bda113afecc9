/*
 * A data-free message that carries only its sender, so subscribers react to its type alone.
 */
namespace Chat.Core.Messages
{
    public class AppInBackgroundMessage : BaseMessage
    {
        public AppInBackgroundMessage(object sender) : base(sender)
        {
        }
    }
}
