// Replacement of the chat server that can't be had here: contact look-ups by hash and e-mail (closed networks kept apart), organisations (joined by e-mail domain) and their company directories, in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Chat.Core.Model;
using Newtonsoft.Json;

namespace ChatServer
{
    public partial class Store
    {
        private readonly List<Organization> _organizations = new List<Organization>();

        public class Organization
        {
            public OrganizationData Data;
            public string Domain;
            public readonly List<DirectoryGroupEntry> Groups = new List<DirectoryGroupEntry>();
            public readonly List<DirectoryContactEntry> Contacts = new List<DirectoryContactEntry>();
        }

        public class DirectoryGroupEntry
        {
            public long group_id;
            public long group_parent_id;
            public string group_name;
        }

        public class DirectoryContactEntry
        {
            public long eb_contact_id;
            public string first_name;
            public string last_name;
            public string email;
            public string title;
            public long[] groups = new long[0];
        }

        /// <summary>
        /// An organisation; users whose e-mail ends with "@domain" are its members, from now on and on registering.
        /// </summary>
        public Organization AddOrganization(OrganizationData data, string domain)
        {
            lock (_lock)
            {
                var org = new Organization { Data = data, Domain = domain };
                _organizations.Add(org);
                foreach (var user in _users)
                    JoinOrganizations(user);
                return org;
            }
        }

        /// <summary>
        /// Organisations with their directories from a JSON file: {"organizations":[{"domain","organization":{"id","name","directory_enabled",…},"groups":[…],"contacts":[…]}]}.
        /// </summary>
        public void Seed(string path)
        {
            var seed = JsonConvert.DeserializeObject<SeedFile>(File.ReadAllText(path));
            foreach (var item in seed.organizations ?? new SeedOrganization[0])
            {
                var org = AddOrganization(item.organization, item.domain);
                org.Groups.AddRange(item.groups ?? new DirectoryGroupEntry[0]);
                org.Contacts.AddRange(item.contacts ?? new DirectoryContactEntry[0]);
            }
        }

        /// <summary>
        /// What the organisation's administrators change (by its id or name): the settings sent are stored, and each signed-in member gets them as a profile update; false for an unknown organisation.
        /// </summary>
        public bool UpdateOrganization(string idOrName, string settings)
        {
            List<User> members;
            lock (_lock)
            {
                var org = _organizations.FirstOrDefault(o => o.Data.id == idOrName || o.Data.name == idOrName);
                if (org == null)
                    return false;
                JsonConvert.PopulateObject(settings, org.Data);
                members = _users.Where(u => u.Organizations.Contains(org.Data)).ToList();
            }
            foreach (var user in members)
                Push(user.Id, ProfileUpdateOf(user));
            return true;
        }

        private static ProfileUpdateRootObject ProfileUpdateOf(User user)
        {
            return new ProfileUpdateRootObject { profile_update = new ProfileUpdate { id = user.Id, first_name = user.FirstName, last_name = user.LastName, url = user.Url, locked = user.Locked, in_presence = user.InPresence, organizations = user.Organizations.ToArray() } };
        }

        private void JoinOrganizations(User user)
        {
            foreach (var org in _organizations.Where(o => o.Domain != null && user.Email != null && user.Email.EndsWith("@" + o.Domain, StringComparison.OrdinalIgnoreCase)))
            {
                if (!user.Organizations.Contains(org.Data))
                    user.Organizations.Add(org.Data);
            }
        }

        private IEnumerable<Organization> OrganizationsOf(User user)
        {
            return _organizations.Where(o => user.Organizations.Contains(o.Data));
        }

        public ContactData[] ContactsOf(User user)
        {
            lock (_lock)
                return _users.Where(u => u != user && u.Organizations.Any(o => user.Organizations.Contains(o))).Select(u => u.ToContact(user)).ToArray();
        }

        public ContactData ContactById(User user, int id)
        {
            lock (_lock)
                return _users.Where(u => u.Id == id && Reachable(user, u)).Select(u => u.ToContact(user)).FirstOrDefault();
        }

        /// <summary>
        /// Whether the asker finds the other user: unless either is in a closed-network organisation and they share none.
        /// </summary>
        private static bool Reachable(User asker, User other)
        {
            return other.Organizations.Any(asker.Organizations.Contains) || !asker.Organizations.Concat(other.Organizations).ToArray().IsClosedNetworkEnabled();
        }

        /// <summary>
        /// The users one of whose phone or e-mail hashes is among the comma-separated hashes.
        /// </summary>
        public ContactData[] ContactsByHash(User user, string hashes)
        {
            var wanted = new HashSet<string>((hashes ?? string.Empty).Split(',').Select(h => h.Trim().ToLowerInvariant()));
            lock (_lock)
                return _users.Where(u => u.Digests().Any(wanted.Contains) && Reachable(user, u)).Select(u => u.ToContact(user)).ToArray();
        }

        public ContactData[] ContactsByEmail(User user, string email)
        {
            lock (_lock)
                return _users.Where(u => string.Equals(u.Email, (email ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase) && Reachable(user, u)).Select(u => u.ToContact(user)).ToArray();
        }

        public OrganizationData[] OrganizationsFor(User user)
        {
            lock (_lock)
                return user.Organizations.ToArray();
        }

        /// <summary>
        /// The other members of one of the user's organisations whose name or e-mail contains the search; null for another organisation.
        /// </summary>
        public List<ContactData> OrganizationUsers(User user, string orgId, string search)
        {
            lock (_lock)
            {
                var org = OrganizationsOf(user).FirstOrDefault(o => o.Data.id == orgId);
                if (org == null)
                    return null;
                return _users.Where(u => u != user && u.Organizations.Contains(org.Data) && (search == null || Matches(search, u.FirstName, u.LastName, u.Email)))
                    .Select(u => u.ToContact(user)).ToList();
            }
        }

        private static bool Matches(string search, params string[] values)
        {
            return values.Any(v => v != null && v.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        private IEnumerable<Organization> Directories(User user)
        {
            return OrganizationsOf(user).Where(o => o.Data.directory_enabled);
        }

        /// <summary>
        /// The subgroups of a group (0: the top ones), or with a search the groups named so.
        /// </summary>
        public List<DirectoryGroupEntry> DirectoryGroups(User user, long groupId, string search)
        {
            lock (_lock)
                return Directories(user).SelectMany(o => o.Groups)
                    .Where(g => search == null ? g.group_parent_id == groupId : Matches(search, g.group_name)).ToList();
        }

        /// <summary>
        /// The directory contacts in a group (0: all), with a search on name, e-mail and title; each with its registered user when there is one.
        /// </summary>
        public List<object> DirectoryContacts(User user, long groupId, string search)
        {
            lock (_lock)
                return Directories(user).SelectMany(o => o.Contacts)
                    .Where(c => (groupId <= 0 || c.groups.Contains(groupId)) && (search == null || Matches(search, c.first_name, c.last_name, c.email, c.title)))
                    .Select(c => ToDirectoryContact(user, c)).ToList();
        }

        public object DirectoryContact(User user, long id)
        {
            lock (_lock)
                return Directories(user).SelectMany(o => o.Contacts).Where(c => c.eb_contact_id == id).Select(c => ToDirectoryContact(user, c)).FirstOrDefault();
        }

        private object ToDirectoryContact(User user, DirectoryContactEntry entry)
        {
            var registered = _users.FirstOrDefault(u => string.Equals(u.Email, entry.email, StringComparison.OrdinalIgnoreCase));
            var attributes = new[] { new Additional_Attributes { name = "email", type = "string", values = new object[] { entry.email } }, new Additional_Attributes { name = "title", type = "string", values = new object[] { entry.title } } };
            return new
            {
                entry.eb_contact_id,
                entry.first_name,
                entry.last_name,
                additional_attributes = attributes.Where(a => a.values[0] != null).ToArray(),
                sm_contact = registered == null ? null : registered.ToContact(user)
            };
        }

        private class SeedFile
        {
            public SeedOrganization[] organizations { get; set; }
        }

        private class SeedOrganization
        {
            public string domain { get; set; }
            public OrganizationData organization { get; set; }
            public DirectoryGroupEntry[] groups { get; set; }
            public DirectoryContactEntry[] contacts { get; set; }
        }
    }
}
