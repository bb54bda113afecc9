/*
 * Declares a queue with Load and Unload, a pending-task flag, and entries for MsgSender items,
 * downloads and uploads. Downloads report back through callbacks, while uploads take no callback
 * and carry a group id, message id and sent time instead.
 */
using System;

namespace Chat.Core.Interfaces
{
    using Chat.Core.Helpers;
    using Chat.Core.Model;
    using Chat.Core.Services;

    public interface IRexService
    {
        void Load();

        void Unload();

        bool HasPendingTasks { get; }

        void Enqueue(MsgSender msg, Action<MsgSender> callback, Action<MsgSender> callbackError);

        void EnqueueDownload(string url, ContentType contentType, object extraInfo, CryptKeyOwner cryptKeyOwner, object decryptId, Action callback, Action callbackError = null);

        void EnqueueUpload(string url, ContentType contentType, CryptKeyOwner cryptKeyOwner, object decryptId, int groupId, string messageId, double sentAt);

        void StartDownloadFromEncodedPush(int groupId, string mediaKey);
    }
}
