/*
 * Small helpers used across the core. One lets a task run on without being awaited while still
 * logging its fault. The others turn the server's content_type string into a ContentType and sort
 * content types into media and notification groups. The mapping tries the known server strings
 * first and only then falls back to parsing an enum name, so a server string always wins over an
 * enum name that happens to match it.
 */
using System;
using System.Threading.Tasks;
using Chat.Core.Model;
using Cirrious.CrossCore;

namespace Chat.Core.Helpers
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Lets a task run on unawaited; a fault is logged instead of going unobserved.
        /// </summary>
        public static void NoWarning(this Task task)
        {
            // The continuation runs only when the task faults, and reading t.Exception marks the
            // fault as observed. A task that succeeds or is cancelled logs nothing, and the caller
            // gets nothing back to wait on.
            task.ContinueWith(t => Mvx.TaggedError("[EXT]", "Unawaited task failed: {0}", t.Exception), TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Maps the server's content type string; other strings are read as a ContentType name
        /// ignoring case (e.g. "away", "system"), and anything else is Unknown.
        /// </summary>
        public static ContentType ConvertContentType(this string contentType)
        {
            switch (contentType)
            {
                case ChatConstants.TextMessageContentType:
                    return ContentType.Text;
                case ChatConstants.ImageMessageContentType:
                    return ContentType.Image;
                case ChatConstants.AudioMessageContentType:
                    return ContentType.Audio;
                case ChatConstants.ImageExMessageContentType:
                    return ContentType.ImageEx;
                case ChatConstants.AudioExMessageContentType:
                    return ContentType.AudioEx;
                case ChatConstants.VideoMessageContentType:
                    return ContentType.Video;
                case ChatConstants.CallAudioContentType:
                    return ContentType.CallAudio;
                case ChatConstants.CallVideoContentType:
                    return ContentType.CallVideo;
                case ChatConstants.CallAudioExContentType:
                    return ContentType.CallAudioEx;
                case ChatConstants.CallVideoExContentType:
                    return ContentType.CallVideoEx;
                case ChatConstants.NotificationContentType:
                // Both notification strings, standard and high priority, map to
                // NotificationStandard. The priority is not kept in the result.
                case ChatConstants.NotificationHighPriorityContentType:
                    return ContentType.NotificationStandard;
            }

            ContentType parsed;
            // A null string matches no case, and TryParse then returns false, so it gives Unknown.
            // A numeric string such as "3" also parses, to the value 3, whether or not a member is
            // defined for it.
            return Enum.TryParse(contentType, true, out parsed) ? parsed : ContentType.Unknown;
        }

        /// <summary>
        /// The call types and notifications do not count as media.
        /// </summary>
        public static bool IsMedia(this ContentType contentType)
        {
            return contentType == ContentType.Image || contentType == ContentType.ImageEx ||
                   contentType == ContentType.Audio || contentType == ContentType.AudioEx ||
                   contentType == ContentType.Video;
        }

        /// <summary>
        /// NotificationPolling and NotificationConference never come out of ConvertContentType's
        /// switch. They can only be reached by parsing their enum names.
        /// </summary>
        public static bool IsNotification(this ContentType contentType)
        {
            return contentType == ContentType.NotificationStandard ||
                   contentType == ContentType.NotificationPolling ||
                   contentType == ContentType.NotificationConference;
        }
    }
}
