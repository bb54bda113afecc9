/*
 * Pairs a security question key with the user's answer.
 */
namespace Chat.Core.Model
{
	public class SecurityAnswer
	{
		public string key { get; set; }
		public string answer { get; set; }
	}
}
