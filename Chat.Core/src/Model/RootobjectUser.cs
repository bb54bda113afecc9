/*
 * Sign-up body with name, email, phone, password and its confirmation, wrapped under a user key.
 */
namespace Chat.Core.Model
{
	public class User
	{
		public string first_name { get; set; }
		public string last_name { get; set; }
		public string email { get; set; }
		public string phone { get; set; }
		public string password { get; set; }
		public string password_confirmation { get; set; }
	}

	public class RootObjectUser
	{
		public User user { get; set; }
	}
}
