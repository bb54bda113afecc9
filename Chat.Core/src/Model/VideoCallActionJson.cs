/*
 * Wraps a video call action, a session with a message, under a property named video.
 */
namespace Chat.Core.Model
{
    public class VideoCallActionJsonRoot
    {
        public VideoCallActionJson video { get; set; }
    }

    public class VideoCallActionJson
    {
        public string session { get; set; }
        public string message { get; set; }
    }
}
