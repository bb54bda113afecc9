/*
 * Pairs a Contact with a Group. Both references are stored as given and are read-only after
 * construction.
 */
using Chat.Core.Model;

namespace Chat.Core.Messages
{
    public class TypingIndicatorMessage : BaseMessage
    {
        public TypingIndicatorMessage(object sender, Contact contact, Group group) : base(sender)
        {
            this.Contact = contact;
            this.Group = group;
        }

        public Contact Contact { get; private set; }

        public Group Group { get; private set; }
    }
}
