using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Chat.Core.Helpers;

namespace Chat.Core.Services
{
    /// <summary>
    /// Sends the given token, or the session's Settings.Token when none is given, as an
    /// "Authorization: Bearer" header; useToken false sends no header.
    /// </summary>
    public class OAuthMessageHandler : HttpClientHandler
    {
        private readonly string _token;
        private readonly bool _useToken;

        public OAuthMessageHandler(string token, bool useToken)
        {
            _token = token;
            _useToken = useToken;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var token = _token ?? Settings.Token;
            if (_useToken && !string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            return base.SendAsync(request, cancellationToken);
        }
    }
}
