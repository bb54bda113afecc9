/*
 * Result of quick registration. It holds an error object and an id, plus access and refresh tokens
 * that each keep grant and expiry dates as strings with a value. It also carries a key, an
 * authorize type, a JWT and an SSO identity.
 */
using Chat.Core.Helpers;

namespace Chat.Core.Model
{
    public class AccessToken
    {
        public string grantDate { get; set; }
        public string expireDate { get; set; }
        public string value { get; set; }
    }
    /// <summary>
    /// Has the same fields as AccessToken but is a separate type.
    /// </summary>
    public class RefreshToken
    {
        public string grantDate { get; set; }
        public string expireDate { get; set; }
        public string value { get; set; }
    }

    public class QuickRegistrationResponse
    {
        public SMServerError error { get; set; }
        public string id { get; set; }
        public AccessToken accessToken { get; set; }
        public RefreshToken refreshToken { get; set; }
        public string key { get; set; }
        public string authorizeType { get; set; }
        public string jwtToken { get; set; }
        public string ssoIdentity { get; set; }

        /// <summary>
        /// A null error, accessToken or refreshToken is shown as empty; the output
        /// also contains the token values.
        /// </summary>
        public override string ToString()
        {
            // Calls string.Format directly, so null strings such as key or jwtToken also print as
            // empty.
            return string.Format("ServerError code: {0}, Id: {1}, AccessToken: {2}, RefreshToken: {3}, Key: {4}, AuthorizeType: {5}, JwtToken: {6}, SsoIdentity: {7} ",error?.code, id, accessToken?.value, refreshToken?.value, key, authorizeType, jwtToken, ssoIdentity);
        }
    }
}
