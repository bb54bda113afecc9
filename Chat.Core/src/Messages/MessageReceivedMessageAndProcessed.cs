/*
 * Adds no members to MessageReceivedMessage; each constructor only forwards a sender and a message
 * to a base constructor.
 */
using Chat.Core.Model;

namespace Chat.Core.Messages {
    public class MessageReceivedMessageAndProcessed : MessageReceivedMessage {

        public MessageReceivedMessageAndProcessed(object sender, Message message)
            : base(sender, message, false) {
        }

        public MessageReceivedMessageAndProcessed(object sender, ReceivedMessage message)
            : base(sender, message) {
        }

        /// <summary>
        /// Copies msg's Sender and passes msg itself as the message argument.
        /// </summary>
        public MessageReceivedMessageAndProcessed(MessageReceivedMessage msg)
            : base(msg.Sender, msg) {
        }
    }
}
