/*
 * Pairs a group id with a callback that takes a bool. Equality and hashing use only GroupId, and
 * the hash is the id itself. So two instances for the same group but with different callbacks
 * count as the same item in sets and dictionary keys.
 */
using System;

namespace Chat.Core.Helpers
{
    public class GroupDownloader
    {
        public GroupDownloader(int groupid, Action<bool> callback)
        {
            GroupId = groupid;
            Callback = callback;
        }

        public int GroupId { get; set; }

        public Action<bool> Callback { get; set; }
            
        public override bool Equals(object obj)
        {
            GroupDownloader item = obj as GroupDownloader;

            if (item == null)
            {
                return false;
            }

            return GroupId == item.GroupId;
        }

        public bool Equals (GroupDownloader p)
        {
            if ((object)p == null)
            {
                return false;
            }

            return GroupId == p.GroupId;
        }

        public override int GetHashCode() 
        {
            return GroupId;
        }
        
		public override string ToString()
		{
			return StringHelper.FormatEx ("GroupDownloader({0})", GroupId);
		}
    }
}
