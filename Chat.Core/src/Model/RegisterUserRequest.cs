/*
 * Registration request with username, password and its confirmation, email, and a security
 * question and answer as plain strings.
 */
namespace Chat.Core.Model
{
	public class RegisterUserRequest
	{

		public string username { get; set; }
		public string password { get; set; }
		public string confirmed_password { get; set; }
		public string application { get; set; }
		public string email { get; set; }
		public string security_question { get; set; }
		public string security_answer { get; set; }
	}
}
