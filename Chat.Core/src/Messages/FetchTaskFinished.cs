/*
 * Wraps a finished FetchTask. Url and Success read FilePath and Success from the task on every
 * access, so they follow the task object and throw if it is null. Marked as allowed while logged
 * out.
 */
using Chat.Core.Helpers;

namespace Chat.Core.Messages
{
    /// <summary>
    /// Message for after download finished event.
    /// </summary>
    public class FetchTaskFinished : BaseMessage
    {
        public string Url { get { return this.Task.FilePath; } }

        public bool Success { get { return this.Task.Success; } }

        public FetchTask Task { get; private set; }

        public FetchTaskFinished(object sender, FetchTask task) : base(sender)
        {
            this.Task = task;
        }

        public override bool AllowWhenLoggedOut()
        {
            return true;
        }
    }
}
