/*
 * Login body nesting a single token under a session key.
 */
namespace Chat.Core.Model
{
	public class LoginTokenRootobject
	{
		public LoginTokenSession session { get; set; }
	}

	public class LoginTokenSession
	{
		public string token { get; set; }
	}
}
