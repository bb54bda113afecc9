/*
 * Lazily created singleton that builds a new HttpClient per call with a 30-second timeout, using
 * either the given handler or the default handler from the resolved helper.
 */
using Chat.Core.Interfaces;
using Cirrious.CrossCore;
using System;
using System.Net.Http;


namespace Chat.Core.Services
{
    public class HttpClientFactory
    {
        /// <summary>
        /// Lazy&lt;T&gt; is thread-safe by default, so the first access to Instance creates a
        /// single factory, and the helper must be registered in the IoC container by then.
        /// </summary>
        private static readonly Lazy<HttpClientFactory> _instance = new Lazy<HttpClientFactory>(() => {
            return new HttpClientFactory();
        });

        private readonly IHttpMessageHandlerHelper _helper;

        public HttpClientFactory()
        {
            _helper = Mvx.Resolve<IHttpMessageHandlerHelper>();
        }

        public static HttpClientFactory Instance
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// Chunked transfer encoding is turned on only when the caller passes an HttpClientHandler
        /// that reports support; the helper's default handler is not checked.
        /// </summary>
        public HttpClient GetHttpClient(HttpMessageHandler handler = null)
        {
            var actualHandler = handler ?? _helper.CreateDefaultMessageHandler();
            var client = new HttpClient(actualHandler);

            var handlerAsClient = handler as HttpClientHandler;
            if (handlerAsClient != null && handlerAsClient.SupportsTransferEncodingChunked())
            {
                client.DefaultRequestHeaders.TransferEncodingChunked = true;
            }

            // Replaces HttpClient's 100-second default timeout with 30 seconds.
            client.Timeout = TimeSpan.FromSeconds(30);

            return client;
        }
    }
}
