/*
 * Carries a single text from its sender, exposed as Message and fixed at construction.
 */
namespace Chat.Core.Messages
{
    public class SystemMessageReceived : BaseMessage
    {
        public SystemMessageReceived(object sender, string message) : base(sender)
        {
            this.Message = message;
        }

        public string Message { get; private set; }
    }
}
