// Replacement of the chat server that can't be had here: groups with their AES keys, messages, receipts, media blobs and the sockets they are pushed to.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Chat.Core.Helpers;
using Chat.Core.Model;
using Newtonsoft.Json;

namespace ChatServer
{
    public partial class Store
    {
        public const int GroupMessagesShown = 20;
        private const string AwayContentType = "away";

        private readonly List<ServerGroup> _groups = new List<ServerGroup>();
        private readonly List<ChatSocket> _sockets = new List<ChatSocket>();
        private readonly Dictionary<string, byte[]> _blobs = new Dictionary<string, byte[]>();
        private readonly HashSet<int> _offline = new HashSet<int>();

        public class ServerGroup
        {
            public int Id;
            public string Name;
            public string Type;
            public string Url;
            public string Status = "open";
            public string Key = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32));
            public readonly Dictionary<int, MemberResponse> Members = new Dictionary<int, MemberResponse>();
            public readonly Dictionary<int, double> DeletedAt = new Dictionary<int, double>();
            public readonly List<ServerMessage> Messages = new List<ServerMessage>();
        }

        public class ServerMessage
        {
            public ReceivedMessage Message;
            public readonly Dictionary<int, SeenReceipt> Receipts = new Dictionary<int, SeenReceipt>();
        }

        public static double Now()
        {
            return DateTime.UtcNow.ToUnixTime();
        }

        public User UserNamed(string name)
        {
            lock (_lock)
                return Find(name);
        }

        public ServerGroup Group(int id)
        {
            lock (_lock)
                return _groups.FirstOrDefault(g => g.Id == id);
        }

        private ServerGroup GroupOf(User user, int id)
        {
            var group = Group(id);
            return group != null && group.Members.ContainsKey(user.Id) ? group : null;
        }

        public GroupResponse ToResponse(ServerGroup group, User user)
        {
            lock (_lock)
            {
                double deleted;
                group.DeletedAt.TryGetValue(user.Id, out deleted);
                var list = group.Messages.Select(m => ForUser(group, m, user)).Where(m => m.sent_at > deleted).OrderByDescending(m => m.sent_at).Take(GroupMessagesShown).ToArray();
                MemberResponse me;
                return new GroupResponse
                {
                    id = group.Id,
                    name = NameFor(group, user.Id),
                    type = group.Type,
                    url = group.Url,
                    status = group.Status,
                    read_at = group.Members.TryGetValue(user.Id, out me) ? me.read_at : 0,
                    deleted_at = deleted,
                    shared_key = user.Seal(group.Key),
                    last_message = list.FirstOrDefault(),
                    messages = list,
                    members = group.Members.Values.Select(m => new MemberResponse { user_id = m.user_id, read_at = m.read_at }).ToArray()
                };
            }
        }

        public RootobjectGroupList Groups(User user, int page, int perPage)
        {
            lock (_lock)
            {
                var mine = _groups.Where(g => g.Members.ContainsKey(user.Id)).OrderByDescending(g => g.Messages.Count == 0 ? 0 : g.Messages.Max(m => m.Message.sent_at)).ToList();
                perPage = Math.Max(1, perPage);
                return new RootobjectGroupList
                {
                    groups = mine.Skip((Math.Max(1, page) - 1) * perPage).Take(perPage).Select(g => ToResponse(g, user)).ToArray(),
                    meta = new PageInfo { page = page, per_page = perPage, total_pages = Math.Max(1, (mine.Count + perPage - 1) / perPage) }
                };
            }
        }

        /// <summary>
        /// A new group of the creator and the members named; a private group of the same two users is found again.
        /// </summary>
        public ServerGroup CreateGroup(User creator, GroupCreateOrUpdate data)
        {
            ServerGroup group;
            lock (_lock)
            {
                var ids = new[] { creator.Id }.Concat((data.members_attributes ?? new MemberCreate[0]).Select(m => m.user_id)).Distinct().Where(id => _users.Any(u => u.Id == id)).ToList();
                group = data.type == "Private" ? _groups.FirstOrDefault(g => g.Type == "Private" && g.Members.Count == ids.Count && ids.All(g.Members.ContainsKey)) : null;
                if (group != null)
                    return group;
                group = new ServerGroup { Id = _groups.Count + 1, Name = data.name, Type = data.type ?? "Public", Url = data.url };
                foreach (var id in ids)
                    group.Members[id] = new MemberResponse { user_id = id };
                _groups.Add(group);
            }
            PushGroupUpdate(group, creator.Id);
            return group;
        }

        /// <summary>
        /// Renames, sets the picture, adds the members named, or marks the group deleted for the user.
        /// </summary>
        public void UpdateGroup(ServerGroup group, User user, GroupCreateOrUpdate data, double deletedAt)
        {
            lock (_lock)
            {
                if (deletedAt > 0)
                {
                    group.DeletedAt[user.Id] = deletedAt;
                    return;
                }
                group.Name = data.name ?? group.Name;
                group.Url = data.url ?? group.Url;
                foreach (var id in (data.members_attributes ?? new MemberCreate[0]).Select(m => m.user_id).Where(id => _users.Any(u => u.Id == id)))
                {
                    if (!group.Members.ContainsKey(id))
                        group.Members[id] = new MemberResponse { user_id = id };
                }
            }
            PushGroupUpdate(group, user.Id);
        }

        public void LeaveGroup(ServerGroup group, User user)
        {
            lock (_lock)
                group.Members.Remove(user.Id);
            PushGroupUpdate(group, user.Id);
        }

        private void PushGroupUpdate(ServerGroup group, int byUser)
        {
            foreach (var id in group.Members.Keys.ToList().Where(id => id != byUser))
            {
                GroupUpdateRootObject update;
                lock (_lock)
                    update = new GroupUpdateRootObject { group_update = new GroupUpdate { id = group.Id, name = NameFor(group, id), url = group.Url, status = group.Status, members = group.Members.Values.ToArray() } };
                Push(id, update);
            }
        }

        /// <summary>
        /// The group's name as the member sees it: a private group is named after its other member.
        /// </summary>
        private string NameFor(ServerGroup group, int userId)
        {
            var other = group.Type == "Private" ? _users.FirstOrDefault(u => u.Id != userId && group.Members.ContainsKey(u.Id)) : null;
            return other == null ? group.Name : other.DisplayName;
        }

        /// <summary>
        /// Older pages, newest first, none before the user deleted the group: before 0 means up to now; after is exclusive.
        /// </summary>
        public RootobjectMessageList Messages(ServerGroup group, User user, double before, double after, int page, int perPage)
        {
            lock (_lock)
            {
                double deleted;
                after = Math.Max(after, group.DeletedAt.TryGetValue(user.Id, out deleted) ? deleted : 0);
                var all = group.Messages.Select(m => ForUser(group, m, user)).Where(m => (before <= 0 || m.sent_at < before) && m.sent_at > after).OrderByDescending(m => m.sent_at).ToList();
                perPage = Math.Max(1, perPage);
                return new RootobjectMessageList
                {
                    messages = all.Skip((Math.Max(1, page) - 1) * perPage).Take(perPage).ToArray(),
                    meta = new PageInfo { page = page, per_page = perPage, total_pages = (all.Count + perPage - 1) / perPage }
                };
            }
        }

        /// <summary>
        /// Stores a message of a member (a re-send of the same id replaces its content), moves the sender's read time past it and announces it to the others first, echoes the message to the sender and pushes it to the others;
        /// each other member who is away answers a new message with the away message.
        /// </summary>
        public ReceivedMessage Post(User user, SendMessage message)
        {
            var group = message == null ? null : GroupOf(user, message.group_id);
            if (group == null)
                return null;
            ReceivedMessage stored;
            var away = new List<User>();
            lock (_lock)
            {
                var known = group.Messages.FirstOrDefault(m => m.Message.id == message.id);
                if (known != null && known.Message.user_id == user.Id)
                {
                    known.Message.content = message.content;
                    stored = known.Message;
                }
                else
                {
                    stored = new ReceivedMessage { id = known == null && message.id != null ? message.id : Guid.NewGuid().ToString("D"), sent_at = Now(), group_id = group.Id, user_id = user.Id, content = message.content, content_type = message.content_type };
                    group.Messages.Add(new ServerMessage { Message = stored });
                    // Recorded after the message is stored, so later than its time even when the clock gives both the same.
                    group.Members[user.Id].read_at = Math.Max(Now(), Math.BitIncrement(stored.sent_at));
                    if (stored.content_type != AwayContentType)
                        away = _users.Where(u => u.Id != user.Id && group.Members.ContainsKey(u.Id) && u.AwayAt(DateTime.UtcNow)).ToList();
                }
            }
            PushGroupUpdate(group, user.Id);
            var root = new ReceivedMessageRootobject { message = stored };
            foreach (var id in group.Members.Keys.ToList())
            {
                if (Push(id, root) && id != user.Id)
                    Receipt(group, stored.id, id, false);
            }
            foreach (var member in away)
            {
                var reply = new AwayContentMessage { body = member.Presence.message, escalation_user_id = member.Presence.escalation_user_id, escalation_group_id = member.Presence.escalation_group_id };
                Post(member, new SendMessage { group_id = group.Id, content_type = AwayContentType, content = Convert.ToBase64String(Encrypt(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply, JsonSettings.DefaultSerializationSettings)), group.Key)) });
            }
            return stored;
        }

        /// <summary>
        /// The user has read the group up to now: own read time, and a read receipt for each message of the others, sent to their authors.
        /// </summary>
        public void Read(User user, int groupId)
        {
            var group = GroupOf(user, groupId);
            if (group == null)
                return;
            List<string> unread;
            lock (_lock)
            {
                group.Members[user.Id].read_at = Now();
                unread = group.Messages.Where(m => m.Message.user_id != user.Id && (!m.Receipts.ContainsKey(user.Id) || m.Receipts[user.Id].read_at == null)).Select(m => m.Message.id).ToList();
            }
            foreach (var id in unread)
                Receipt(group, id, user.Id, true);
            PushGroupUpdate(group, user.Id);
        }

        private void Receipt(ServerGroup group, string messageId, int userId, bool read)
        {
            SeenReceipt receipt;
            int author;
            lock (_lock)
            {
                var message = group.Messages.First(m => m.Message.id == messageId);
                if (!message.Receipts.TryGetValue(userId, out receipt))
                    message.Receipts[userId] = receipt = new SeenReceipt { message_id = messageId, user_id = userId, group_id = group.Id, delivered_at = Now() };
                if (read)
                    receipt.read_at = Now();
                author = message.Message.user_id;
                receipt = JsonConvert.DeserializeObject<SeenReceipt>(JsonConvert.SerializeObject(receipt));
            }
            Push(author, new SeenReceiptRootObject { receipt = receipt });
        }

        public SeenReceipt[] Receipts(User user, string messageId)
        {
            lock (_lock)
            {
                var message = _groups.Where(g => g.Members.ContainsKey(user.Id)).SelectMany(g => g.Messages).FirstOrDefault(m => m.Message.id == messageId);
                return message == null ? null : message.Receipts.Values.ToArray();
            }
        }

        public void Typing(User user, int groupId)
        {
            var group = GroupOf(user, groupId);
            if (group == null)
                return;
            foreach (var id in group.Members.Keys.ToList().Where(id => id != user.Id))
                Push(id, new TypingIndicatorReceivedRootObject { typing = new TypingIndicatorReceived { group_id = groupId, user_id = user.Id } });
        }

        public void Connect(ChatSocket socket)
        {
            lock (_lock)
            {
                _sockets.RemoveAll(s => !s.IsOpen);
                if (!_offline.Contains(socket.User.Id))
                    _sockets.Add(socket);
                else
                    socket.Drop();
            }
        }

        /// <summary>
        /// The user's sockets are cut, and new ones too while offline (as a network drop).
        /// </summary>
        public void SetOffline(int userId, bool offline)
        {
            lock (_lock)
            {
                if (!offline)
                {
                    _offline.Remove(userId);
                    return;
                }
                _offline.Add(userId);
                foreach (var socket in _sockets.Where(s => s.User.Id == userId))
                    socket.Drop();
            }
        }

        /// <summary>
        /// Sends a frame to each open socket of the user; false when none is open.
        /// </summary>
        public bool Push(int userId, object frame)
        {
            List<ChatSocket> open;
            lock (_lock)
                open = _sockets.Where(s => s.IsOpen && s.User != null && s.User.Id == userId).ToList();
            Task.WhenAll(open.Select(s => s.Send(frame))).Wait();
            return open.Count > 0;
        }

        public void PutBlob(string key, byte[] data)
        {
            lock (_lock)
                _blobs[key] = data;
        }

        /// <summary>
        /// How many parts of a video are held (key.part1, key.part2, ...).
        /// </summary>
        public int PartsOf(string key)
        {
            lock (_lock)
                return _blobs.Keys.Count(k => k.StartsWith(key + ".part"));
        }

        public byte[] GetBlob(string key)
        {
            byte[] data;
            lock (_lock)
                return _blobs.TryGetValue(key, out data) ? data : null;
        }

        /// <summary>
        /// What the organisation's server sends: a notification to the users named, in a notification thread of its own, its attachments encrypted under a fresh key.
        /// </summary>
        public ReceivedMessage Broadcast(string organization, int[] userIds, NotificationMessage notification, params KeyValuePair<string, byte[]>[] files)
        {
            var key = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32));
            notification.attachment_key = key;
            notification.attachments = files.Select(f => new AttachmentNotificationMessage
            {
                id = "notification/" + Guid.NewGuid().ToString("N") + System.IO.Path.GetExtension(f.Key),
                file_name = f.Key,
                content_type = f.Key.EndsWith(".pdf") ? "application/pdf" : "image/jpeg"
            }).ToArray();
            for (int i = 0; i < files.Length; i++)
                PutBlob(notification.attachments[i].id, Encrypt(files[i].Value, key));

            ServerGroup group;
            ReceivedMessage stored;
            lock (_lock)
            {
                group = _groups.FirstOrDefault(g => g.Type == "Notification" && g.Name == organization && g.Members.Count == userIds.Length && userIds.All(g.Members.ContainsKey));
                if (group == null)
                {
                    group = new ServerGroup { Id = _groups.Count + 1, Name = organization, Type = "Notification" };
                    foreach (var id in userIds)
                        group.Members[id] = new MemberResponse { user_id = id };
                    _groups.Add(group);
                }
                var body = JsonConvert.SerializeObject(notification, JsonSettings.DefaultSerializationSettings);
                stored = new ReceivedMessage { id = Guid.NewGuid().ToString("D"), sent_at = Now(), group_id = group.Id, content = Convert.ToBase64String(Encrypt(Encoding.UTF8.GetBytes(body), group.Key)), content_type = notification.polling != null && notification.polling.Length > 0 ? "notificationpolling" : notification.priority > 0 ? "notification_high" : "notification" };
                group.Messages.Add(new ServerMessage { Message = stored });
            }
            foreach (var id in userIds)
                Push(id, new ReceivedMessageRootobject { message = stored });
            return stored;
        }

        /// <summary>
        /// The user's confirmation of a notification, or the poll option chosen; the content is re-sent to the user, updated.
        /// </summary>
        public void Confirm(User user, string messageId, int option, bool confirm)
        {
            ServerMessage message;
            ServerGroup group;
            lock (_lock)
            {
                group = _groups.FirstOrDefault(g => g.Type == "Notification" && g.Members.ContainsKey(user.Id) && g.Messages.Any(m => m.Message.id == messageId));
                if (group == null)
                    return;
                message = group.Messages.First(m => m.Message.id == messageId);
                if (confirm)
                {
                    Receipt(group, messageId, user.Id, true);
                    Answers[messageId + "/" + user.Id] = option;
                }
            }
            Push(user.Id, new ReceivedMessageRootobject { message = ForUser(group, message, user) });
        }

        /// <summary>
        /// Confirmations and poll answers, by "message id/user id".
        /// </summary>
        public readonly Dictionary<string, int> Answers = new Dictionary<string, int>();

        /// <summary>
        /// The user's copy of a message: a notification the user has answered carries the answer.
        /// </summary>
        private ReceivedMessage ForUser(ServerGroup group, ServerMessage message, User user)
        {
            int option;
            if (!Answers.TryGetValue(message.Message.id + "/" + user.Id, out option))
                return message.Message;
            var body = JsonConvert.DeserializeObject<NotificationMessage>(Encoding.UTF8.GetString(Decrypt(Convert.FromBase64String(message.Message.content), group.Key)));
            body.confirmed_at = message.Receipts[user.Id].read_at.Value;
            body.confirmed_option = option;
            var json = JsonConvert.SerializeObject(body, JsonSettings.DefaultSerializationSettings);
            var copy = JsonConvert.DeserializeObject<ReceivedMessage>(JsonConvert.SerializeObject(message.Message));
            copy.content = Convert.ToBase64String(Encrypt(Encoding.UTF8.GetBytes(json), group.Key));
            return copy;
        }

        public static byte[] Encrypt(byte[] data, string key)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = Convert.FromBase64String(key);
                return aes.IV.Concat(aes.EncryptCbc(data, aes.IV)).ToArray();
            }
        }

        public static byte[] Decrypt(byte[] data, string key)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = Convert.FromBase64String(key);
                return aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16));
            }
        }
    }
}
