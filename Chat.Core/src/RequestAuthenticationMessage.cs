using Cirrious.MvvmCross.Plugins.Messenger;
using Chat.Core.Messages;

namespace Chat.Core
{
    /// <summary>
    /// Message to indicate that a request failed by auth failure
    /// </summary>
    public class RequestAuthenticationMessage : BaseMessage
    {
        /// <summary>
        /// Carries only the sender. Receivers learn from the type alone that a request failed
        /// authentication.
        /// </summary>
        public RequestAuthenticationMessage(object sender)
            : base(sender)
        {
        }
    }
}
