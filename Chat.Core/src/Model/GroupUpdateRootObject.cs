/*
 * Shapes a group update payload. The root holds one GroupUpdate with the group's id, name, url,
 * status and member list.
 */
namespace Chat.Core.Model
{
    public class GroupUpdateRootObject
    {
        public GroupUpdate group_update { get; set; }
    }

    public class GroupUpdate
    {
        public int id { get; set; }
        public string name { get; set; }
        public string url { get; set; }
        public MemberResponse[] members { get; set; }
        public string status { get; set; }
    }
}
