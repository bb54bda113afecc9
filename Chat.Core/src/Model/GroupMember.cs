/*
 * Maps a server member response to a stored membership row keyed by group and user, along with the
 * member's read time. Convert leaves Id at 0, and the autoincrement key is assigned when the row
 * is inserted.
 */
using Chat.Core.Helpers;
using Cirrious.MvvmCross.Community.Plugins.Sqlite;
using System;

namespace Chat.Core.Model
{
    public static class GroupMemberExtensions
    {
        public static GroupMember Convert(this MemberResponse member, int groupid)
        {
            return new GroupMember
                {
                    GroupId = groupid,
                    UserId = member.user_id,
                    ReadAt = member.read_at
                };
        }
    }
    public class GroupMember
    {
        [PrimaryKeyAttribute, AutoIncrementAttribute]
        public int Id { get; set; }

        public int GroupId { get; set; }
        public int UserId { get; set; }
        public double ReadAt { get; set; }

        public override string ToString()
        {
            return StringHelper.FormatEx("gm {0}/{1} - {2}", GroupId, UserId, ReadAt);
        }
    }
}
