/*
 * Read receipt with user, group and read time, where the time is held as a float.
 */
namespace Chat.Core.Model
{
    public class GroupReadResponseRootobject
    {
        public GroupReadResponse read { get; set; }
    }

    public class GroupReadResponse
    {
        public int user_id { get; set; }
        public int group_id { get; set; }
        public float read_at { get; set; }
    }
}
