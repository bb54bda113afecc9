/*
 * Server wrappers holding one or many users as ContactData, search results, and a list of contact
 * strings. Also defines the page metadata that OrganizationUsersRootobject uses.
 */
namespace Chat.Core.Model
{
    public class UserServerDataRootobject
    {
        public ContactData user { get; set; }
        public ContactData[] users { get; set; }
    }

    public class SearchResultsRootObject
    {
        public ContactData[] searches { get; set; }
    }

    public class UsersServerDataRootobject
    {
        public ContactData[] users { get; set; }
    }

    public class ContactsListRootobject
    {
        public string[] contacts { get; set; }
    }

    public class PageableSearchMeta
    {
        public int page { get; set; }
        public int per_page { get; set; }
        public int total_pages { get; set; }
    }
}
