/*
 * Event arguments carrying one exception, which can only be set through the constructor.
 */
using System;

namespace Chat.Core.Model
{
    public class ErrorEventArgs : EventArgs
    {
        public Exception Exception { get; private set; }

        public ErrorEventArgs(Exception exception)
        {
            Exception = exception;
        }
    }
}
