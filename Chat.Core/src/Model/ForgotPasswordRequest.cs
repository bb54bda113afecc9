/*
 * Request carrying an application name and an identifer value for password recovery.
 */
namespace Chat.Core.Model
{
	public class ForgotPasswordRequest
	{
		public string application { get; set; }
		public string identifer { get; set; }
	}
}
