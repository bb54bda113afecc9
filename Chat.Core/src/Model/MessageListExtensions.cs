using System;
using System.Collections.Generic;
using System.Linq;

namespace Chat.Core.Model
{
    public static class MessageListExtensions
    {
        /// <summary>
        /// The local copy of a message still being sent (the fake shown before the server copy)
        /// whose id matches the server's, ignoring the case of the id; null when there is none.
        /// </summary>
        public static Message SearchForFake(this List<Message> cache, Message message)
        {
            return cache.FirstOrDefault(m => m.IsUserMessage && !m.IsFinalState && string.Equals(m.Id, message.Id, StringComparison.OrdinalIgnoreCase));
        }
    }
}
