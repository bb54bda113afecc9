/*
 * Authentication error with a numeric code and message text.
 */
namespace Chat.Core.Model
{
	public class AuthError
	{
		public int code { get; set; }
		public string msg { get; set; }
	}
}
