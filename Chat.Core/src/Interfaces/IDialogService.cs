/*
 * Declares awaitable message and yes/no dialogs, each with a default title.
 */
using System.Threading.Tasks;

namespace Chat.Core.Interfaces
{
    public interface IDialogService
    {
        Task Show(string message, string title = "Information");

        Task<bool> Confirm(string message, string title = "Question");
    }
}
