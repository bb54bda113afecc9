/*
 * Immutable pair of a message and the chosen polling option, both fixed by the constructor.
 */
using Chat.Core.Model;

namespace Chat.Core.ViewModels
{
	public class PollingConfirmation
	{
		public PollingConfirmation (Message message, int pollingOption)
		{
			Message = message;
			PollingOption = pollingOption;
		}

		public Message Message {
			get; private set;
		}

		public int PollingOption {
			get; private set;
		}
	}
}
