/*
 * Pairs a security question key with its question text.
 */
namespace Chat.Core.Model
{
	public class SecurityQuestion
	{
		public string key { get; set; }
		public string question { get; set; }
	}
}
