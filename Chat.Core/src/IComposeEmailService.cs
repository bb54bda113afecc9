/*
 * A contract for composing email, with an Outlook-specific path; cc in ComposeEmail is optional
 * and defaults to null.
 */
using System.Threading.Tasks;
using Cirrious.CrossCore;

namespace Chat.Core
{
    public interface IComposeEmailService
    {
        /*Email*/
        bool IsOutlookInstalled { get; }
        void CheckIfOutlookInstalled();
        void ComposeOutlookEmail(string subject, string body, string[] to);
        Task<bool> SelectOutlookEmail();
        void ComposeEmail(string subject, string body, string[] to, string[] cc = null);
    }
}
