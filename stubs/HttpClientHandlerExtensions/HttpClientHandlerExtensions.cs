// Stands in for the Microsoft.Net.Http PCL extension System.Net.Http.HttpClientHandlerExtensions.
namespace System.Net.Http
{
    public static class HttpClientHandlerExtensions
    {
        // The .NET handler sends chunked request bodies on every platform.
        public static bool SupportsTransferEncodingChunked(this HttpClientHandler handler)
        {
            return true;
        }
    }
}
