/*
 * A messenger message that reports whether Bluetooth was turned on or off.
 */
using Chat.Core.Messages;

namespace Chat.Core
{
	public class BluetoothStateChangedMessage : BaseMessage
	{
		public BluetoothStateChangedMessage(object sender, bool isTurnedOn)
			: base(sender)
		{
			IsTurnedOn = isTurnedOn;
		}

		public bool IsTurnedOn { get; private set; }
	}
}
