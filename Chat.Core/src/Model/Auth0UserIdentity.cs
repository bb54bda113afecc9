/*
 * Holds one linked user identity: user id, provider, connection and whether it is social.
 */
namespace Chat.Core.Model
{
    public class Auth0UserIdentity
    {
        public string user_id { get; set; }
        public string provider { get; set; }
        public string connection { get; set; }
        public bool isSocial { get; set; }
    }
}
