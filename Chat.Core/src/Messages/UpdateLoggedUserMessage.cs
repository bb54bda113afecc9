/*
 * A data-free message that carries only its sender.
 */
namespace Chat.Core.Messages
{
    public class UpdateLoggedUserMessage : BaseMessage
    {
        public UpdateLoggedUserMessage(object sender) : base(sender)
        {
        }
    }
}
