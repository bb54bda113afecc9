/*
 * Message shapes as received: a wrapper, and the message itself with sender, group, content, type
 * and a download URL. Video content details cover path, size, parts, part size and duration.
 */
using Chat.Core.Helpers;

namespace Chat.Core.Model
{
    public class ReceivedMessageRootobject
    {
        public ReceivedMessage message { get; set; }
    }

    public class VideoMessageContent
    {
        /// <summary>
        /// An empty constructor next to the full one, leaving every field at its default.
        /// </summary>
        public VideoMessageContent()
        {   
        }

        /// <summary>
        /// Does not set thumbnail_url, which stays null.
        /// </summary>
        public VideoMessageContent(string mediaPath, double mediaDuration, int partCount, int partSize, long mediaSize)
        {
            path = mediaPath;
            duration = mediaDuration;
            parts = partCount;
            part_size = partSize;
            media_size = mediaSize;
        }

        public string path { get; set; }
        public int parts { get; set; }
        public int part_size { get; set; }
        public long media_size { get; set; }
        public double duration { get; set; }
        public string thumbnail_url { get; set; }
    }

    public class ReceivedMessage
    {
        public string id { get; set; }
        public double sent_at { get; set; }
        public int group_id { get; set; }
        public int user_id { get; set; }
        public string content { get; set; }
        public string content_type { get; set; }
        public string download_url { get; set; }

        public override string ToString()
        {
            // sent_at goes through FromUnixTime before formatting. The template pads the month but
            // not the day and shows five fractional-second digits.
            return StringHelper.FormatEx("{0}->{1} '{2}' on {3:d/MM/yy HH:mm:ss.fffff}, id {4}", user_id, group_id, content_type, sent_at.FromUnixTime(), id);
        }
    }
}
