// Dialogs of the phone platform, on the console: messages print, confirmations wait for a typed answer.
using System;
using System.Threading.Tasks;
using Chat.Core.Interfaces;

namespace Chat.Host
{
    public class DialogService : IDialogService
    {
        private readonly Terminal _terminal;

        public DialogService(Terminal terminal)
        {
            _terminal = terminal;
        }

        public Task Show(string message, string title = "Information")
        {
            // An empty or null title prints the message alone; any other title gives "[title]
            // message", e.g. "[Information] Saved".
            _terminal.WriteLine(string.IsNullOrEmpty(title) ? message : string.Format("[{0}] {1}", title, message));
            return Task.CompletedTask;
        }

        public async Task<bool> Confirm(string message, string title = "Question")
        {
            var answer = await _terminal.AskAsync(string.Format("[{0}] {1} (y/n)", title, message));
            // Yes is any answer whose trimmed text begins with y in either case: "Yes" and " y"
            // give true, while "n" or an empty line give false.
            return answer.Trim().StartsWith("y", StringComparison.OrdinalIgnoreCase);
        }
    }
}
