/*
 * Carries a received message string as event data, set only by the constructor.
 */
using System;

namespace Chat.Core.Model
{
	public class MessageReceivedEventArgs : EventArgs
	{
		public MessageReceivedEventArgs(string message )
		{
			Message = message;
		}

		public string Message { get; private set; }
	}
}
