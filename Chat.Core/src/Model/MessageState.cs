/*
 * Flags enum for a message's state: low bits mark phase and transfer kind, six Try bits run 0x0100
 * to 0x2000, and composites combine common sets, beside a plain StreamingState enum.
 */
using System;
using Cirrious.CrossCore;

using Chat.Core.Services;

namespace Chat.Core.Model
{
    [Flags]
    public enum MessageState
    {
        None = 0x0000,
        Pending = 0x0001,
        Working = 0x0002,
        Finished = 0x0004,
        Failed = 0x0008,
        ServerSend = 0x0010,
        S3Transfer = 0x0020,
        Uploading = 0x0040,
        Downloading = 0x0080,

        Try1 = 0x0100,
        Try2 = 0x0200,
        Try3 = 0x0400,
        Try4 = 0x0800,
        Try5 = 0x1000,
        Try6 = 0x2000,

        PendingTextSend = Pending | ServerSend,
        /// <summary>
        /// PendindMediaSend keeps its spelling and equals 0x0061, so it contains every bit of
        /// UploadingToS3 (0x0060) plus Pending.
        /// </summary>
        PendindMediaSend = Pending | S3Transfer | Uploading,
        UploadingToS3 = S3Transfer | Uploading,
        DownloadingFromS3 = Downloading | S3Transfer
    }

    public enum StreamingState
    {
        SessionStarted,
        SessionFailed,
        VideoChanged,
        AudioRouteChanged,
        DidDisconnect,
        DebugInfoUpdated
    }
}
