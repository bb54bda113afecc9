/*
 * Wraps one page of directory groups together with its paging metadata.
 */
namespace Chat.Core.Model
{
    public class DirectoryGroupRootobject
    {
        public DirectoryGroup[] groups { get; set; }
        public PageInfo meta { get; set; }
    }
}
