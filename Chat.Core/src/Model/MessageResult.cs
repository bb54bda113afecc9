/*
 * Pairs an array of ReceivedMessage entries from the server with its PageInfo. Both properties
 * stay settable after construction.
 */
using Newtonsoft.Json;

namespace Chat.Core.Model
{
    public class MessageResult
    {
        public MessageResult(ReceivedMessage[] messageFromServer, PageInfo pageInfo)
        {
            this.MessageFromServer = messageFromServer;
            this.PageInfo = pageInfo;
        }

        public ReceivedMessage[] MessageFromServer { get; set; }

        public PageInfo PageInfo { get; set; }
    }
}
