// Replacement of the chat server that can't be had here: one account, with its RSA key pair and its own AES key.
using System;
using System.Security.Cryptography;
using System.Text;
using Chat.Core.Model;

namespace ChatServer
{
    public partial class User
    {
        public User(int id)
        {
            Id = id;
            Rsa = RSA.Create(2048);
            PrivateKey = Rsa.ExportPkcs8PrivateKeyPem();
            SharedKey = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32));
            Salt = Convert.ToBase64String(RandomNumberGenerator.GetBytes(16));
        }

        public int Id { get; private set; }

        public string UserName { get; set; }

        public string Email { get; set; }

        public string Salt { get; private set; }

        public string PasswordHash { get; set; }

        public string QuestionKey { get; set; }

        public string AnswerHash { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Title { get; set; }

        public string Location { get; set; }

        public string Url { get; set; }

        public string Phone { get; set; }

        public bool InPresence { get; set; }

        /// <summary>
        /// The key pair; the private half goes to the user as PEM PKCS#8 in profile.private_key.
        /// </summary>
        public RSA Rsa { get; private set; }

        public string PrivateKey { get; private set; }

        /// <summary>
        /// The user's own AES key (base64 of 32 bytes, 44 chars), sent plain in the own profile.
        /// </summary>
        public string SharedKey { get; private set; }

        public string Hash(string secret)
        {
            return Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(Salt + secret)));
        }

        public static string NormalizeAnswer(string answer)
        {
            return (answer ?? string.Empty).Trim().ToLowerInvariant();
        }

        /// <summary>
        /// A group or contact AES key as this user reads it: RSA OAEP-SHA1 with the user's public key, base64.
        /// </summary>
        public string Seal(string key)
        {
            return Convert.ToBase64String(Rsa.Encrypt(Encoding.UTF8.GetBytes(key), RSAEncryptionPadding.OaepSHA1));
        }

        public ProfileData ToProfile()
        {
            return new ProfileData
            {
                id = Id,
                first_name = FirstName,
                last_name = LastName,
                email = Email,
                title = Title,
                location = Location,
                url = Url,
                phone = Phone,
                in_presence = InPresence,
                security_question_key = QuestionKey,
                organizations = Organizations.ToArray(),
                private_key = PrivateKey,
                shared_key = SharedKey
            };
        }
    }
}
