/*
 * Messenger payload saying which streaming state changed; the constructor does not set
 * StateDetails, so it is null unless assigned.
 */
using Chat.Core.Helpers.Telemetry;
using Chat.Core.Messages;
using Chat.Core.Model;
using Chat.Core.Resources;

namespace Chat.Core
{
	public class CallStreamingStateChangedMessage : BaseMessage
	{
		public StreamingState StateChanged { get; set; }
		public string StateDetails { get; set; }

		public CallStreamingStateChangedMessage(object sender, StreamingState stateChanged)
			: base(sender)
		{
			StateChanged = stateChanged;
		}
	}
}
