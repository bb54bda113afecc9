/*
 * Messenger payload carrying the escalation contact chosen in the picker; AwayMessageViewModel
 * assigns it through its EscalationContact setter.
 */
using Chat.Core.Helpers.Telemetry;
using Chat.Core.Messages;
using Chat.Core.Model;
using Chat.Core.Resources;

namespace Chat.Core
{
	public class EscalationContactChosenMessage : BaseMessage
	{
		public Contact EscalationContact { get; private set; }

		public EscalationContactChosenMessage(object sender, Contact escalationContact)
			: base(sender)
		{
			EscalationContact = escalationContact;
		}
	}
}
