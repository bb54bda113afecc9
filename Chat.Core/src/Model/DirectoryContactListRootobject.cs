/*
 * Wraps one page of directory contacts together with its paging metadata.
 */
namespace Chat.Core.Model
{
    public class DirectoryContactListRootobject
    {
        public DirectoryContact[] contact { get; set; }
        public PageInfo meta { get; set; }
    }
}
