/*
 * Handles user accounts for the chat on top of ASP.NET Core Identity and the EF Core context:
 * registration, email confirmation, password reset, profile edits, profile photos, and the read
 * side for users, groups and messages. Registration and password reset are two-step flows. A
 * Generate method creates an Identity token and stores it as a ConfirmationToken row.
 * SendConfirmation returns that stored token, and Confirmation checks the token the user sends
 * back. ConfirmationToken rows are treated as valid for five hours in SendConfirmation, and
 * ClearOldTokens deletes them after the same window.
 */
using Chat.Core.Exceptions;
using Chat.Domain.Entities;
using Chat.Domain.Models.UserModels;
using Chat.Domain.Views.UserViews;
using Chat.Domain.Views;
using Chat.Infrastructure;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace Chat.Core
{
    public class UserService
    {
        private readonly ChatDBContext db;
        private readonly UserManager<User> userManager;
        private readonly ILogger<UserService> logger;
        private readonly FileManagerService fileManagerService;

        public UserService(ChatDBContext dBContext, UserManager<User> _userManager, ILogger<UserService> _logger, FileManagerService _fileManagerService)
        {
            db = dBContext;
            userManager = _userManager;
            logger = _logger;
            fileManagerService = _fileManagerService;
        }

        /// <summary>
        /// Seeds six accounts whose email is already confirmed, so they skip the token flow. The
        /// result of CreateAsync is not checked, so a rerun where the accounts already exist fails
        /// quietly instead of throwing.
        /// </summary>
        public async Task AddTestUsers()
        {
            var users = new List<(string Email, string UserName, string Password)>()
            {
                ("Test1@mail.ru", "test1", "TestPwd123"),
                ("Test2@mail.ru", "test2", "TestPwd123"),
                ("Test3@mail.ru", "test3", "TestPwd123"),
                ("Test4@mail.ru", "test4", "TestPwd123"),
                ("Test5@mail.ru", "test5", "TestPwd123"),
                ("Test6@mail.ru", "test6", "TestPwd123")
            };

            foreach (var user in users)
            {
                var strings = user.Email.Split('@');
                var tag = strings[1][0..1];
                var id = strings[0];
                var model = new User()
                {
                    Email = user.Email,
                    DisplayUserName = user.UserName,
                    UserName = $"@{tag.ToUpper()}{id}",
                    LockoutEnabled = true,
                    EmailConfirmed = true,
                };
                await userManager.CreateAsync(model, user.Password);
            }
        }

        /// <summary>
        /// Turns Identity's null result into a NotFoundException, so every caller below can assume
        /// a non-null user.
        /// </summary>
        public async Task<User> GetUserByEmail(string Email) =>
            await userManager.FindByEmailAsync(Email) ?? throw new NotFoundException("User", "не найден");

        public async Task GenerateTokenRegistrationUser(RegisterModel model)
        {
            var user = await userManager.FindByEmailAsync(model.Email);
            // A second registration for an email that is already confirmed is rejected as a
            // duplicate. An email that is registered but unconfirmed gets a plain exception
            // instead.
            if (user != null)
            {
                if(user.EmailConfirmed) throw new AlreadyExistException("Пользователь с даннной почтой", "уже существует");
                else throw new Exception("Почта не подтверждена");
            }

            // Captured before the user is created and used as the token's creation time.
            // SendConfirmation measures the five-hour lifetime from this value.
            var now = DateTimeOffset.UtcNow;

            var strings = model.Email.Split('@');
            var tag = strings[1][0..1];
            var id = strings[0];
            user = new User
            {
                Email = model.Email,
                DisplayUserName = model.FullUserName,
                UserName = $"@{tag.ToUpper()}{id}",
                LockoutEnabled = true,
            };
            // Two emails with the same local part and the same first domain letter produce the
            // same tag. In that case the user's Id is appended to keep UserName unique.
            if (await userManager.FindByNameAsync(user.UserName) != null)
                user.UserName = $"@{tag.ToUpper()}{id}_{user.Id}";

            var result = await userManager.CreateAsync(user, model.Password);
            if (!result.Succeeded)
            {
                // Identity reports each failed rule separately. The descriptions are joined into
                // one log entry, and the caller only receives a generic message.
                var ex = string.Join(";\n", result.Errors.Select(x => x.Description));
                logger.LogError(ex);
                throw new Exception("Регистрация пользователя - безуспешно");
            }

            // The token is generated after CreateAsync succeeds, because Identity needs the
            // persisted user to derive it.
            var token = await userManager.GenerateEmailConfirmationTokenAsync(user);

            var tokenEntity = new ConfirmationToken
            {
                DateCreation = now,
                Token = token,
                Type = TokenType.EmailConfirm,
                User = user,
            };

            await db.ConfirmationTokens.AddAsync(tokenEntity);
            await db.SaveChangesAsync();
        }

        /// <summary>
        /// Returns the stored token string so the caller can deliver it. isEmailConf selects the
        /// registration token; otherwise the newest password-reset token is used.
        /// </summary>
        public async Task<string?> SendConfirmation(BaseUserModel model, bool isEmailConf)
        {
            var user = await GetUserByEmail(model.Email);

            // Tokens are loaded explicitly, because GetUserByEmail does not include the
            // ConfirmationTokens collection.
            await db.Entry(user).Collection(x => x.ConfirmationTokens).LoadAsync();

            if (isEmailConf && user.EmailConfirmed) throw new Exception("Почта уже подтверждена");

            // Only one EmailConfirm row is expected per user, so FirstOrDefault is used there.
            // Reset rows can pile up, so they are ordered by DateCreation and the newest is taken.
            var token = isEmailConf?
                user.ConfirmationTokens.FirstOrDefault(x => x.Type == TokenType.EmailConfirm) ??
                throw new Exception("User registered incorrectly. Contact technical support.")
                :
                user.ConfirmationTokens.Where(x => x.Type == TokenType.PasswordReset).OrderByDescending(x => x.DateCreation).FirstOrDefault() ?? 
                throw new Exception("User reset password incorrectly. Contact technical support.");
            var now = DateTimeOffset.UtcNow;

            // A token counts as expired five hours after DateCreation. For example, one created at
            // 10:00 is expired at 15:30, since 15:00 < 15:30. An expired email token is
            // regenerated in place with a fresh timestamp. An expired reset token cannot be
            // renewed here, because it carries the new password hash, so the user must start the
            // reset again.
            if(token.DateCreation.AddHours(5) < now)
            {
                if(isEmailConf)
                {
                    token.DateCreation = now;
                    token.Token = await userManager.GenerateEmailConfirmationTokenAsync(user);
                    await db.SaveChangesAsync();
                    return token.Token;
                }
                else throw new Exception("Reset password again");
            }

            return token.Token;
        }

        /// <summary>
        /// Completes either flow. For email, Identity checks the token and sets EmailConfirmed. For
        /// a reset, the token sent by the user is verified against the reset provider and purpose,
        /// and the password hash stored with the newest reset row is applied.
        /// </summary>
        public async Task Confirmation(ConfirmModel model, bool isEmailConf)
        {
            var user = await GetUserByEmail(model.Email);

            // Only the reset path reads the ConfirmationTokens collection, so only that path loads
            // it.
            if (!isEmailConf)
                await db.Entry(user).Collection(x => x.ConfirmationTokens).LoadAsync();

            if (isEmailConf && user.EmailConfirmed) throw new Exception("Email already confirmed");

            IdentityResult result;

            if (isEmailConf) result = await userManager.ConfirmEmailAsync(user, model.Token);
            else
            {
                var resetToken = user.ConfirmationTokens.Where(x => x.Type == TokenType.PasswordReset).OrderByDescending(x => x.DateCreation).FirstOrDefault() ??
                    throw new NotFoundException("Password token", "не найден");
                // The hash is read before verification, so a reset row with no stored password
                // fails with NotFound whether or not the token is valid.
                var tmp = resetToken.Password ?? throw new NotFoundException("Password", "не найден");
                result = await userManager.VerifyUserTokenAsync(user, userManager.Options.Tokens.PasswordResetTokenProvider, UserManager<User>.ResetPasswordTokenPurpose, model.Token)
                    ? IdentityResult.Success : IdentityResult.Failed(userManager.ErrorDescriber.InvalidToken());
                if (result.Succeeded)
                {
                    // The hash was computed when the reset was requested, so the new password
                    // takes effect only now. The reset row is removed, and the security stamp is
                    // renewed so that older tokens for this user stop validating.
                    user.PasswordHash = tmp;
                    db.ConfirmationTokens.Remove(resetToken);
                    result = await userManager.UpdateSecurityStampAsync(user);
                }
            }

            if (!result.Succeeded)
            {
                var ex = string.Join(";\n", result.Errors.Select(x => x.Description));
                logger.LogError(ex);
                throw new Exception("Confirm is not success");
            }
        }

        /// <summary>
        /// Stores a reset request. The new password is checked against every registered Identity
        /// validator first, so an unacceptable password fails before any token is created. The
        /// first failing validator ends the loop.
        /// </summary>
        public async Task GenerateTokenResetPassword(GenerateTokenResetPasswordModel model)
        {
            var psw = model.NewPassword;

            var user = await GetUserByEmail(model.Email);
            foreach (var validator in userManager.PasswordValidators)
            {
                var check = await validator.ValidateAsync(userManager, user, psw);
                if (!check.Succeeded)
                {
                    logger.LogError(string.Join(";\n", check.Errors.Select(x => x.Description)));
                    throw new Exception("Reset password is not success");
                }
            }
            var token = await userManager.GeneratePasswordResetTokenAsync(user);

            var tokenEntity = new ConfirmationToken
            {
                DateCreation = DateTimeOffset.UtcNow,
                Token = token,
                Type = TokenType.PasswordReset,
                User = user,
                Password = userManager.PasswordHasher.HashPassword(user, psw),
            };

            await db.ConfirmationTokens.AddAsync(tokenEntity);
            await db.SaveChangesAsync();
        }

        /// <summary>
        /// A null field in the model means "keep the current value".
        /// </summary>
        public async Task EditUsersData(EditUserModel model, string UserId)
        {
            var User = await userManager.FindByIdAsync(UserId);

            if(model.UserTag != User.UserName)
            {
                // Uniqueness is tested on the exact UserName string. A null UserTag skips the test
                // and leaves the tag unchanged.
                if (model.UserTag != null && await db.Users.AnyAsync(x => x.UserName == model.UserTag))
                    throw new AlreadyExistException("Указанный тег", "уже существует");

                User.UserName = model.UserTag ?? User.UserName;
                // Recomputes NormalizedUserName. Identity lookups such as FindByNameAsync use that
                // normalized field.
                await userManager.UpdateNormalizedUserNameAsync(User);
            }

            if(model.UserName != User.DisplayUserName)
            {
                User.DisplayUserName = model.UserName ?? User.DisplayUserName;
            }

            await db.SaveChangesAsync();
        }

        /// <summary>
        /// Extensions include the leading dot because Path.GetExtension returns it. The comparison
        /// below lowercases the input, so ".PNG" is accepted.
        /// </summary>
        private static readonly string[] allowedImgExts = [".png", ".jpeg", ".jpg"];
        public async Task LoadPhoto(Stream file, string FileName, string envPath, string UserId)
        {
            var ext = Path.GetExtension(FileName);
            if (!allowedImgExts.Contains(ext.ToLower())) throw new Exception($"File type {ext} not support");

            var user = await userManager.FindByIdAsync(UserId);
            await db.Entry(user).Reference(x => x.Photo).LoadAsync();

            // A user has at most one photo. The old file and its row are removed before the new
            // one is written.
            if (user.Photo != null)
            {
                System.IO.File.Delete(user.Photo.Path);
                db.UserPhotos.Remove(user.Photo);
            }

            var UploadFolder = Path.Combine(envPath, "Data", "UserPhoto");
            if (!Directory.Exists(UploadFolder))
            {
                Directory.CreateDirectory(UploadFolder);
                logger.LogInformation($"В ФС добавлена директория /UserPhoto");
            }

            var dt = DateTimeOffset.UtcNow;
            // The file name combines the user id with the UTC time down to the second, 14 digits,
            // keeping files from different uploads apart. FileMode.Create overwrites a file that
            // already has the same name.
            var FilePath = Path.Combine(UploadFolder, $"userPhoto_{UserId}_{dt.ToString("yyyyMMddHHmmss")}{ext}");

            using (var fileStream = new FileStream(FilePath, FileMode.Create))
            {
                await file.CopyToAsync(fileStream);
            }

            var userPhoto = new UserPhoto
            {
                Path = FilePath,
                Name = Path.GetFileNameWithoutExtension(FileName),
                DateTimeCreation = dt,
                User = user,
            };

            await db.UserPhotos.AddAsync(userPhoto);
            await db.SaveChangesAsync();

            logger.LogInformation($"Обновлено фото пользователя {UserId}", UserId);
        }

        /// <summary>
        /// Having no UserPhoto row is what the default photo means, so deleting the file and its
        /// row is all this needs to do.
        /// </summary>
        public async Task SetDefaultPhoto(string UserId)
        {
            var user = await userManager.FindByIdAsync(UserId);
            await db.Entry(user).Reference(x => x.Photo).LoadAsync();

            if (user.Photo != null)
            {
                System.IO.File.Delete(user.Photo.Path);
                db.UserPhotos.Remove(user.Photo);
                await db.SaveChangesAsync();
            }
        }

        /// <summary>
        /// ExecuteDeleteAsync runs a set-based DELETE in the database without loading entities. The
        /// five-hour cutoff matches the token lifetime used in SendConfirmation.
        /// </summary>
        public async Task ClearOldTokens()
        {
            var dateTime = DateTimeOffset.UtcNow;
            await db.ConfirmationTokens.Where(x => x.DateCreation < dateTime.AddHours(-5)).ExecuteDeleteAsync();
            await db.RefreshTokens.Where(x => x.TokenExpiryTime < DateTime.UtcNow).ExecuteDeleteAsync(); 
        }

        public async Task<UserView> UserInfo(string UserId)
        {
            // The query is read-only, so it uses AsNoTracking. Photo is included so that UserView
            // can reference it.
            var user = await db.Users.AsNoTracking().Include(x => x.Photo).FirstOrDefaultAsync(x => x.Id == UserId);
            if (user == null)
            {
                logger.LogWarning($"(Получение информации о пользователе) Пользователь c id - {UserId} не найден");
                throw new NotFoundException("Пользователь", "не найден");
            }

            return new UserView(user);
        }

        /// <summary>
        /// OnlyUsers null returns both users and groups, true returns users only, and false returns
        /// groups only. The caller never appears among the users, and only groups the caller
        /// belongs to are returned.
        /// </summary>
        public async Task<List<UsersGroupsView>> GetUsersGroups(string? SearchString, bool? OnlyUsers, string UserId)
        {
            var result = new List<UsersGroupsView>();

            if (OnlyUsers == null || (OnlyUsers != null && (bool)OnlyUsers))
            {
                // Messages are included in both directions, with their read markers, so that
                // UsersGroupsView can work out the last message and related data for the caller.
                var findUsers = await db.Users
                    .AsNoTracking()
                    .Include(x => x.Photo)
                    .Include(x => x.SendMessages).ThenInclude(x => x.isReads)
                    .Include(x => x.SendMessages).ThenInclude(x => x.Receiver)
                    .Include(x => x.SendMessages).ThenInclude(x => x.Group)
                    .Include(x => x.ReceiveMessages).ThenInclude(x => x.Sender)
                    .Include(x => x.ReceiveMessages).ThenInclude(x => x.Group)
                    .Where(x => (SearchString == null || x.UserName.Contains(SearchString) || x.DisplayUserName.Contains(SearchString)) && x.Id != UserId)
                    .Select(x => new UsersGroupsView(x, UserId))
                    .ToListAsync();

                result.AddRange(findUsers);
            }

            if (OnlyUsers == null || (OnlyUsers != null && !(bool)OnlyUsers))
            {
                var findGroup = await db.Groups
                    .AsNoTracking()
                    .Include(x => x.Users)
                    .ThenInclude(x => x.User)
                    .Include(x => x.Messages)
                    .ThenInclude(x => x.isReads)
                    .Where(x => x.Users.Any(x => x.User.Id == UserId) && (SearchString == null || x.Name.Contains(SearchString)))
                    .Select(x => new UsersGroupsView(x, UserId))
                    .ToListAsync();

                result.AddRange(findGroup);
            }

            // Users and groups are merged into one list, sorted by DateLastMessage with the most
            // recent first.
            result = result.OrderByDescending(x => x.DateLastMessage).ToList();

            // Without a search string, the list acts as a conversation list. A user with no
            // LastMessage is dropped, while every group is kept. With a search, all matches are
            // returned.
            if(SearchString == null)
                result = result.Where(x => (x.LastMessage != null && x.GroupId == null) || x.GroupId != null).ToList();

            return result;
        }

        /// <summary>
        /// Returns the group's members excluding the requesting user. A missing group is logged and
        /// reported as NotFound.
        /// </summary>
        public async Task<List<UserView>> GetGroupUsers(Guid GroupId, string userId)
        {
            var users = await db.Groups
                .AsNoTracking()
                .Include(x => x.Users)
                .ThenInclude(x => x.User)
                .ThenInclude(x => x.Photo)
                .FirstOrDefaultAsync(x => x.Id == GroupId);

            if (users == null)
            {
                logger.LogWarning($"(Получение информации о группе) Группа c id - {GroupId} не найдена");
                throw new NotFoundException("Группа", "не найдена");
            }

            return users.Users.Where(x => x.User.Id != userId).Select(x => new UserView(x.User)).ToList();
        }

        /// <summary>
        /// A non-null OtherUserId selects the direct chat with that user; otherwise GroupId selects
        /// a group chat. In both cases messages are ordered oldest first.
        /// </summary>
        public async Task<List<MessageView>> GetChatMessages(string UserId, Guid? GroupId, string? OtherUserId, int? countMessages)
        {
            List<Message> messages;

            if (OtherUserId != null)
            {
                if (!await db.Users.AnyAsync(x => x.Id == OtherUserId)) throw new NotFoundException("User", "не найден");

                // The query is tracked, not AsNoTracking, so the IsRead changes below are saved.
                // Requiring a Receiver leaves out group messages, and both send directions are
                // matched.
                messages = await db.Messages
                    .Include(x => x.Sender)
                    .Include(x => x.Receiver)
                    .Include(x => x.isReads)
                    .Include(x => x.Files)
                    .Where(x => x.Receiver != null && (
                        x.Sender.Id == UserId && x.Receiver.Id == OtherUserId ||
                        x.Sender.Id == OtherUserId && x.Receiver.Id == UserId
                    ))
                    .OrderBy(x => x.DateTime)
                    .ToListAsync();
            }
            else
            {
                var group = await db.Groups
                    .Include(x => x.Users)
                    .ThenInclude(x => x.User)
                    .Include(x => x.Messages)
                    .ThenInclude(x => x.Sender)
                    .Include(x => x.Messages)
                    .ThenInclude(x => x.Files)
                    .Include(x => x.Messages)
                    .ThenInclude(x => x.isReads)
                    .FirstOrDefaultAsync(x => x.Id == GroupId) ?? throw new NotFoundException("Group", "не найден");

                // Only members of the group may read its messages.
                if(!group.Users.Any(x => x.User.Id == UserId))
                    throw new Exception("Пользователь не является участником данной группы");

                var mess = group.Messages;

                messages = mess.OrderBy(x => x.DateTime).ToList();
            }

            // Every loaded message is marked read for the caller before truncation. For example,
            // with 50 messages and countMessages = 20, only the newest 20 are returned, but all 50
            // are marked read.
            foreach (var mess in messages.SelectMany(x => x.isReads).Where(x => x.UserId == UserId && !x.IsRead))
                mess.IsRead = true;

            await db.SaveChangesAsync();

            if(countMessages != null)
                messages = messages.TakeLast((int)countMessages).ToList();

            return messages.Select(x => new MessageView(x)).ToList();
        }

        public async Task<FileView> GetLoadFile(Guid FileId)
        {
            var file = await db.MessagesFiles
                .Include(x => x.File)
                .FirstOrDefaultAsync(x => x.Id == FileId) ?? throw new NotFoundException("File", "не найден");

            // Only the content type from the extension check is used; it goes into FileView for
            // the response.
            var check = FileManagerService.CheckExtension(file.File.Extension);

            return new FileView(file, check.contType);
        }

        /// <summary>
        /// Looks up the photo record by its own id, not by user id.
        /// </summary>
        public async Task<FileView> GetUserPhoto(Guid PhotoId) =>
            new FileView(await db.UserPhotos.FirstOrDefaultAsync(x => x.Id == PhotoId) ?? throw new NotFoundException("File", "не найден"));
    }
}
