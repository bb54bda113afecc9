/*
 * Body for creating or updating a group, listing members as user-id entries under
 * members_attributes.
 */
namespace Chat.Core.Model
{
	public class RootObjectGroupCreateOrUpdate
	{
		public GroupCreateOrUpdate group { get; set; }
	}

	public class GroupCreateOrUpdate
	{
		public string name { get; set; }
		public string type { get; set; }
		public string url { get; set; }
        public MemberCreate[] members_attributes { get; set; }
	}
}
