/*
 * Outgoing message shapes. There is a wrapper with a copy method, the message fields themselves,
 * and media content giving path, parts, size, thumbnail, dimensions, duration and upload state.
 */
namespace Chat.Core.Model
{
    public class SendMessageRootObject
    {
        public SendMessage message { get; set; }

        /// <summary>
        /// Builds a new wrapper and a new SendMessage with all five fields copied, so later edits
        /// to the copy leave the original message untouched. message must be non-null, since its
        /// fields are read.
        /// </summary>
        public SendMessageRootObject GetSendMessageCopy()
        {
            return new SendMessageRootObject
            {
                message = new SendMessage
                {
                    id = message.id,
                    group_id = message.group_id,
                    content = message.content,
                    content_type = message.content_type,
                    no_push = message.no_push
                }
            };
        }
    }

    public class SendMessage
    {
        public string id { get; set; }
        public int group_id { get; set; }
        public string content { get; set; }
        public string content_type { get; set; }
        public int no_push { get; set; }
    }

    public class MessageContentRootObject
    {
        public MediaMessageContent media { get; set; }
    }

    public class MediaMessageContent
    {
        public string path { get; set; }
        public int parts { get; set; }
        public int part_size { get; set; }
        public long media_size { get; set; }
        public string thumbnail { get; set; }
        public bool uploading { get; set; }
        public int width { get; set; }
        public int height { get; set; }
        public double duration { get; set; }
    }
}
