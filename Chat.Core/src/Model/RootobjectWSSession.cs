/*
 * Session body with a token and an application name, wrapped under session.
 */
namespace Chat.Core.Model
{
	public class RootobjectWSSession
	{
		public WSSession session { get; set; }
	}

	public class WSSession
	{
		public string token { get; set; }
		public string application { get; set; }
	}
}
