using Cirrious.MvvmCross.Plugins.Messenger;
using Chat.Core.Messages;

namespace Chat.Core
{
    /// <summary>
    /// Message to indicate a change in the number of unread messages
    /// </summary>
    public class UnreadCountChangedMessage : BaseMessage
    {
        public int UnreadThreadsCount { get; private set; }
        public int UnreadMessagesCount { get; private set; }

        /// <summary>
        /// Both counts are fixed at construction, so subscribers see one consistent snapshot.
        /// </summary>
        public UnreadCountChangedMessage(int unreadThreads, int unreadMessages, object sender)
            : base(sender)
        {
            UnreadThreadsCount = unreadThreads;
            UnreadMessagesCount = unreadMessages;
        }
    }
}
