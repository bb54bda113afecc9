/*
 * Message pairing a call response type with a message and a separate message id string. The id is
 * passed explicitly rather than read from the Message.
 */
using Cirrious.MvvmCross.Plugins.Messenger;
using Chat.Core.Model;

namespace Chat.Core.Messages
{
    public class VideoCallMessage : BaseMessage
    {
        public VideoCallMessage(object sender, Message message, string messageId, CallResponseType callResponseType)
            : base(sender)
        {
            MessageId = messageId;
            Message = message;
            CallResponseType = callResponseType;
        }

        public string MessageId { get; set; }

        public Message Message { get; set; }

        public CallResponseType CallResponseType { get; set; }
    }
}
