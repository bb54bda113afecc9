/*
 * Declares seen-receipt handling for messages: refreshing a message's seen status, applying
 * receipts, and fetching them by message id.
 */
using System.Threading.Tasks;
using Chat.Core.Model;

namespace Chat.Core.Interfaces
{
    public interface ISeenReceiptsService
    {
        Task RefreshMessagesSeenStatus(Message message, Group group = null,
            bool isTheLastInGroup = false);

        /// <summary>
        /// receipts is a params array, so zero or more SeenReceipt values can be listed inline.
        /// </summary>
        void SetMessageSeenReceipts(Message message, Group group, bool isTheLastInGroup,
            params SeenReceipt[] receipts);

        //returns all recipts for a particular messageId
        Task<SeenReceipt[]> GetSeenReceiptsAsync(string messageId);
    }
}
