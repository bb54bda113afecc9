using System;

namespace Chat.Core.Helpers
{
    /// <summary>
    /// An exception made only to report an error that the app has already handled.
    /// </summary>
    public class HandledException : Exception
    {
        public HandledException(string message)
            : base(message)
        {
        }
    }
}
