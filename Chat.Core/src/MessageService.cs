/*
 * Sends direct and group chat messages and manages group membership, working through an Entity
 * Framework context and a SignalR hub. Each public operation loads the users or group it needs
 * through FindUser and FindGroup, which log and throw NotFoundException on a miss. It then stages
 * new entities in the context, saves once near the end and pushes a MessageView or a hub-group
 * change to any connected clients. Read state is kept as IsReadMessage rows linked to each
 * message, and a row starts as read when its user is connected and their ConnectionChatId points
 * at the chat in question. SignalR groups are named by the group id string, so hub membership
 * follows the UserGroupChat rows as they are added or removed.
 */
using Chat.Core.Exceptions;
using Chat.Domain.Entities;
using Chat.Domain.Models.MessageModels;
using Chat.Domain.Views;
using Chat.Infrastructure;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.SignalR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using MimeKit;
using MimeKit.Text;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using File = Chat.Domain.Entities.File;

namespace Chat.Core
{
    public class MessageService
    {
        /// <summary>
        /// Pushes messages to single connections or to SignalR groups, and adds or removes
        /// connections from those groups.
        /// </summary>
        private readonly IHubContext<ChatHub> hub;
        private readonly ChatDBContext db;
        private readonly ILogger<UserService> logger;
        private readonly FileManagerService fileManagerService;

        public MessageService(IHubContext<ChatHub> _hub, ChatDBContext dBContext, ILogger<UserService> _logger, FileManagerService _fileManagerService)
        {
            hub = _hub;
            db = dBContext;
            logger = _logger;
            fileManagerService = _fileManagerService;
        }

        /// <summary>
        /// A direct message: both users must exist or NotFoundException is thrown before anything
        /// is staged. Files are attached while the message is still unsaved, so the message and its
        /// attachments are stored by the single SaveChangesAsync below.
        /// </summary>
        public async Task SendUser(SendUserModel model, List<FileModel> files, string senderId, string envPath)
        {
            var dateTime = DateTimeOffset.UtcNow;
            var sender = await FindUser(senderId, "Отправка личного сообщения", "Отправитель");
            var receiver = await FindUser(model.ReceiverId, "Отправка личного сообщения", "Получатель");
            var mess = new Message()
            {
                Text = model.Message,
                DateTime = dateTime,
                Sender = sender,
                Receiver = receiver,
            };
            await db.Messages.AddAsync(mess);

            if (files != null)
            {
                foreach (var file in files)
                {
                    // The dot is stripped, so "photo.JPG" gives "JPG" and a name with no extension
                    // gives an empty string; case is not changed.
                    var extension = Path.GetExtension(file.FileName).Replace(".", "");
                    // If CheckFileInSystem returns an existing file for this stream, that file is
                    // passed to LoadFile with the new name and message. Otherwise the stream,
                    // extension and envPath go to the other LoadFile overload.
                    var searchsFile = await fileManagerService.CheckFileInSystem(file.FileStream, extension);
                    if (searchsFile != null) await fileManagerService.LoadFile(searchsFile, file.FileName, mess);
                    else await fileManagerService.LoadFile(file.FileStream, file.FileName, extension, mess, envPath);
                }
            }

            // The sender's own copy is always marked read.
            await db.IsReadMessages.AddAsync(new IsReadMessage()
            {
                IsRead = true,
                UserId = sender.Id,
                Message = mess,
            });
            // The receiver's copy is read only if they are connected and their ConnectionChatId
            // equals the sender id. For example, a receiver connected with ConnectionChatId "u1"
            // gets IsRead true for a message from user "u1", and false for one from "u2" or when
            // offline.
            await db.IsReadMessages.AddAsync(new IsReadMessage()
            {
                IsRead = receiver.ConnectionId != null && receiver.ConnectionChatId == senderId ? true : false,
                UserId = receiver.Id,
                Message = mess,
            });
            

            await db.SaveChangesAsync();
            // Each connected party gets the message, including the sender, so every open client
            // renders it from the same event. A user with a null ConnectionId is skipped.
            if (receiver.ConnectionId != null) await hub.Clients.Client(receiver.ConnectionId).SendAsync("ReceiveUserMessage", new MessageView(mess));
            if (sender.ConnectionId != null) await hub.Clients.Client(sender.ConnectionId).SendAsync("ReceiveUserMessage", new MessageView(mess));
        }

        public async Task SendGroup(SendGroupModel model, string senderId)
        {
            var dateTime = DateTimeOffset.UtcNow;
            var sender = await FindUser(senderId, "Отправка сообщения в группу", "Отправитель не найден");
            var group = await FindGroup(model.GroupId, "Отправка сообщения в группу", "Группа получатель не найдена");
            // Only members may post. This check runs before the message is staged, so a rejected
            // call adds nothing to the context.
            if (group.Users.Any(x => x.User.Id == senderId) == false)
            {
                logger.LogWarning($"(Отправка сообщения в группу) Пользователь - \"{senderId}\" не является участником группы - \"{group.Id}\"");
                throw new Exception("Пользователь не является участником группы");
            }
            var mess = new Message()
            {
                Text = model.Message,
                DateTime = dateTime,
                Sender = sender,
                Group = group
            };
            await db.Messages.AddAsync(mess);
            await db.IsReadMessages.AddAsync(new IsReadMessage()
            {
                IsRead = true,
                UserId = sender.Id,
                Message = mess,
            });
            // The read flag is true only for members who are connected and whose ConnectionChatId
            // parses as a Guid equal to this group's id. A non-Guid value, such as a user id from
            // a direct chat, gives false.
            foreach(var users in group.Users)
            {
                await db.IsReadMessages.AddAsync(new IsReadMessage()
                {
                    IsRead = users.User.ConnectionId != null
                && Guid.TryParse(users.User.ConnectionChatId, out Guid id) && id == group.Id ? true : false,
                    UserId = users.User.Id,
                    Message = mess,
                });
            }
            
            await db.SaveChangesAsync();
            // Broadcast goes to the SignalR group named by the group id, so it reaches only
            // connections that were added to that group.
            await hub.Clients.Group(group.Id.ToString()).SendAsync("ReceiveGroupMessage", new MessageView(mess));
            
            
        }

        /// <summary>
        /// Every requested id must exist before the group is even looked up. The caller's own id is
        /// then dropped from the list (its first occurrence only), and the caller must be the group
        /// owner.
        /// </summary>
        public async Task AddUserToGroup(AddUserToGroupModel model, string userId)
        {
            await CheckUsersInGroup(model.AddUserIds, "Присоединение пользователей к группе", "добавляемых");
            var Owner = model.AddUserIds.FirstOrDefault(x => x == userId);
            if (Owner != null) model.AddUserIds.Remove(Owner);
            var group = await FindGroup(model.GroupId, "Присоединение пользователей к группе", "Группа для добавления");
            CheckUserIsAdmin(group, userId, "Присоединение пользователей к группе", "попытался добавить нового участника в группу");
            foreach (var AddUserId in model.AddUserIds)
            {
                var addUser = await db.Users.FirstOrDefaultAsync(x => x.Id == AddUserId);
                // Ids that are already members are skipped silently, so repeating a call adds
                // nothing new.
                if (group.Users.Any(x => x.User.Id == AddUserId) is false)
                {
                    var userGroupChat = new UserGroupChat()
                    {
                        User = addUser,
                        Group = group,
                    };
                    await db.UserGroupChats.AddAsync(userGroupChat);
                    var mess = new Message()
                    {
                        Text = $"Пользователь {addUser.UserName} добавлен в группу",
                        DateTime = DateTimeOffset.UtcNow,
                        Group = group
                    };
                    await db.Messages.AddAsync(mess);
                    // A system message with no Sender is created for the join, and IsReadMessage
                    // rows are added for members using the same connected-and-viewing rule as
                    // SendGroup.
                    foreach (var users in group.Users)
                    {
                        var isRead = new IsReadMessage()
                        {
                            IsRead = users.User.ConnectionId != null
                        && Guid.TryParse(users.User.ConnectionChatId, out Guid id) && id == group.Id ? true : false,
                            UserId = users.User.Id,
                            Message = mess,
                        };
                        await db.IsReadMessages.AddAsync(isRead);
                    }

                    // The new member's live connection joins the SignalR group at once, so it
                    // receives the broadcast on the next line and later group messages.
                    if (addUser.ConnectionId != null) await hub.Groups.AddToGroupAsync(addUser.ConnectionId, group.Id.ToString());
                    await hub.Clients.Group(group.Id.ToString()).SendAsync("ReceiveGroupMessage", new MessageView($"Пользователь {addUser.DisplayUserName} добавлен в группу", DateTimeOffset.UtcNow));
                }
            }
            await db.SaveChangesAsync();
            // Blocks the calling thread for one second after saving, before the task completes.
            System.Threading.Thread.Sleep(1000);
        }

        /// <summary>
        /// Same order of checks as AddUserToGroup: all ids must exist, the caller is removed from
        /// the list so they cannot remove themselves, and the caller must be the owner.
        /// </summary>
        public async Task RemoveUserFromGroup(RemoveUserFromGroupModel model, string userId)
        {
            await CheckUsersInGroup(model.RemoveUserIds, "Исключение пользователей из группы", "исключяемых");
            var Owner = model.RemoveUserIds.FirstOrDefault(x => x == userId);
            if (Owner != null) model.RemoveUserIds.Remove(Owner);
            var group = await FindGroup(model.GroupId, "Исключение пользователей из группы", "Группа для исключения");
            CheckUserIsAdmin(group, userId, "Исключение пользователей из группы", "попытался исключить участника из группы");
            foreach (var RemoveUserId in model.RemoveUserIds)
            {
                var removeUser = await db.Users.FirstOrDefaultAsync(x => x.Id == RemoveUserId);
                var userGroup = group.Users.FirstOrDefault(x => x.User.Id == RemoveUserId);
                // Ids that are not members are ignored. The notice is staged and broadcast before
                // the membership row is removed, so the removed user's connection still receives
                // it.
                if (userGroup != null)
                {
                    var mess = new Message()
                    {
                        Text = $"Пользователь {removeUser.DisplayUserName} исключён из группы",
                        DateTime = DateTimeOffset.UtcNow,
                        Group = group
                    };
                    await db.Messages.AddAsync(mess);
                    foreach (var users in group.Users)
                    {
                        var isRead = new IsReadMessage()
                        {
                            IsRead = users.User.ConnectionId != null
                        && Guid.TryParse(users.User.ConnectionChatId, out Guid id) && id == group.Id ? true : false,
                            UserId = users.User.Id,
                            Message = mess,
                        };
                        await db.IsReadMessages.AddAsync(isRead);
                    }

                    // The removed user's connection leaves the SignalR group, so later group
                    // broadcasts no longer reach it.
                    db.UserGroupChats.Remove(userGroup);
                    if (removeUser.ConnectionId != null) await hub.Groups.RemoveFromGroupAsync(removeUser.ConnectionId, group.Id.ToString());
                    await hub.Clients.Group(group.Id.ToString()).SendAsync("ReceiveGroupMessage", new MessageView($"Пользователь {removeUser.DisplayUserName} исключён из группы", DateTimeOffset.UtcNow));
                }
            }
            await db.SaveChangesAsync();
            System.Threading.Thread.Sleep(1000);
        }

        /// <summary>
        /// Returns the new group's id. The creator becomes the only owner, and AddUserIds may be
        /// null, in which case the group starts with just the owner.
        /// </summary>
        public async Task<Guid> CreateGroup(CreateGroupModel model, string ownerId)
        {
            
            var owner = await FindUser(ownerId, "Создание группы", "Создатель группы не найден");
            // Existence of every added user is checked before any entity is staged.
            if (model.AddUserIds != null) await CheckUsersInGroup(model.AddUserIds, "Присоединение пользователей к группе", "добавляемых");
            var group = new GroupChat()
            {
                Name = model.GroupName,
            };
            await db.Groups.AddAsync(group);
            var userGroupChat = new UserGroupChat()
            {
                IsOwner = true,
                User = owner,
                Group = group,
            };
            await db.UserGroupChats.AddAsync(userGroupChat);
            // Group.Id is read here, before SaveChangesAsync, to name the SignalR group for the
            // owner's connection.
            if (owner.ConnectionId != null) await hub.Groups.AddToGroupAsync(owner.ConnectionId, group.Id.ToString());
            if (model.AddUserIds != null)
            {
                foreach (var id in model.AddUserIds)
                {
                    var addUser = await db.Users.FirstOrDefaultAsync(x => x.Id == id);
                    var userGroupChat2 = new UserGroupChat()
                    {
                        IsOwner = false,
                        User = addUser,
                        Group = group,
                    };
                    await db.UserGroupChats.AddAsync(userGroupChat2);
                    if (addUser.ConnectionId != null) await hub.Groups.AddToGroupAsync(addUser.ConnectionId, group.Id.ToString());
                }
            }
            await db.SaveChangesAsync();
            return group.Id;
        }

        /// <summary>
        /// Only the owner may delete. Every connected member is first removed from the SignalR
        /// group, then the group entity is removed and saved.
        /// </summary>
        public async Task DeleteGroup(Guid GroupId, string ownerId)
        {
            var group = await FindGroup(GroupId, "Удаление группы", "Группа для удаления");
            CheckUserIsAdmin(group, ownerId, "Удаление группы", "попытался удалить группу");
            foreach (var user in group.Users)
            {
                if (user.User.ConnectionId != null) await hub.Groups.RemoveFromGroupAsync(user.User.ConnectionId, group.Id.ToString());
            }
            db.Groups.Remove(group);
            await db.SaveChangesAsync();
        }

        /// <summary>
        /// Throws a plain Exception when FileManagerService.IsNormal rejects the extension and
        /// length pair. The extension is derived the same way as in SendUser, so "a.tar.gz" is
        /// checked as "gz".
        /// </summary>
        public void CheckFileIsNormal(string FileName, long FileLength)
        {
            var extension = Path.GetExtension(FileName).Replace(".", "");
            if (fileManagerService.IsNormal(extension, FileLength) == false)
            {
                logger.LogWarning($"(Отправка личного сообщения) Один из файлов не удовлетворяет условиям валидации");
                throw new Exception("Один из файлов не удовлетворяет условиям валидации");
            }
        }



        /// <summary>
        /// Members and their User entities are loaded eagerly, because membership checks and
        /// read-flag loops read x.User.Id and ConnectionId from them. The Exception argument
        /// becomes the NotFoundException message, while LogPart only prefixes the log line.
        /// </summary>
        private async Task<GroupChat> FindGroup(Guid GroupId, string LogPart, string Exception)
        {
            var group = await db.Groups.Include(x => x.Users).ThenInclude(x => x.User).FirstOrDefaultAsync(x => x.Id == GroupId);
            if (group == null)
            {
                logger.LogWarning($"({LogPart}) Группа c id - {GroupId} не найдена");
                throw new NotFoundException(Exception, "не найдена");
            }
            return group;
        }

        /// <summary>
        /// Looks up a user by id and throws NotFoundException with the given text when none
        /// matches, after logging the id.
        /// </summary>
        private async Task<User> FindUser(string UserId, string LogPart, string Exception)
        {
            var user = await db.Users.FirstOrDefaultAsync(x => x.Id == UserId);
            if (user == null)
            {
                logger.LogWarning($"({LogPart}) Пользователь c id - {UserId} не найден");
                throw new NotFoundException(Exception, "не найден");
            }
            return user;
        }

        /// <summary>
        /// Runs an existence query for each id and throws NotFoundException if any id has no user.
        /// An empty list passes; CreateGroup checks for null before calling.
        /// </summary>
        private async Task CheckUsersInGroup(List<string> UserIds, string LogPartOne, string LogPartSec)
        {
            if (UserIds.Select(async x => await db.Users.AnyAsync(u => u.Id == x)).Any(x => !x.Result))
            {
                logger.LogWarning($"({LogPartOne}) Один из {LogPartSec} пользователей не найден");
                throw new NotFoundException($"Один из {LogPartSec} пользователей", "не найден");
            }
        }

        /// <summary>
        /// Admin here means a membership row with IsOwner set. A failure throws a plain Exception
        /// rather than NotFoundException, so callers can tell a missing group from a refused
        /// action.
        /// </summary>
        private void CheckUserIsAdmin(GroupChat group, string userId, string LogPartOne, string LogPartSec)
        {
            if (group.Users.Any(x => x.User.Id == userId && x.IsOwner == true) == false)
            {
                logger.LogWarning($"({LogPartOne}) Пользователь - \"{userId}\" {LogPartSec} - \"{group.Id}\", не являясь администратором");
                throw new Exception("Пользователь не является администратором");
            }
        }
    }
}
