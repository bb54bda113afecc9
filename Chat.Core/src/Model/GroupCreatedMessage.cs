/*
 * A system message marking when a group was created. The constructor stamps the send time, sets Id
 * to GroupCreated and uses the System content type.
 */
namespace Chat.Core.Model
{
    public class GroupCreatedMessage : Message
    {
        public GroupCreatedMessage(double sentAt)
        {
            SentAt = sentAt;
            Id = GroupCreated;
            ContentType = ContentType.System;
        }
        public override string ToString()
        {
            return "---{GROUP CREATED}---";
        }
    }
}
