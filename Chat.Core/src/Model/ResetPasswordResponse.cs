/*
 * Reset result with a numeric status and an error object.
 */
namespace Chat.Core.Model
{
	public class ResetPasswordResponse
	{
		public int status { get; set; }
		public AuthError error { get; set; }
	}
}
