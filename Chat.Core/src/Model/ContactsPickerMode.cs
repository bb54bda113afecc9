/*
 * Enumerates the four modes a contacts picker can be set to.
 */
namespace Chat.Core.Model
{
	public enum ContactsPickerMode
	{
		PrivateChat,
		PrivateChatWithEscalation,
		GroupChat,
		Escalation
	}
}
