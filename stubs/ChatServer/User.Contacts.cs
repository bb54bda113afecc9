// Replacement of the chat server that can't be had here: a user as another user sees it (contact data with its hashes), and the user's organisations.
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Chat.Core.Model;

namespace ChatServer
{
    public partial class User
    {
        public readonly List<OrganizationData> Organizations = new List<OrganizationData>();

        /// <summary>
        /// Lowercase hex SHA-256 of the lowercased e-mail and of the phone without spaces, dashes, dots or brackets.
        /// </summary>
        public IEnumerable<string> Digests()
        {
            var values = new[] { Email == null ? null : Email.Trim().ToLowerInvariant(), Phone == null ? null : Regex.Replace(Phone, @"[\s\-\(\)\.]", string.Empty) };
            return values.Where(v => !string.IsNullOrEmpty(v)).Select(v => System.Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(v))));
        }

        /// <summary>
        /// The name other users see: first and last name, else the e-mail.
        /// </summary>
        public string DisplayName
        {
            get { return string.IsNullOrWhiteSpace(FirstName + LastName) ? Email : (FirstName + " " + LastName).Trim(); }
        }

        /// <summary>
        /// This user as a contact of the viewer: the own AES key sealed for the viewer.
        /// </summary>
        public ContactData ToContact(User viewer)
        {
            return new ContactData
            {
                id = Id,
                first_name = FirstName,
                last_name = LastName,
                title = Title,
                location = Location,
                url = Url,
                email = Email,
                organizations = Organizations.ToArray(),
                digests = Digests().ToArray(),
                shared_key = viewer.Seal(SharedKey)
            };
        }
    }
}
