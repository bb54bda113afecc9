/*
 * Registration result holding a token and an error object.
 */
namespace Chat.Core.Model
{
	public class RegisterUserResponse
	{
		public string token { get; set; }
		public AuthError error { get; set; }
	}
}
