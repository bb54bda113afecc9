/*
 * Messenger payload reporting whether the proximity sensor detected something; the flag is set
 * once in the constructor.
 */
using Chat.Core.Helpers.Telemetry;
using Chat.Core.Messages;
using Chat.Core.Model;
using Chat.Core.Resources;

namespace Chat.Core
{
	public class ProximityStateChangedMessage : BaseMessage
	{
		public ProximityStateChangedMessage(object sender, bool proximityDetected)
			: base(sender)
		{
			ProximityDetected = proximityDetected;
		}

		public bool ProximityDetected { get; private set; }
	}
}
