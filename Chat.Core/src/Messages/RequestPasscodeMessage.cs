/*
 * A data-free message that carries only its sender.
 */
namespace Chat.Core.Messages
{
    public class RequestPasscodeMessage : BaseMessage
    {
        public RequestPasscodeMessage(object sender) : base(sender)
        {
        }
    }
}
