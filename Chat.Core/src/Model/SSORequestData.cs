/*
 * Request data carrying start, end and id strings.
 */
namespace Chat.Core.Model
{
	public class SSORequestData
	{
		public string start { get; set; }
		public string end { get; set; }
		public string id { get; set; }
	}
}
