/*
 * Messenger payload whose BecameActive flag is true when a native call became active; it is set
 * once in the constructor.
 */
using Chat.Core.Helpers.Telemetry;
using Chat.Core.Messages;
using Chat.Core.Model;
using Chat.Core.Resources;

namespace Chat.Core
{
	public class NativeCallStateChangedMessage : BaseMessage
	{
		public bool BecameActive { get; private set; }

		public NativeCallStateChangedMessage(object sender, bool becameActive)
			: base(sender)
		{
			BecameActive = becameActive;
		}
	}
}
