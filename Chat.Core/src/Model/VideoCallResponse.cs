/*
 * Wraps a video call reply under a property named video, carrying the session, a token, the
 * recipient's token and a key.
 */
namespace Chat.Core.Model
{
    public class VideoCallResponseRoot
    {
        public VideoCallResponse video { get; set; }
    }
    public class VideoCallResponse
    {
        public string session { get; set; }
        public string token { get; set; }
        public string recipient_token { get; set; }
        public string key { get; set; }
    }
}
