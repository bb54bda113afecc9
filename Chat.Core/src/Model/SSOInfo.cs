/*
 * Single sign-on settings: whether it is enabled, the identity provider details, and its return
 * parameter and URL.
 */
namespace Chat.Core.Model
{
	public class SSOInfo
	{
		public string idpDiscoReturnParam { get; set; }
		public bool enabledSSO { get; set; }
		public string idpDiscoReturnURL { get; set; }
		public string idp { get; set; }
		public string name { get; set; }
		public string id { get; set; }
	}
}
