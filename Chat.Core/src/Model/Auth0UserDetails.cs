/*
 * Carries user account details from the Auth0 identity service as plain settable properties. The
 * camelCase and snake_case names are the keys that JSON binding matches by name, so renaming one
 * changes which field it receives.
 */
using System.Collections.Generic;

namespace Chat.Core.Model
{
    public class Auth0UserDetails
    {
        public string email { get; set; }
        public string picture { get; set; }
        public string name { get; set; }
        public string nickname { get; set; }
        public int sessionsCount { get; set; }
        public bool justRegistered { get; set; }
        public bool email_verified { get; set; }
        public string clientID { get; set; }
        public string user_id { get; set; }
        public List<Auth0UserIdentity> identities { get; set; }
        public string created_at { get; set; }
    }
}
