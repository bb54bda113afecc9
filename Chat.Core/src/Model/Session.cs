/*
 * Session record with an id, a token and an email.
 */
namespace Chat.Core.Model
{
    public class Session
    {
        public int id { get; set; }
        public string token { get; set; }
	    public string email { get; set; }
    }
}
