/*
 * Body that marks a group as read, naming only its id.
 */
namespace Chat.Core.Model
{
    public class GroupReadSendRootObject
    {
        public GroupReadSend read { get; set; }
    }

    public class GroupReadSend
    {
        public int group_id { get; set; }
    }
}
