// Replacement of the chat server that can't be had here: presence, SSO organisations (key phrase and Auth0 connection), invitation links, uploaded logs, lock and wipe.
using System;
using System.Collections.Generic;
using System.Linq;
using Auth0.SDK;
using Chat.Core.Model;

namespace ChatServer
{
    public partial class Store
    {
        public const int UsedLinkCode = 99997;
        public const string LockedMessage = "Authenticated User Is Locked.";

        private readonly List<SsoOrganization> _ssoOrganizations = new List<SsoOrganization>();
        private readonly List<Invitation> _invitations = new List<Invitation>();
        private readonly Dictionary<string, User> _accessTokens = new Dictionary<string, User>();
        private readonly HashSet<User> _auth0Users = new HashSet<User>();

        /// <summary>
        /// The logs the apps uploaded.
        /// </summary>
        public readonly List<string[]> Logs = new List<string[]>();

        public class SsoOrganization
        {
            public string Id;
            public string Phrase;
            public string Name;
            public string Domain;
            public string Connection;
        }

        private class Invitation
        {
            public string OrgId;
            public string ContactId;
            public string Time;
            public string Key;
            public string Email;
            public bool Used;
        }

        /// <summary>
        /// An organisation that signs in its members (users with an e-mail at its domain) by its key phrase, and by Auth0 when it has a connection name.
        /// </summary>
        public SsoOrganization AddSsoOrganization(string phrase, string name, string domain, string connection = null)
        {
            lock (_lock)
            {
                var org = new SsoOrganization { Id = (_ssoOrganizations.Count + 1).ToString(), Phrase = phrase, Name = name, Domain = domain, Connection = connection };
                _ssoOrganizations.Add(org);
                return org;
            }
        }

        public SSOInfo SsoInfo(string phrase, string finishUrl)
        {
            lock (_lock)
            {
                var org = _ssoOrganizations.FirstOrDefault(o => string.Equals(o.Phrase, phrase, StringComparison.OrdinalIgnoreCase));
                return org == null ? null : new SSOInfo { id = org.Id, name = org.Name, enabledSSO = true, idp = org.Domain, idpDiscoReturnParam = "jwtToken", idpDiscoReturnURL = finishUrl };
            }
        }

        private User Member(Func<SsoOrganization, bool> which, string login, string password, bool byLocalPart)
        {
            var org = _ssoOrganizations.FirstOrDefault(which);
            if (org == null || string.IsNullOrEmpty(login))
                return null;
            var user = Find(byLocalPart ? login + "@" + org.Domain : login);
            var member = user != null && user.Email.EndsWith("@" + org.Domain, StringComparison.OrdinalIgnoreCase);
            return member && user.PasswordHash == user.Hash(password ?? string.Empty) ? user : null;
        }

        /// <summary>
        /// The session token of a member signing in on the organisation's page; null when refused.
        /// </summary>
        public string SsoSignIn(string orgId, string login, string password)
        {
            lock (_lock)
            {
                var user = Member(o => o.Id == orgId, login, password, false);
                return user == null ? null : NewToken(user);
            }
        }

        public List<Connection> Auth0Connections()
        {
            lock (_lock)
                return _ssoOrganizations.Where(o => o.Connection != null).Select(o => new Connection { name = o.Connection, domain_aliases = new List<string> { o.Domain } }).ToList();
        }

        /// <summary>
        /// Signs in through a connection with the name before "@": an id token (a session token) and an access token for userInfo.
        /// </summary>
        public Auth0User Auth0SignIn(string login, string password, string connection)
        {
            lock (_lock)
            {
                var user = Member(o => o.Connection == connection, login, password, true);
                if (user == null)
                    return new Auth0User { Error = "Wrong user name or password." };
                var access = Random(16);
                _accessTokens[access] = user;
                return new Auth0User { IdToken = NewToken(user), Auth0AccessToken = access };
            }
        }

        /// <summary>
        /// The signed-in user's details; justRegistered on the first Auth0 sign-in.
        /// </summary>
        public Auth0UserDetails Auth0Details(string accessToken)
        {
            lock (_lock)
            {
                User user;
                if (accessToken == null || !_accessTokens.TryGetValue(accessToken, out user))
                    return null;
                return new Auth0UserDetails { email = user.Email, user_id = user.Id.ToString(), name = user.UserName, email_verified = true, justRegistered = _auth0Users.Add(user) };
            }
        }

        /// <summary>
        /// An invitation of the e-mail to an organisation: the link the app opens.
        /// </summary>
        public string Invite(string orgId, string email, string host)
        {
            lock (_lock)
            {
                var invitation = new Invitation
                {
                    OrgId = orgId, ContactId = (_invitations.Count + 1).ToString(), Email = email,
                    Time = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString(), Key = Random(16)
                };
                _invitations.Add(invitation);
                return string.Format("https://{0}/invite?orgId={1}&contactId={2}&time={3}&key={4}", host, invitation.OrgId, invitation.ContactId, invitation.Time, invitation.Key);
            }
        }

        /// <summary>
        /// Opens an account for the invited e-mail (or finds it) once per link.
        /// </summary>
        public QuickRegistrationResponse AutoSignup(string orgId, string contactId, string time, string key)
        {
            lock (_lock)
            {
                var invitation = _invitations.FirstOrDefault(i => i.OrgId == orgId && i.ContactId == contactId && i.Time == time && i.Key == key);
                if (invitation == null)
                    return new QuickRegistrationResponse { error = new SMServerError { code = (int)SMApiErrorCodes.ValidationFailed, message = "Unknown invitation." } };
                if (invitation.Used)
                    return new QuickRegistrationResponse { error = new SMServerError { code = UsedLinkCode, message = "This invitation link has been used." } };
                invitation.Used = true;
                var user = Find(invitation.Email);
                if (user == null)
                {
                    user = new User(_users.Count + 1) { Email = invitation.Email };
                    _users.Add(user);
                    JoinOrganizations(user);
                }
                var token = NewToken(user);
                return new QuickRegistrationResponse { id = user.Id.ToString(), jwtToken = token, authorizeType = "invitation" };
            }
        }

        public LogResponseRootobject AddLog(LogRootobject log)
        {
            lock (_lock)
            {
                Logs.Add(log.logs ?? new string[0]);
                var now = DateTime.UtcNow;
                return new LogResponseRootobject { id = Logs.Count, name = "log" + Logs.Count, created_at = now, updated_at = now };
            }
        }

        public User Account(string nameOrEmail)
        {
            lock (_lock)
                return Find(nameOrEmail);
        }

        public AuthError TakeUserName(User user, string name)
        {
            lock (_lock)
            {
                if (Find(name) != null)
                    return Error(SMApiErrorCodes.UsernameTaken, "This user name is already taken.");
                user.UserName = name;
                return null;
            }
        }

        public void Lock(User user)
        {
            user.Locked = true;
            Push(user.Id, new RootobjectError { error = new Error { message = LockedMessage } });
        }

        /// <summary>
        /// Marks the client wiped (its next registration says so) and tells every open socket; only that client acts on it.
        /// Delivered to a socket of the user who registered the client, the wipe is done.
        /// </summary>
        public bool WipeClient(string identifier)
        {
            List<User> users;
            User owner;
            lock (_lock)
            {
                ClientDataUpdated client;
                if (!_clients.TryGetValue(identifier, out client))
                    return false;
                client.wiped = true;
                users = _users.ToList();
                owner = _clientUsers[identifier];
            }
            foreach (var user in users)
            {
                if (Push(user.Id, new RootobjectWipe { client_wiped = new Wipe { identifier = identifier } }) && user == owner)
                    ClientWipeDone(identifier);
            }
            return true;
        }

        public bool ClientWipeDone(string identifier)
        {
            lock (_lock)
            {
                ClientDataUpdated client;
                if (!_clients.TryGetValue(identifier, out client))
                    return false;
                client.wiped = false;
                return true;
            }
        }
    }
}
