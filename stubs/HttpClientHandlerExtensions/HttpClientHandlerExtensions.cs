// Stands in for the Microsoft.Net.Http PCL extension System.Net.Http.HttpClientHandlerExtensions.
namespace System.Net.Http
{
    public static class HttpClientHandlerExtensions
    {
        // The .NET handler chunks request bodies by itself and refuses a chunked header on a
        // request without a body (every GET), so the client-wide header is not supported here.
        public static bool SupportsTransferEncodingChunked(this HttpClientHandler handler)
        {
            return false;
        }
    }
}
