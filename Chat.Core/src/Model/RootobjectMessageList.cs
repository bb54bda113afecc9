/*
 * A page of received messages together with page, per_page and total_pages metadata.
 */
namespace Chat.Core.Model
{
    public class RootobjectMessageList
    {
        public ReceivedMessage[] messages { get; set; }
        public PageInfo meta { get; set; }
    }

    public class PageInfo
    {
        public int page { get; set; }
        public int per_page { get; set; }
        public int total_pages { get; set; }
    }
}
