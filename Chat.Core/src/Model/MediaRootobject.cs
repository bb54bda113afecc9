/*
 * Media shapes. A key and uri pair can carry video clips of the same pair, and a post object gives
 * a key with its part count.
 */
namespace Chat.Core.Model
{ 
    public class MediaRootobject
    {
        public string key { get; set; }
        public string uri { get; set; }
        public VideoClips[] video_clips { get; set; }
    }

    public class VideoClips
    {
        public string key { get; set; }
        public string uri { get; set; }
    }

    public class MediaPostObject
    {
        public string key { get; set; }
        public int parts { get; set; }
    }
}
