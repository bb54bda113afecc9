/*
 * Defines two Message subclasses that serve as markers in a message list instead of content. Each
 * constructor sets Id to its own constant on Message and SentAt to the given time, so the two
 * kinds carry distinct ids and a position in time. ToString shows SentAt converted through
 * FromUnixTime to local time.
 */
using Chat.Core.Helpers;

namespace Chat.Core.Model
{
    public class MessageSeparator : Message
    {
        public MessageSeparator(double sentAt)
        {
            Id = Message.MessageSeparator;
            SentAt = sentAt;
        }

        public override string ToString()
        {
            return "--{0:d/MM/yy HH:mm:ss.fffff}--".FormatEx(SentAt.FromUnixTime().ToLocalTime());
        }
    }

    public class MessageNewDaySeparator : Message
    {
        public MessageNewDaySeparator(double sentAt)
        {
            Id = Message.MessageNewDaySeparator;
            SentAt = sentAt;
        }

        public override string ToString()
        {
            return "--nd {0} nd--".FormatEx(SentAt.FromUnixTime().ToLocalTime());
        }
    }
}
