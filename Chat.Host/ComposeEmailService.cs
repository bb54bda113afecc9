// Stands in for the phone's e-mail composer: prints the mail it would open.
using System.Threading.Tasks;
using Chat.Core;

namespace Chat.Host
{
    /// <summary>
    /// Prints each request to the terminal instead of opening a mail app. IsOutlookInstalled is
    /// only ever false, so SelectOutlookEmail yields false and the Outlook composer falls through
    /// to ComposeEmail.
    /// </summary>
    public class ComposeEmailService : IComposeEmailService
    {
        private readonly Terminal _terminal;

        public ComposeEmailService(Terminal terminal)
        {
            _terminal = terminal;
        }

        // No Outlook app on this machine.
        public bool IsOutlookInstalled { get; private set; }

        public void CheckIfOutlookInstalled()
        {
            IsOutlookInstalled = false;
        }

        public void ComposeOutlookEmail(string subject, string body, string[] to)
        {
            ComposeEmail(subject, body, to);
        }

        public Task<bool> SelectOutlookEmail()
        {
            return Task.FromResult(IsOutlookInstalled);
        }

        public void ComposeEmail(string subject, string body, string[] to, string[] cc = null)
        {
            _terminal.WriteLine(string.Format("[would send e-mail] to {0}{1}, subject '{2}':\n{3}", string.Join(", ", to ?? new string[0]),
                cc == null ? "" : ", cc " + string.Join(", ", cc), subject, body));
        }
    }
}
