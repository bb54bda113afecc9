/*
 * Response with a numeric status and the security question to answer.
 */
namespace Chat.Core.Model
{
	public class ForgotPasswordResponse
	{
		public int status { get; set; }
		public SecurityQuestion security_question { get; set; }
	}
}
