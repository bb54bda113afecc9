/*
 * Messenger payload carrying a chosen contact, set once in the constructor and read-only after
 * that.
 */
using Chat.Core.Helpers.Telemetry;
using Chat.Core.Messages;
using Chat.Core.Model;
using Chat.Core.Resources;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;

namespace Chat.Core
{
	public class ContactChosenMessage : BaseMessage
	{
		public Contact ChosenContact { get; private set; }

		public ContactChosenMessage(object sender, Contact chosenContact)
			: base(sender)
		{
			ChosenContact = chosenContact;
		}
	}
}
