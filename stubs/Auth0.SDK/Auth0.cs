// Stands in for the Auth0 sign-in SDK (Auth0.SDK): the user and connection data its callers read.
using System.Collections.Generic;

namespace Auth0.SDK
{
    public class Auth0User
    {
        public string IdToken { get; set; }
        public string Auth0AccessToken { get; set; }
        public string Error { get; set; }

        public bool HasError
        {
            get { return !string.IsNullOrEmpty(Error); }
        }
    }

    public class Connection
    {
        public string name { get; set; }
        public List<string> domain_aliases { get; set; }
    }
}
