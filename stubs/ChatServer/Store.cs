// Replacement of the chat server that can't be had here: accounts, tokens, clients and push devices in memory, with the account rules.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Chat.Core.Model;

namespace ChatServer
{
    public partial class Store
    {
        public static readonly Dictionary<string, string> SecurityQuestions = new Dictionary<string, string>
        {
            { "first_pet", "What was the name of your first pet?" },
            { "birth_city", "In which city were you born?" },
            { "first_school", "What was the name of your first school?" },
            { "mother_maiden", "What is your mother's maiden name?" },
            { "favorite_book", "What is your favorite book?" }
        };

        private readonly object _lock = new object();
        private readonly List<User> _users = new List<User>();
        private readonly Dictionary<string, User> _tokens = new Dictionary<string, User>();
        private readonly Dictionary<string, ClientDataUpdated> _clients = new Dictionary<string, ClientDataUpdated>();
        private readonly Dictionary<string, User> _clientUsers = new Dictionary<string, User>();
        private readonly Dictionary<int, DeviceUpdateResponseRoot> _devices = new Dictionary<int, DeviceUpdateResponseRoot>();
        private int _nextDeviceId = 1;

        /// <summary>
        /// Mails the server sent (password resets), as "to: text".
        /// </summary>
        public readonly List<string> Outbox = new List<string>();

        private static AuthError Error(SMApiErrorCodes code, string msg)
        {
            return new AuthError { code = (int)code, msg = msg };
        }

        private User Find(string nameOrEmail)
        {
            var key = (nameOrEmail ?? string.Empty).Trim();
            return _users.FirstOrDefault(u => string.Equals(u.UserName, key, StringComparison.OrdinalIgnoreCase)
                                              || string.Equals(u.Email, key, StringComparison.OrdinalIgnoreCase));
        }

        private string NewToken(User user)
        {
            var token = Random(32);
            _tokens[token] = user;
            return token;
        }

        public User UserOf(string token)
        {
            lock (_lock)
            {
                User user;
                return token != null && _tokens.TryGetValue(token, out user) ? user : null;
            }
        }

        public AuthResponse Login(AuthRequest request)
        {
            lock (_lock)
            {
                var user = Find(request.username);
                if (user == null)
                    return new AuthResponse { response_code = 404, username = request.username, error = "Unknown user name or e-mail." };
                if (user.PasswordHash == null || user.PasswordHash != user.Hash(request.password ?? string.Empty))
                    return new AuthResponse { response_code = 401, username = request.username, error = "Wrong password." };
                return new AuthResponse { response_code = 200, token = NewToken(user), application = request.application, username = user.UserName };
            }
        }

        public RegisterUserResponse Register(RegisterUserRequest request)
        {
            if (string.IsNullOrWhiteSpace(request.username) || string.IsNullOrWhiteSpace(request.email) || string.IsNullOrEmpty(request.password))
                return new RegisterUserResponse { error = Error(SMApiErrorCodes.ValidationFailed, "User name, e-mail and password are required.") };
            if (request.password != request.confirmed_password)
                return new RegisterUserResponse { error = Error(SMApiErrorCodes.DiffConfirmedPassword, "The passwords do not match.") };
            if (request.security_question == null || !SecurityQuestions.ContainsKey(request.security_question) || string.IsNullOrWhiteSpace(request.security_answer))
                return new RegisterUserResponse { error = Error(SMApiErrorCodes.ValidationFailed, "Choose a security question and give its answer.") };

            lock (_lock)
            {
                if (Find(request.username) != null)
                    return new RegisterUserResponse { error = Error(SMApiErrorCodes.UsernameTaken, "This user name is already taken.") };
                if (Find(request.email) != null)
                    return new RegisterUserResponse { error = Error(SMApiErrorCodes.EmailTaken, "This e-mail is already registered.") };

                var user = new User(_users.Count + 1) { UserName = request.username.Trim(), Email = request.email.Trim(), QuestionKey = request.security_question };
                user.PasswordHash = user.Hash(request.password);
                user.AnswerHash = user.Hash(User.NormalizeAnswer(request.security_answer));
                _users.Add(user);
                JoinOrganizations(user);
                return new RegisterUserResponse { token = NewToken(user) };
            }
        }

        /// <summary>
        /// Null for an unknown user; status 1 for an account without password, 2 without security question.
        /// </summary>
        public ForgotPasswordResponse Forgot(ForgotPasswordRequest request)
        {
            lock (_lock)
            {
                var user = Find(request.identifer);
                if (user == null)
                    return null;
                if (user.PasswordHash == null)
                    return new ForgotPasswordResponse { status = 1 };
                if (user.QuestionKey == null)
                    return new ForgotPasswordResponse { status = 2 };
                return new ForgotPasswordResponse { status = 0, security_question = new SecurityQuestion { key = user.QuestionKey, question = SecurityQuestions[user.QuestionKey] } };
            }
        }

        /// <summary>
        /// A right answer sets a new random password and mails it to the user.
        /// </summary>
        public ResetPasswordResponse Reset(ResetPasswordRequest request)
        {
            lock (_lock)
            {
                var user = Find(request.identifer);
                if (user == null)
                    return new ResetPasswordResponse { status = 1, error = Error(SMApiErrorCodes.ValidationFailed, "Unknown user name or e-mail.") };
                var answer = request.security_question;
                if (answer == null || answer.key != user.QuestionKey || user.AnswerHash != user.Hash(User.NormalizeAnswer(answer.answer)))
                    return new ResetPasswordResponse { status = 1, error = Error(SMApiErrorCodes.IncorrectAnswerForSecurityQuestion, "The answer to the security question is not correct.") };

                var password = Convert.ToBase64String(RandomNumberGenerator.GetBytes(9));
                user.PasswordHash = user.Hash(password);
                var mail = string.Format("{0}: your new password is {1}", user.Email, password);
                Outbox.Add(mail);
                Console.WriteLine("MAIL " + mail);
                return new ResetPasswordResponse { status = 0 };
            }
        }

        /// <summary>
        /// Applies the fields sent (null means not sent); returns the error, or null when saved.
        /// A new name or picture is pushed as a profile update to the users who share a conversation with the user and to the user's own sessions.
        /// </summary>
        public AuthError UpdateProfile(User user, PasswordAndQuestionProfileDataUpload profile)
        {
            int[] told;
            lock (_lock)
            {
                if (profile.email != null)
                {
                    var other = Find(profile.email);
                    if (other != null && other != user)
                        return Error(SMApiErrorCodes.EmailTaken, "This e-mail is already registered.");
                }
                var question = profile.security_question;
                if (question != null && (question.key == null || !SecurityQuestions.ContainsKey(question.key) || string.IsNullOrWhiteSpace(question.answer)))
                    return Error(SMApiErrorCodes.ValidationFailed, "Choose a security question and give its answer.");

                var shown = new[] { user.FirstName, user.LastName, user.Url };
                user.Email = profile.email ?? user.Email;
                user.FirstName = profile.first_name ?? user.FirstName;
                user.LastName = profile.last_name ?? user.LastName;
                user.Title = profile.title ?? user.Title;
                user.Location = profile.location ?? user.Location;
                user.Url = profile.url ?? user.Url;
                user.Phone = profile.phone ?? user.Phone;
                user.InPresence = profile.in_presence;
                if (!string.IsNullOrEmpty(profile.password))
                    user.PasswordHash = user.Hash(profile.password);
                if (question != null)
                {
                    user.QuestionKey = question.key;
                    user.AnswerHash = user.Hash(User.NormalizeAnswer(question.answer));
                }
                told = shown.SequenceEqual(new[] { user.FirstName, user.LastName, user.Url }) ? new int[0] : _groups.Where(g => g.Members.ContainsKey(user.Id)).SelectMany(g => g.Members.Keys).Append(user.Id).Distinct().ToArray();
            }
            foreach (var id in told)
                Push(id, ProfileUpdateOf(user));
            return null;
        }

        public ClientDataUpdated RegisterClient(User user, ClientData client)
        {
            lock (_lock)
            {
                ClientDataUpdated known;
                var wiped = client.identifier != null && _clients.TryGetValue(client.identifier, out known) && known.wiped;
                var updated = new ClientDataUpdated
                {
                    identifier = client.identifier,
                    device_name = client.device_name,
                    os = client.os,
                    os_version = client.os_version,
                    application_version = client.application_version,
                    wiped = wiped,
                    success = true
                };
                if (client.identifier != null)
                {
                    _clients[client.identifier] = updated;
                    _clientUsers[client.identifier] = user;
                }
                return updated;
            }
        }

        public DeviceUpdateResponseRoot AddDevice(User user, DeviceUpdate device)
        {
            lock (_lock)
            {
                var existing = _devices.Values.FirstOrDefault(d => d.user_id == user.Id && d.token == device.token);
                var now = DateTime.UtcNow;
                var result = existing ?? new DeviceUpdateResponseRoot { id = _nextDeviceId++, user_id = user.Id, created_at = now };
                result.device_type = device.device_type;
                result.token = device.token;
                result.updated_at = now;
                _devices[result.id] = result;
                return result;
            }
        }

        public bool RemoveDevice(User user, int id)
        {
            lock (_lock)
            {
                DeviceUpdateResponseRoot device;
                return _devices.TryGetValue(id, out device) && device.user_id == user.Id && _devices.Remove(id);
            }
        }
    }
}
