using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Chat.Core.Helpers;

namespace Chat.Core.Messages
{
    public class ConnectionMessage : BaseMessage
    {
        public ConnectionMessage(object sender, ConnectionMessageType connectionMessageType, [CallerMemberName] string callerName = "")
            : base(sender)
        {
            ConnectionMessageType = connectionMessageType;
            MethodName = callerName;
            FreeText = string.Empty;
            RefreshStaticValues();
        }

        public ConnectionMessage(object sender, string message, [CallerMemberName] string callerName = "")
            : base(sender)
        {
            ConnectionMessageType = ConnectionMessageType.Busy;
            MethodName = callerName;
            FreeText = message;
            RefreshStaticValues();
        }

        public ConnectionMessage(object sender, ConnectionMessageType connectionMessageType, string innerCaller, [CallerMemberName] string callerName = "")
            : base(sender)
        {
            ConnectionMessageType = connectionMessageType;
            MethodName = string.IsNullOrEmpty(innerCaller) ? callerName : (callerName + "('" + innerCaller + "')");
            FreeText = string.Empty;
            RefreshStaticValues();
        }

        public ConnectionMessage(object sender, ConnectionMessageType connectionMessageType, Exception exception, [CallerMemberName] string callerName = "")
            : base(sender)
        {
            ConnectionMessageType = connectionMessageType;
            Exception = exception;
            MethodName = callerName;
            FreeText = string.Empty;
            RefreshStaticValues();
        }

        /// <summary>
        /// The type of the connection message
        /// </summary>
        /// <value>The connection message type.</value>
        public ConnectionMessageType ConnectionMessageType { get; private set; }

        /// <summary>
        /// Only set for 3rd party such as MD5 hash failure
        /// </summary>
        public string TokenText { get; set; }

        /// <summary>
        /// The exception - should only be set when there is an Error
        /// </summary>
        /// <value>The exception.</value>
        public Exception Exception { get; private set; }

        public string FreeText { get; set; }

        public string MethodName { get; private set; }

        private void RefreshStaticValues()
        {
            switch (ConnectionMessageType)
            {
                case ConnectionMessageType.Busy:
                    Settings.Busy = true;
                    Settings.ServiceMessage = FreeText;
                    break;
                case ConnectionMessageType.BusyDone:
                    Settings.ServiceMessage = string.Empty;
                    Settings.Busy = false;
                    break;
                case ConnectionMessageType.LeavingGroup:
                    Settings.ServiceMessage = "leaving conversation...";
                    break;
                case ConnectionMessageType.FreeFormText:
                    Settings.ServiceMessage = FreeText;
                    break;
                case ConnectionMessageType.Connecting:
                case ConnectionMessageType.ConnectingToChat:
                case ConnectionMessageType.ConnectedToServer:
                case ConnectionMessageType.ConnectedToChat:
                case ConnectionMessageType.TryingReconnect:
                case ConnectionMessageType.ConnectionFinished:
                case ConnectionMessageType.Error:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

#if !UNITTEST
        /// <summary>
        /// HTX-519 When reconnecting - add delay after back from suspend mode to let network comes up
        /// </summary>
        public static async Task AddDelay()
        {
            // Delay constant in milliseconds
            await TaskEx.Delay(300);
        }
#endif

		public static void AddDelay(int delayTime)
		{
			var delayEvent = new ManualResetEvent(false);
			delayEvent.WaitOne (delayTime);
		}

        public override string ToString()
        {
            return (ConnectionMessageType == ConnectionMessageType.Busy)
                ? StringHelper.FormatEx("ConnectionMessage({0} for '{1}' from {2})", ConnectionMessageType.ToString(), FreeText, MethodName)
                : StringHelper.FormatEx("ConnectionMessage({0} from {1})", ConnectionMessageType.ToString(), MethodName);
        }

        public override bool AllowWhenLoggedOut()
        {
            return true;
        }
    }
}
