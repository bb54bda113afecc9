/*
 * Declares a factory for the HttpMessageHandler that HttpClient instances are built on.
 */
using System.Net.Http;

namespace Chat.Core.Interfaces
{
    public interface IHttpMessageHandlerHelper
    {
        HttpMessageHandler CreateDefaultMessageHandler();
    }
}
