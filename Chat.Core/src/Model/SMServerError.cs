/*
 * Server error with a numeric code and a message.
 */
namespace Chat.Core.Model
{
	public class SMServerError
	{
		public int code { get; set; }
		public string message { get; set; }
	}
}
