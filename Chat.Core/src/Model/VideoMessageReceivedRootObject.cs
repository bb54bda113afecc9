/*
 * Wraps, under a property named video, the id of a received message and the action reported for
 * it.
 */
namespace Chat.Core.Model
{
    public class VideoMessageReceivedRootObject
    {
        public VideoMessageReceived video { get; set; }
    }

    public class VideoMessageReceived
    {
        public string message_id { get; set; }
        public string action { get; set; }
    }
}
