/*
 * Two messenger payloads: one carries a single seen receipt, the other a group's id and its new
 * seen status, each set once in the constructor.
 */
using Chat.Core.Messages;
using Chat.Core.Model;

namespace Chat.Core
{
    public class SeenReceiptMessage : BaseMessage
    {
        public SeenReceipt Receipt { get; private set; }
		
		public SeenReceiptMessage(object sender, SeenReceipt receipt)
            : base(sender)
        {
            Receipt = receipt;
        }

    }

    public class GroupSeenStatusChangedMessage : BaseMessage
    {
        public int GroupId { get; private set; }
        /// <summary>
        /// Nullable; a null status is passed through unchanged from the constructor.
        /// </summary>
        public MessageSeenStatus? SeenStatus { get; private set; }

        public GroupSeenStatusChangedMessage(object sender, int groupId, MessageSeenStatus? newSeenStatus)
            : base(sender)
        {
            GroupId = groupId;
            SeenStatus = newSeenStatus;
        }
    }
}
