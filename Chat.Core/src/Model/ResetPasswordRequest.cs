/*
 * Reset request carrying the application, the identifer and the given security answer.
 */
namespace Chat.Core.Model
{
	public class ResetPasswordRequest
	{
		public string application { get; set; }
		public string identifer { get; set; }
		public SecurityAnswer security_question { get; set; }
	}
}
