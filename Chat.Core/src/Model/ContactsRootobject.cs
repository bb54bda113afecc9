/*
 * Wrappers for contact lists from the server and for a paged organization user list. Also defines
 * a minimal old-user profile holding only id, name and email.
 */
using Chat.Core.Helpers;

namespace Chat.Core.Model
{
	public class ContactsRootobject
	{
        public ContactData[] contacts { get; set; }
	}

    public class SearchContactsRootobject
    {
        public ContactDataShort[] users { get; set; }
    }

    public class OrganizationUsersRootobject
    {
        public ContactData[] users { get; set; }
        public PageableSearchMeta meta { get; set; }
    }

    public class ContactProfileOldUser
    {
        public int id { get; set; }
        public string name { get; set; }
        public string email { get; set; }

        public override string ToString()
        {
	        return StringHelper.FormatEx("{0}. {1}", id, name);
        }
    }
}
