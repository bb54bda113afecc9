/*
 * Names two list sources for a contacts picker: LocalDB or ServerSearch.
 */
namespace Chat.Core.Model
{
	public enum ContactsPickerListType
	{
		LocalDB,
		ServerSearch
	}
}
