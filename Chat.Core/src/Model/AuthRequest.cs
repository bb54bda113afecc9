/*
 * Login request carrying a username, a password and an application name.
 */
namespace Chat.Core.Model
{
	public class AuthRequest
	{
		public string username { get; set; }
		public string password { get; set; }
		public string application { get; set; }
	}
}
