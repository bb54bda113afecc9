using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Chat.Core.Helpers
{
    /// <summary>
    /// A queue with a maximum size that drops the oldest item when a new one is added at capacity
    /// </summary>
    public class LimitedQueue<T> : Queue<T>
    {
        /// <summary>
        /// Starts at zero; with zero or a negative size the count never equals MaxSize, so nothing
        /// is ever dropped.
        /// </summary>
        public int MaxSize { get; set; }

        /// <summary>
        /// Hides Queue.Enqueue, so the size limit applies only when called through LimitedQueue.
        /// </summary>
        new public void Enqueue(T item)
        {
            // Checks equality, not greater-or-equal, so lowering MaxSize below the current count
            // stops the trimming. With MaxSize 3 and three items, a fourth drops the oldest.
            if (Count == MaxSize)
            {
                Dequeue();
            }

            base.Enqueue(item);
        }
    }
}
