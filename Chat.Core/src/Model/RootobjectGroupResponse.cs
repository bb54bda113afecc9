/*
 * Group shapes from the server. These include a full group with members, messages, shared key and
 * status, a paged group list, and member entries for create requests and responses.
 */
using System.Linq;
using Chat.Core.Helpers;

namespace Chat.Core.Model
{
	public class RootobjectGroupResponse
	{
		public GroupResponse group { get; set; }
	}

	public class GroupResponse
	{
		public int id { get; set; }
		public string name { get; set; }
		public string type { get; set; }
		public string url { get; set; }
        public double read_at { get; set; }
        public double deleted_at { get; set; }
        /// <summary>
        /// Kept apart from messages; GroupExtensions.Convert takes the last message from messages
        /// instead.
        /// </summary>
        public ReceivedMessage last_message { get; set; }
        public string shared_key { get; set; }
		public ReceivedMessage[] messages { get; set; }
		public MemberResponse[] members { get; set; }
        public string status { get; set; }

        /// <summary>
        /// Dereferences both members and messages, so both must be set. The output lists member
        /// ids, such as "3,7", followed by the message count.
        /// </summary>
        public override string ToString()
        {
            return StringHelper.FormatEx("g.{0}-{1}. '{2}' m:[{3}], with {4} msgs",type, id,name,string.Join(",", members.Select(m => m.user_id)), messages.Length);
        }
    }

	public class MemberCreate
	{
        public int user_id { get; set; }
	}

    public class MemberResponse
    {
        public int user_id { get; set; }
        public double read_at { get; set; }
    }


	public class RootobjectGroupList
	{
		public GroupResponse[] groups { get; set; }
        public PageInfo meta { get; set; }
	}
}
