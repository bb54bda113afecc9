// The phone's Auth0 sign-in client on this machine: asks the environment's Auth0 tenant (the server replacement) for the enterprise connections and signs in through one.
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Auth0.SDK;
using Chat.Core.Helpers;
using Newtonsoft.Json;

namespace Chat.Host
{
    public static class Auth0Client
    {
        private static string Tenant
        {
            // Built from the current environment's Auth0Server; the trailing slash lets the caller
            // append "connections" or "login".
            get { return "https://" + Environments.GetEnvironment(Settings.EnvironmentId).Auth0Server + "/auth0/"; }
        }

        public static async Task<List<Connection>> GetConnectionsAsync()
        {
            using (var client = new HttpClient())
            {
                try
                {
                    // A JSON null body and an HttpRequestException both give an empty list; other
                    // exceptions, such as a JSON parse error, still propagate.
                    return JsonConvert.DeserializeObject<List<Connection>>(await client.GetStringAsync(Tenant + "connections")) ?? new List<Connection>();
                }
                catch (HttpRequestException)
                {
                    return new List<Connection>();
                }
            }
        }

        public static async Task<Auth0User> LoginAsync(string login, string password, string connection)
        {
            // Credentials and connection name go out as a form-encoded body.
            var form = new FormUrlEncodedContent(new Dictionary<string, string> { { "username", login }, { "password", password }, { "connection", connection } });
            using (var client = new HttpClient())
            {
                try
                {
                    var response = await client.PostAsync(Tenant + "login", form);
                    // The body is deserialised as the user whatever the status code; only a
                    // transport failure becomes a user that carries just the Error message.
                    return JsonConvert.DeserializeObject<Auth0User>(await response.Content.ReadAsStringAsync());
                }
                catch (HttpRequestException ex)
                {
                    return new Auth0User { Error = ex.Message };
                }
            }
        }
    }
}
