/*
 * Holds a video call session with its token, recipient token and key as one flat object.
 */
namespace Chat.Core.Model
{
    public class VideoCallSytaLiaObject
    {
        public string session { get; set; }
        public string token { get; set; }
        public string recipient_token { get; set; }
        public string key { get; set; }
    }
}
