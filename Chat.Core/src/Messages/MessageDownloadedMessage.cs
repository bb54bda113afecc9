/*
 * Carries downloaded Message objects with a CtqContextId that defaults to 0. The single-message
 * constructor wraps its message in a new one-item list and chains to the list constructor, so
 * Messages is a list in both cases.
 */
using System.Collections.Generic;
using Chat.Core.Model;

namespace Chat.Core.Messages
{
    public class MessageDownloadedMessage : BaseMessage
    {
        public MessageDownloadedMessage(object sender, Message msg, int ctqContextId = 0) : this(sender, new List<Message> { msg }, ctqContextId)
        {
        }

        public MessageDownloadedMessage(object sender, List<Message> messages, int ctqContextId = 0) : base(sender)
        {
            this.Messages = messages;
            this.CtqContextId = ctqContextId;
        }

        public List<Message> Messages { get; private set; }

        public int CtqContextId { get; set; }
    }
}
