/*
 * Builds local Group objects from server group payloads and refreshes existing ones in place.
 * Convert creates a new Group. UpdateFromServerData overwrites a Group from a full response, and
 * UpdateGroupNotification applies a lighter GroupUpdate. Each method returns the group it filled.
 * All three rebuild the members and the comma-joined MembersString from the payload, and
 * ConvertThreadType is their shared type mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.CrossCore;
using Chat.Core.Model;
using Chat.Core.Helpers;
using Chat.Core.Helpers.Telemetry;
using Chat.Core.Messages;

namespace Chat.Core.Model
{
    public static class GroupExtensions
    {
        /// <summary>
        /// Both members and messages are dereferenced, so both must be set. SharedKey is decrypted
        /// while g is built, which must happen before LastMessage is converted, because that
        /// conversion reads g.SharedKey.
        /// </summary>
        public static Group Convert(this GroupResponse group )
        {
            var g = new Group()
            {
                Id = group.id,
                Name = group.name,
                ThreadType = ConvertThreadType(group.type),
                Url = group.url,
                ReadAt = group.read_at,
                DeletedAt = group.deleted_at,
                SharedKey = Settings.RsaDecrypt(group.shared_key),
                MembersString = string.Join(",", group.members.Select(m => m.user_id)),
                MoreMessagesOnServer = true,
                Status = (GroupStatus)(Enum.TryParse(group.status, true, out GroupStatus s) ? s : GroupStatus.Open),
            };

            // Index 0 becomes the last message, and the final element's sent_at becomes
            // FirstDownloadedTime. The array is therefore read newest first.
            if (group.messages.Length > 0)
            {
                g.LastMessage = group.messages[0].Convert(g.SharedKey);
                g.FirstDownloadedTime = group.messages[group.messages.Length - 1].sent_at;
            }

            g.Members.AddRange(group.members.Select(m => m.Convert(group.id)));

            return g;
        }

        /// <summary>
        /// Replaces type, read and deleted times and status, which UpdateGroupNotification leaves
        /// alone.
        /// </summary>
        public static Group UpdateFromServerData(this Group group, GroupResponse serverData, CTQContext ctqContext = null)
        {
            ctqContext.AddCTQStage("", "UpdateFromServerData");
            group.Name = serverData.name;
            group.ThreadType = ConvertThreadType(serverData.type);
            group.Url = serverData.url;
            group.ReadAt = serverData.read_at;
            group.DeletedAt = serverData.deleted_at;
            group.MembersString = string.Join(",", serverData.members.Select(m => m.user_id));
            // Only the exact lowercase "locked" yields Locked. Any other value, including
            // "Locked", gives Open.
            group.Status = serverData.status == "locked" ? GroupStatus.Locked : GroupStatus.Open;
            // An existing shared key is kept. The server's key is decrypted only when none is
            // stored.
            if(string.IsNullOrEmpty(group.SharedKey))
                group.SharedKey = Settings.RsaDecrypt(serverData.shared_key);
            
            // The clear and the refill are handed to RunUnderLock together as one action.
            group.RunUnderLock(() =>
            {
                group.Members.Clear();
                group.Members.AddRange(serverData.members.Select(m => m.Convert(serverData.id)));
            });
            return group;
        }

        /// <summary>
        /// Changes only the name, url, status and members. Unlike UpdateFromServerData,
        /// MembersString is rebuilt inside the same RunUnderLock action as Members.
        /// </summary>
        public static Group UpdateGroupNotification(this Group group, GroupUpdate update)
        {
            group.Name = update.name;
            group.Url = update.url;
            group.Status = (GroupStatus)(Enum.TryParse(update.status, true, out GroupStatus s) ? s : GroupStatus.Open);

            group.RunUnderLock(() =>
            {
                group.Members.Clear();
                group.Members.AddRange(update.members.Select(m => m.Convert(update.id)));
                group.MembersString = string.Join(",", update.members.Select(m => m.user_id));
            });

            return group;
        }

        /// <summary>
        /// The match is exact and case-sensitive, so "public" or null returns Unknown.
        /// </summary>
        public static ThreadType ConvertThreadType(string group_type)
        {
            switch (group_type)
            {
                case "Public":
                    return ThreadType.Public;
                case "Private":
                    return ThreadType.Private;
                case "Notification":
                    return ThreadType.Notification;
                default:
                    return ThreadType.Unknown;
            }
        }
    }
}
