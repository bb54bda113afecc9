/*
 * Declares a download queue that is loaded and unloaded and takes group ids with an optional bool
 * callback.
 */
namespace Chat.Core.Interfaces
{
    using System;

public interface IDownloadService
    {
        void Load();

        void Unload();

        void Enqueue(int groupid, Action<bool> callback = null);

        void StoreLastDownloadTime(double startTime, int count);
    }
}
