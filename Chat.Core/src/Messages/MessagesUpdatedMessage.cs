/*
 * Carries a map of message ids to confirmed-at values, as the FixList summary describes. The
 * dictionary reference is stored as given.
 */
using System.Collections.Generic;

namespace Chat.Core.Messages
{
    public class MessagesUpdatedMessage : BaseMessage
    {
        public MessagesUpdatedMessage(object sender, Dictionary<string, double> list) : base(sender)
        {
            this.FixList = list;
        }

        /// <summary>
        /// key - messageId,
        /// value - confirmed_at.
        /// </summary>
        public Dictionary<string, double> FixList { get; set; }
    }
}
