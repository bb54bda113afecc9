/*
 * Describes one chat media transfer job. It holds the file key, content type, where the encryption
 * key comes from, callbacks and state flags, and builds server URLs and message payloads from the
 * content type. All three constructors run through the general one, which sets up the callback
 * lists, creation time, lock object and sent-time marker. The third constructor takes its path,
 * group, message id, sent time and shared key from a MsgSender. Equality and hashing use FilePath
 * alone, so two tasks for the same key count as the same task. The crypt key and store service are
 * resolved lazily on first access and cached in private fields.
 */
using System;
using System.Collections.Generic;
using Cirrious.CrossCore;
using Chat.Core.Interfaces;
using Chat.Core.Model;
using Chat.Core.Services;

using Newtonsoft.Json;

namespace Chat.Core.Helpers
{
	public class FetchTask
	{
        private const string TagString = "[FT]";

		/// <summary>
		/// Null callbacks are skipped, so Callback and CallbackError are never null after
		/// construction but may be empty. A _lastSent of -1 means no sent time is known yet;
		/// LastSent substitutes a value when it is read.
		/// </summary>
		public FetchTask(TaskType taskType, string key, ContentType contentType, object extraInfo, CryptKeyOwner cryptKeyOwner, object ownerId, Action callback, Action callbackError = null)
		{
		    _extraInfo = extraInfo;
			this.TaskType = taskType;
		    ContentType = contentType;
			FilePath = key;
		    CryptKeyOwner = cryptKeyOwner;
            OwnerId = ownerId;

            Callback = new List<Action>();
            CallbackError = new List<Action>();
		    if (callback != null)
		        Callback.Add(callback);

		    if (callbackError != null)
		        CallbackError.Add(callbackError);

			When = DateTime.Now;
			Lock = new Object();
		    _lastSent = -1.0;
		}

		/// <summary>
		/// Chains to the general constructor with no extraInfo and no callbacks, then records the
		/// group, the message and the original sent time.
		/// </summary>
		public FetchTask(TaskType taskType, ContentType contentType, string key, CryptKeyOwner cryptKeyOwner, object ownerId, int groupId, string messageId, double sentAt)
            : this(taskType, key,contentType,null/*extraInfo*/,cryptKeyOwner,ownerId,null,null)
		{
		    GroupId = groupId;
		    MessageId = messageId;
		    _lastSent = sentAt;
		}

        /// <summary>
        /// msg, its Message and its MediaBody must be non-null. The shared key is passed as OwnerId
        /// under KeyProvided, so GetCryptKey returns it directly without a store lookup.
        /// </summary>
        public FetchTask(TaskType upload, MsgSender msg, Action<MsgSender> callback, Action<MsgSender> callbackError)
            : this(upload, msg.Message.ContentType, msg.Message.MediaBody.path, CryptKeyOwner.KeyProvided, msg.SharedKey,
                 msg.Message.GroupId, msg.Id, msg.Message.SentAt)
        {
            MsgSender = msg;
            MsgSenderCallback = callback;
            MsgSenderCallbackError = callbackError;
        }

        public TaskType TaskType { get; }
        public ContentType ContentType { get; set;  }

        public bool IsUpload { get { return TaskType == TaskType.Upload; } }

        public bool IsDownload { get { return TaskType == TaskType.Download; } }

        public bool IsMsgSenderTask { get { return MsgSender != null; } }

        public VideoMessageContent VideoBody
        {
            get
            {
                // For any content type other than Video, this returns a fresh default instance
                // rather than the stored extraInfo.
                return ContentType == ContentType.Video ? (VideoMessageContent) _extraInfo : new VideoMessageContent();
            }
        }

        public bool SupportsMultiPart { get { return ContentType == ContentType.Video; } }

        /// <summary>
        /// Reads through MsgSender, so it only works for tasks built from a MsgSender; the other
        /// constructors leave MsgSender null.
        /// </summary>
        public long MediaLength { get { return MsgSender.Message.MediaBody.media_size; } }

        public int NumberOfParts
        {
            get
            {
                // Integer division plus one. For example, with a part size of 1000 and a media
                // length of 2500, this gives 2 + 1 = 3 parts; non-video content always counts as 1
                // part.
                return SupportsMultiPart ? (int)(MediaLength / ChatConstants.PartSize) + 1 : 1;
            }
        }

        public bool IsFinished { get; set; }

		public bool InProgress { get; set; }
		public int RetryCount { get; set; }

		public bool Success { get; set; }

		public string FilePath { get; set; }

        public string RawFilePath { get; set; }

        public string RemoteUrl { get; set; }

		public List<Action> Callback { get; set; }

        public List<Action> CallbackError { get; set; }

		public DateTime When { get; private set; }

        public Object Lock { get; private set; }

        public CryptKeyOwner CryptKeyOwner { get; set; }
        public object OwnerId { get; set; }

        /// <summary>
        /// GetCryptKey returns string.Empty rather than null when a lookup fails, so a failed
        /// lookup is also cached and not retried later.
        /// </summary>
        public string CryptKey { get { return _cryptKey ?? (_cryptKey = GetCryptKey()); } }


        public MsgSender MsgSender { get; }

        public Action<MsgSender> MsgSenderCallback { get; }

        public Action<MsgSender> MsgSenderCallbackError { get; }

        public string UploadUrl
        {
            get
            {
                string url = null;
                // Chooses the endpoint by the prefix of FilePath; a key with none of these
                // prefixes yields null.
                if (FilePath.StartsWith("image"))
                    url = ChatConstants.MediaPhotosUrl;
                else if (FilePath.StartsWith("audio"))
                    url = ChatConstants.MediaAudioUrl;
                else if (FilePath.StartsWith("notification"))
                    url = ChatConstants.AttachmentsUrl;
                else if (FilePath.StartsWith("video"))
                    url = ChatConstants.MediaVideoUrl;
                return url;
            }
        }

        public string DownloadUrl
        {
            get
            {
                string url = null;
                switch (ContentType)
                {
                    case ContentType.Image:
                    case ContentType.ImageEx:
                        url = ChatConstants.MediaPhotosUrl;
                        break;
                    case ContentType.Audio:
                    case ContentType.AudioEx:
                        url = ChatConstants.MediaAudioUrl;
                        break;
                    case ContentType.Video:
                        // Video returns early because its query also carries the part count from
                        // VideoBody.
                        return string.Format("{0}?key={1}&parts={2}", ChatConstants.MediaVideoUrl, FilePath, VideoBody.parts);
                    default:
                        // for notification triggered downloads
                        if (ContentType.IsNotification())
                            url = ChatConstants.AttachmentsUrl;
                        break; 
                }
                return string.Format("{0}?key={1}", url, FilePath);
            }
        }

        public int GroupId { get; private set; }

        public string MessageId { get; private set;  }

        public int Duration { get; set; }

        public string ServerKey { get; set; }

        public string ContentTypeAsString
        {
            get
            {
                switch (ContentType)
                {
                    case ContentType.Image:
                        return "image/jpeg";
                    case ContentType.ImageEx:
                        return "image";
                    case ContentType.Audio:
                        return "audio/mpeg";
                    case ContentType.AudioEx:
                        return "audio";
                    case ContentType.Video:
                        return "video";
                    default:
                        return null;
                }
            }
        }

        public string MessageContent
        {
            get
            {
                switch (ContentType)
                {
                    case ContentType.Image:
                    case ContentType.ImageEx:
                        return FilePath;
                    case ContentType.Audio:
                    case ContentType.AudioEx:
                        return FilePath;
                    case ContentType.Video:
                        // Builds the JSON descriptor for a video message. Duration is widened to
                        // double, and part size and length feed the same NumberOfParts arithmetic,
                        // so this case also needs a MsgSender.
                        return JsonConvert.SerializeObject(new VideoMessageContent(FilePath,(double)Duration,
                                                                                    NumberOfParts,ChatConstants.PartSize,MediaLength));
                    default:
                        return null;
                }
            }
        }

        public string MediaUrl
        {
            get
            {
                switch (ContentType)
                {
                    case ContentType.Image:
                    case ContentType.ImageEx:
                        return ChatConstants.MediaPhotosUrl + "?key=" + FilePath;
                    case ContentType.Audio:
                    case ContentType.AudioEx:
                        return ChatConstants.MediaAudioUrl + "?key=" + FilePath;
                    case ContentType.Video:
                        return ChatConstants.MediaVideoUrl + "?key=" + FilePath;
                    default:
                        return null;
                }
            }
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as FetchTask);
        }

        /// <summary>
        /// Only FilePath is compared; the type, owner and callbacks are ignored. Two tasks with
        /// null paths compare equal.
        /// </summary>
        public bool Equals(FetchTask p)
        {
            if (p == null) return false;
            return FilePath == p.FilePath;
        }

        public override int GetHashCode()
        {
            // Matches Equals by hashing FilePath alone; FilePath must be non-null here.
            return FilePath.GetHashCode();
        }


        public override string ToString()
        {
            return StringHelper.FormatEx("FetchTask({0})",FilePath);
        }

        private double LastSent
        {
            get
            {
                // When no sent time was given, one year from now in Unix time is substituted and
                // stored, so later reads return the same value.
                if (_lastSent < 0)
                    _lastSent = DateTime.UtcNow.AddYears(1).ToUnixTime();
                return _lastSent;
            }
        }

        private string GetCryptKey()
        {
            switch (CryptKeyOwner)
            {
                case CryptKeyOwner.Contact:
                    // For Contact and Group owners, OwnerId must hold a boxed int, or this
                    // unboxing cast throws.
                    var contact = StoreService.GetCachedContact((int) OwnerId);
                    if (contact == null)
                        Mvx.TaggedTrace(TagString, "GetCryptKey {0}, FAILED, contact {1} not found", FilePath, OwnerId);
                    else
                    {
                        return contact.SharedKey;
                    }
                    break;
                case CryptKeyOwner.Group:
                    var group = StoreService.GetGroup((int) OwnerId);
                    if (group == null)
                        Mvx.TaggedTrace(TagString, "GetCryptKey {0}, FAILED, group {1} not found", FilePath, OwnerId);
                    else
                    {
                        return group.SharedKey;
                    }
                    break;
                case CryptKeyOwner.KeyProvided:
                    // For KeyProvided, OwnerId itself is the key and must be a string or null.
                    return (string) OwnerId;
            }
            // Reached when the contact or group is not found, or when the owner kind matches no
            // case above.
            return string.Empty;
        }

        /// <summary>
        /// Resolved from the Mvx IoC container on first use and reused after that.
        /// </summary>
        private IStoreService StoreService { get { return _storeService ?? (_storeService = Mvx.Resolve<IStoreService>()); } }
        private readonly object _extraInfo;
        private IStoreService _storeService;
        private string _cryptKey;
        private double _lastSent;
    }
}
