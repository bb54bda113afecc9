/*
 * Login body nesting an email and a password under a session key.
 */
namespace Chat.Core.Model
{
	public class LoginRootobject
	{
		public LoginSession session { get; set; }
	}

	public class LoginSession
	{
		public string email { get; set; }
		public string password { get; set; }
	}
}
