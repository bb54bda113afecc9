/*
 * Result of an HTTP request: success is fixed at construction, while the body text and status code
 * are set afterward.
 */
using System.Net;

namespace Chat.Core
{
	public class HttpResponseInfo
	{
		public HttpResponseInfo (bool success)
		{
			IsSuccess = success;
		}

		public string ResponseString { get; set; }
		public HttpStatusCode HttpCode { get; set; }
		public bool IsSuccess { get; private set; }
	}
}
