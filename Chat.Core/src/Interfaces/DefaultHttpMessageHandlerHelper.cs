/*
 * Supplies a plain HttpClientHandler, creating a new instance on every call.
 */
using System.Net.Http;

namespace Chat.Core.Interfaces
{
    public class DefaultHttpMessageHandlerHelper : IHttpMessageHandlerHelper
    {
        public HttpMessageHandler CreateDefaultMessageHandler()
        {
            return new HttpClientHandler();
        }
    }
}
