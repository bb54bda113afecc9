using System.Linq;
using Chat.Core.Model;

namespace Chat.Core.Helpers
{
    /// <summary>
    /// Needed so we can remove messages as it will only allow the first item to be removed
    /// </summary>
    public class SenderQueue : ListQueue<MsgSender>
    {
        /// <summary>
        /// Determines whether a queue has any messages matching a particular id
        /// </summary>
        public bool HasMessage(string id)
        {
            // Matches by Id only, so a sender that was replaced still counts; an empty queue gives
            // false.
            return this.Any(t => t.Id == id);
        }

        /// <summary>
        /// Replaces a sender message with an updated outcome
        /// </summary>
        public void Replace(MsgSender msg)
        {
            // Keeps the queue position of the old entry so send order is unchanged; an unknown Id
            // is silently ignored.
            int index = FindIndex(s => s.Id == msg.Id);
            if (index > -1)
            {
                this[index] = msg;
            }
        }

        /// <summary>
        /// Removes a message by a Id
        /// </summary>
        public void RemoveById(string id)
        {
            // Only the first entry with this Id is removed; a missing Id leaves the queue
            // untouched.
            int index = FindIndex(s => s.Id == id);
            if(index > -1)
            {
                RemoveAt(index);
            }
        }
    }
}
