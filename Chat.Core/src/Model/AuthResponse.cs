/*
 * Authentication result with response code, token, application, username and error text.
 */
namespace Chat.Core.Model
{
	public class AuthResponse
	{
		public int response_code { get; set; }
		public string token { get; set; }
		public string application { get; set; }
		public string username { get; set; }
		public string error { get; set; }
	}
}
