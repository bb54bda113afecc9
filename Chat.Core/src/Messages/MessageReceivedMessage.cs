using System;
using Cirrious.MvvmCross.Plugins.Messenger;
using Chat.Core.Helpers;
using Chat.Core.Model;


namespace Chat.Core.Messages
{
    /// <summary>
    /// Announces a message that was created, received or changed; it is held back while signed out,
    /// as the base class rules.
    /// </summary>
    public class MessageReceivedMessage : BaseMessage
    {
        public MessageReceivedMessage(object sender, Message message, bool isNewLocal)
            : base(sender)
        {
            Message = message;
            IsNewLocal = isNewLocal;
        }

        /// <summary>
        /// Copies Message, UpdateGroupRead and OldMessage from another notice; IsNewLocal and
        /// NewSentTime are not copied and keep their defaults.
        /// </summary>
        public MessageReceivedMessage(object sender, MessageReceivedMessage mrm)
            : base(sender)
        {
            Message = mrm.Message;
            UpdateGroupRead = mrm.UpdateGroupRead;
            OldMessage = mrm.OldMessage;
        }

        /// <summary>
        /// Converts with no shared key, so Body is left unset here.
        /// </summary>
        public MessageReceivedMessage(object sender, ReceivedMessage message)
            : base(sender)
        {
            Message = message.Convert(null);
        }

        public Message Message { get; }

        public bool IsNewLocal { get; set; }

        /// <summary>
        /// Update Group Read flags, should renew
        /// Send one message, read only last message in group
        /// </summary>
        public bool UpdateGroupRead { get; set; }

        /// <summary>
        /// Do not update seen time and total messages count
        /// helps to be sure that opened group will be on top of group list 
        /// </summary>
        public bool OldMessage { get; set; }
        /// <summary>
        /// Only call from local thread
        /// </summary>
        public double NewSentTime { set; get; }

        public override string ToString()
        {
            // Throws if Message is null, which happens when the converted received message was
            // null.
            return String.Format("MRM({0}, {1} - {2})", Message.GroupId, Message.Id, Message.State);
        }
    }

    public static class MessageReceivedMessageExtensions
    {
        /// <summary>
        /// Maps a server record onto the local model and returns null for null input; Body is
        /// decrypted only when a non-empty shared key is given, otherwise it stays unset.
        /// </summary>
        public static Message Convert(this ReceivedMessage message, string sharedKey)
        {
            if (message == null)
            {
                return null;
            }

            var result = new Message
            {
                Id = message.id,
                PlainContentType = message.content_type,
                ContentType = ExtensionMethods.ConvertContentType(message.content_type),
                Sender = message.user_id,
                GroupId = message.group_id,
                SentAt = message.sent_at
            };

            if (StringHelper.HasValue(sharedKey))
            {
                // Decrypts the content with the shared key; any failure in decryption reaches the
                // caller.
                result.Body = Settings.AesDecryptAsString(message.content, sharedKey);
            }

            return result;
        }
    }
}
