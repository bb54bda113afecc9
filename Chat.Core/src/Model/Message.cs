/*
 * Holds one chat message as a SQLite row that also raises change notifications for data binding.
 * Only the raw Body, PlainContentType, ids, SentAt and the State column are stored; the media,
 * video, call, notification and away-message views are parsed from Body on first use and cached in
 * fields. Setters notify their own property and the computed properties that depend on them, the
 * latter through semicolon-separated RaiseChanges lists. The State setter controls the sending
 * flags, the Url getter reads the media cache and starts downloads, and SetNewSeenReceipt combines
 * receipts with group membership to set SeenStatus, which SentStatus turns into text. Equals and
 * CompareTo decide identity by Id and order by SentAt, with extra rules for marker rows.
 */
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Model;
using Chat.Core.ViewModels;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Community.Plugins.Sqlite;
using Cirrious.MvvmCross.Plugins.File;
using Cirrious.MvvmCross.Plugins.Messenger;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;

namespace Chat.Core.Model
{
    using Cirrious.MvvmCross.ViewModels;
    using global::Chat.Core.Converters;
    using global::Chat.Core.Services;
    using global::Chat.Core.Messages;
    using System.Threading.Tasks;

    /// <summary>
    /// Equality and ordering both look at the marker Ids and the SentAt timestamp, so conversation
    /// lists can spot duplicates and keep markers ahead of real messages that have the same time.
    /// </summary>
    public class Message : BaseNotifyPropertyChanged, IEquatable<Message>, IComparable<Message>
    {
        /// <summary>
        /// These three services stay null until the private CacheService and StoreService
        /// properties or the public Messenger property first resolve them from the Mvx container.
        /// </summary>
        private ICacheService _cacheService;
        private IStoreService _storeService;
        private IMvxMessenger _messenger;
        /// <summary>
        /// These guards keep a contact lookup from starting more than once while one is already
        /// running; the escalation lookup clears its flag on a Task.Run thread, so the fields are
        /// volatile.
        /// </summary>
        private volatile bool _loadingSenderInfo;
        private volatile bool _loadingEscalationContactInfo;
        private bool _failed;
        /// <summary>
        /// Counts failed media downloads started by Url; the third failure sets Failed, and
        /// DoRetryMediaDownload sets it back to zero.
        /// </summary>
        private int _mediaErrorCounter;
        /// <summary>
        /// Holds at most one receipt per user other than the current user; SetNewSeenReceipt merges
        /// into this list and reads it to work out SeenStatus.
        /// </summary>
        private List<SeenReceipt> _seenReceipts = new List<SeenReceipt>();
        private ChatMessageTimeValueConverter _timeConverter = new ChatMessageTimeValueConverter();
        /// <summary>
        /// Exists only while ConfirmationInProgress is true; when it fires after 15 seconds,
        /// ConfirmationTimerExpired switches the notification into its error state.
        /// </summary>
        private DispatcherTimerEx _confirmationTimer;

        /// <summary>
        /// These marker values are stored in Id for rows that are not real messages; IsUserMessage,
        /// IsDiscardableMessage and Equals compare Id against them.
        /// </summary>
        public const string MessageSeparator = "--";
        public const string MessageNewDaySeparator = "-d";
        public const string MoreMessage = "+";
        public const string GroupCreated = "gc";
        public const string IsTypingMessage = "t";
        /// <summary>
        /// Added to a media path to name the cached thumbnail file, so "image/a.jpg" gets the
        /// thumbnail key "image/a.jpg.thumb.jpg".
        /// </summary>
        public const string ImageThumbnailUrl = ".thumb.jpg";

        public Message()
        {
            // Writes the backing field directly, so a new or loaded message begins Finished
            // without running the State setter's media rules.
            _state = MessageState.Finished;
        }

        /// <summary>
        /// Copy constructor.
        /// Creates a message with just the minimal data to put it in a ConversationItem
        /// Doesn't parse content or check who sent it
        /// </summary>
        /// <param name="message"></param>
        public Message(Message message) : this()
        {
            // Assigns backing fields directly instead of public setters, so the copy raises no
            // change notifications and skips the State transition rules.
            Id = message.Id;
            PlainContentType = message.PlainContentType;
            // Unknown tells the ContentType getter to derive the type again from PlainContentType
            // on first read.
            ContentType = ContentType.Unknown;
            Sender = message.Sender;
            GroupId = message.GroupId;
            _state = message.State;
            _body = message.Body.CreateNew();
            _sentAt = message.SentAt;
            _seenStatus = message.SeenStatus;
            _group = message.Group;
        }

        /// <summary>
        /// Constructor for a message to send
        /// </summary>
        /// <param name="msg"></param>
        public Message(SendMessage msg) : this()
        {
            // State stays at the constructor's default of Finished; ResetSendingValues is what
            // moves a message into a pending state.
            Id = msg.id;
            GroupId = msg.group_id;
            PlainContentType = msg.content_type;
            ContentType = ContentType.Unknown;
            _body = msg.content.CreateNew(); // new string which we could manipulate if we need to make it JSON media content
        }

        /// <summary>
        /// Constructor for a send message response
        /// </summary>
        /// <param name="message"></param>
        public Message(SendMessageRootObject message)
            : this(message.message)
        {
        }




        /// <summary>
        /// Real messages use a server id here, while marker rows use one of the short constants
        /// above.
        /// </summary>
        [PrimaryKey]
        public string Id { get; set; }

        public ContentType ContentType
        {
            get
            {
                // Unknown doubles as the "not computed" value: the conversion runs on first read,
                // and runs again on every read if PlainContentType itself converts to Unknown.
                if (_contentType == ContentType.Unknown)
                {
                    _contentType = this.PlainContentType.ConvertContentType();
                }
                return _contentType;
            }
            set
            {
                _contentType = value;
            }
        }

        public string PlainContentType { get; set; }

        public int Sender
        {
            // Notifications report -1 no matter what is stored, so nothing resolves a real contact
            // for them.
            get { return IsNotification ? -1 : _sender; }
            set
            {
                _sender = value;
                // Clearing the cached contact raises a SenderInfo change and makes the next
                // SenderInfo read look up the new sender.
                SenderInfo = null;
            }
        }

        [Indexed]
        public int GroupId { get; set; }

        public string Body
        {
            get
            {
                return _body;
            }
            set
            {
                String lastBody = _body;

                // Both parsed caches are dropped on every assignment so MediaBody and VideoBody
                // parse the new text again; CallBody keeps its cached value.
                _body = value;
                _mediaBody = null;
                _videoBody = null;

                // The first assignment, made while the old body is empty, raises nothing; after
                // that only a real change notifies. For media types Url is also raised, and
                // SenderUploadingMedia is updated from the newly parsed upload flag.
                if (lastBody.HasValue() &&
                    lastBody != value)
                {
                    RaisePropertyChanged(() => Body);

                    if (ContentType.IsMedia())
                    {
                        RaiseChanges("Url");
                        SenderUploadingMedia = MediaBody.uploading;
                    }
                }
            }
        }

        /// <summary>
        /// The cached value here lasts until the next Body assignment or ClearUploadFlag.
        /// </summary>
        public MediaMessageContent MediaBody
        {
            get
            {
                // ImageEx, AudioEx and Video bodies are JSON. Any other type treats the raw body as
                // the media path, e.g. "image/abc.jpg" gives path "image/abc.jpg".
                return _mediaBody ?? (_mediaBody = ContentType == ContentType.ImageEx || ContentType == ContentType.AudioEx || ContentType == ContentType.Video ? ParseMediaBody() : new MediaMessageContent { path = _body });
            }
        }

        public VideoMessageContent VideoBody
        {
            get
            {
                // Non-video messages get a fresh empty object on every read and nothing is cached,
                // so Duration and Url always read default values for them.
                if (ContentType != ContentType.Video)
                {
                    return new VideoMessageContent();
                }
                return _videoBody ?? (_videoBody = ParseVideoBody());
            }
        }

        public CallAgoraObject CallBody
        {
            get
            {
                // Only the two call types parse JSON; every other type caches an empty
                // CallAgoraObject, so later reads do not parse again.
                return _callBody ?? (_callBody = ContentType == ContentType.CallVideoEx || ContentType == ContentType.CallAudioEx
                    ? ParseCallBody()
                    : new CallAgoraObject());
            }
        }

        public void ClearUploadFlag()
        {
            // Clears the flag on the cached parsed content and writes it back as JSON straight
            // into _body. This skips the Body setter, so the cache stays in place and no
            // notifications are raised.
            MediaBody.uploading = false;
            _body = JsonConvert.SerializeObject(MediaBody);
        }

        [Indexed]
        public double SentAt
        {
            get
            {
                return _sentAt;
            }
            set
            {
                double oldValue = _sentAt;

                _sentAt = value;

                // A change is announced only after a positive timestamp already exists and the new
                // value differs by more than 0.0001. Example: going from 10.0 to 10.00005 is
                // silent, going from 10.0 to 10.5 notifies, and the first assignment from 0 is
                // always silent.
                if (oldValue > 0 && Math.Abs(oldValue - value) > 0.0001)
                {
                    RaisePropertyChanged(() => SentAt);
                }
            }
        }

        [Ignore()]
        public string SentAtStr
        {
            get
            {
                // Shows SentAt as local time with day, month, two-digit year and five fractional
                // second digits, which is enough detail to tell apart messages sent close
                // together.
                return string.Format("{0:d/MM/yy HH:mm:ss.fffff}", _sentAt.FromUnixTime().ToLocalTime());
            }
        }

        #region Properties used for sending

        [Ignore()]
        public MessageState State
        {
            get
            {
                return _state;
            }
            set
            {
                if (_state != value)
                {
                    var shouldApplyState = true;
                    var prevState = _state;

                    // We cannot jump directly to Finished state because transfer of data might still be in progress
                    if (ContentType == ContentType.AudioEx || ContentType == ContentType.ImageEx)
                    {
                        // Example: an ImageEx message still marked PendingTextSend, or whose
                        // parsed body says uploading, that is asked to become Finished is put in
                        // PendindMediaSend instead. The request is dropped, and a later Finished
                        // request must arrive after the upload ends.
                        if(value == MessageState.Finished)
                            if (_state.HasFlag(MessageState.PendingTextSend) || MediaBody.uploading)
                            {
                                _state = MessageState.PendindMediaSend;
                                shouldApplyState = false;
                            }
                    }

                    if (shouldApplyState)
                    {
                        _state = value;
                    }

                    // There are derived properties based on state
                    RaiseChanges("State;Sending;Failed;NotSent");
                }
            }
        }

        /// <summary>
        /// This public auto-property is the value SQLite persists under the column name "State".
        /// Constructors write it directly, while the State property above adds the transition rules
        /// and notifications.
        /// </summary>
        [Column("State")]
        public MessageState _state { get; set; }

        private string _timeoutDuration;

        [Ignore]
        public string TimeoutDuration
        {
            get
            {
                return _timeoutDuration;
            }
            set
            {
                // Assigning the same text again raises nothing, so timers that set this repeatedly
                // do not trigger extra redraws.
                if (_timeoutDuration == value)
                    return;
                _timeoutDuration = value;
                RaisePropertyChanged(() => TimeoutDuration);
            }
        }

        private double _percentDone;

        [Ignore()]
        public double PercentDone
        {
            get
            {
                return _percentDone;
            }
            set
            {
                // Raises on every assignment, even when the value is unchanged, so progress
                // bindings refresh on each update.
                _percentDone = value;
                RaisePropertyChanged(() => PercentDone);
            }
        }

        public bool Sending
        {
            // A message counts as sending while neither the Failed nor the Finished flag is set in
            // State, so any pending flag alone makes this true.
            get { return !State.HasFlag(MessageState.Failed) && !State.HasFlag(MessageState.Finished); }
        }

        public bool Finished
        {
            get { return State.IsFinished(); }
        }

        public bool Failed
        {
            get
            {
                // Failed is true if the local flag set by Url after repeated download failures is
                // set, or if State is a failed state; setting the flag leaves State unchanged.
                return _failed || State.IsFailed();
            }
            set
            {
                _failed = value;
                RaisePropertyChanged(() => Failed);
                RaiseChanges("Failed;NotSent");
            }
        }

        public bool NotSent
        {
            get { return Sending || Failed; }
        }

        public bool IsFinalState
        {
            // Media that is still uploading is never final, even when State already reads Finished
            // or Failed.
            get { return !MediaBody.uploading && (Finished || Failed); }
        }

        private MvxCommand _resendMessage;

        public System.Windows.Input.ICommand ResendMessage
        {
            // Both commands are created on first read and reused, so bindings always get the same
            // instance.
            get { return _resendMessage ?? (_resendMessage = new MvxCommand(DoResendMessageCommand)); }
        }

        private MvxCommand _retryMediaDownload;

        public System.Windows.Input.ICommand RetryMediaDownload
        {
            get { return _retryMediaDownload ?? (_retryMediaDownload = new MvxCommand(DoRetryMediaDownload)); }
        }

        public void ResetSendingValues()
        {
            // Text goes back to PendingTextSend and every other type to PendindMediaSend. The
            // assignment goes through the State setter, so dependent flags are raised, and
            // progress restarts at zero.
            State = ContentType == ContentType.Text ? MessageState.PendingTextSend : MessageState.PendindMediaSend;
            PercentDone = 0;
        }

        private double _duration;

        [Ignore]
        public double Duration
        {
            get
            {
                // For video the duration comes from the parsed video JSON, so the value stored by
                // the setter only matters for other content types.
                return ContentType != ContentType.Video ? _duration : VideoBody.duration;
            }
            set
            {
                if (_duration == value)
                {
                    return;
                }

                // DurationHint is computed from Duration, so both are raised together when the
                // stored value changes.
                _duration = value;

                // Trigger a redraw with derived property
                RaiseChanges("DurationHint;Duration");
            }
        }

        [Ignore]
        public int DurationHint
        {
            // Math.Round uses banker's rounding by default: 2.5 becomes 2, 3.5 becomes 4, and 2.6
            // becomes 3.
            get
            {
                // Format duration value
                return (int)Math.Round(Duration);
            }
        }
        #endregion

        private Contact _senderInfo;

        [Ignore]
        public Contact SenderInfo
        {
            get
            {
                // The flag stops repeated reads from starting overlapping lookups; a cache hit
                // clears it right away, and an async lookup clears it only when it finishes.
                if ((_senderInfo == null) && (!_loadingSenderInfo))
                {
                    _loadingSenderInfo = true;

                    // A cache hit is stored through the setter, which raises SenderInfo, and is
                    // returned straight away.
                    Contact contact = StoreService.GetCachedContact(Sender);
                    if (contact != null)
                    {
                        _loadingSenderInfo = false;

                        SenderInfo = contact;
                        return _senderInfo;
                    }

                    // On a cache miss the store is queried asynchronously on the main thread.
                    // Until that finishes, callers get a temporary contact made from the Sender
                    // id, and the setter's notification then refreshes bindings.
                    InvokeOnMainThread(async () =>
                        {
                            SenderInfo = await StoreService.GetContactAsync(Sender);
                            _loadingSenderInfo = false;
                        });
                }

                // This read never returns null: without a loaded contact it creates a new
                // temporary contact on each call.
                return (_senderInfo ?? Contact.CreateTemp(Sender));
            }
            set
            {
                _senderInfo = value;
                RaisePropertyChanged(() => SenderInfo);
            }
        }

        [Ignore]
        public bool SenderInfoHasValue
        {
            get
            {
                return _senderInfo != null;
            }
        }

        [Ignore()]
        public string Url
        {
            get
            {
                object attachmentInfo = null;

                // Get URL from the appropriate source
                string url = _body;
                // For types not handled below, the raw body is used as the URL and the body plus
                // the thumbnail suffix as the placeholder.
                string cachedUrl = _body + ImageThumbnailUrl;

                // Images prefer the full-size cached file; otherwise they fall back to a thumbnail
                // key, and the Base64 thumbnail embedded in the JSON body is decoded into a file
                // if one is not cached yet.
                if(ContentType == ContentType.Image || ContentType == ContentType.ImageEx)
                {
                    url = MediaBody.path;
                    if (CacheService.Contains(url))
                    {
                        return url;
                    }

                    cachedUrl = MediaBody.path + ImageThumbnailUrl;
                    if (!CacheService.Contains(cachedUrl))
                    {
                        // The thumbnail is written only when the key is a relative store path, as
                        // IsRelativeStorePath checks; otherwise no placeholder is returned.
                        if (MediaBody.thumbnail.HasValue() && IsRelativeStorePath(cachedUrl))
                        {
                            var thumbnailBuffer = Convert.FromBase64String(MediaBody.thumbnail);
                            using (var stream = Mvx.Resolve<IMvxFileStore>().OpenWrite(cachedUrl))
                            {
                                stream.Write(thumbnailBuffer, 0, thumbnailBuffer.Length);
                            }
                        }
                        else
                        {
                            // no usable thumbnail provided, so we do not have any cached thumbnail. Use downloaded url instead
                            cachedUrl = null;
                        }
                    }

                    // While the sender is still uploading, the thumbnail key, or null, is returned
                    // and no download starts, because the server copy may not exist yet.
                    if (MediaBody.uploading)
                    {
                        // Set flag which is monitored by UI to show download progress
                        SenderUploadingMedia = true;
                        return cachedUrl;
                    }

                    SenderUploadingMedia = false;
                    attachmentInfo = MediaBody;
                }
                else if (ContentType == ContentType.AudioEx || ContentType == ContentType.Unknown)
                {
                    // Audio and Unknown types get no thumbnail placeholder, so callers receive
                    // null until the cached file exists.
                    url = MediaBody.path;
                    if (CacheService.Contains(url))
                    {
                        return url;
                    }

                    if (MediaBody.uploading)
                    {
                        // Set flag which is monitored by UI to show download progress
                        SenderUploadingMedia = true;
                        return null;
                    }

                    SenderUploadingMedia = false;
                    attachmentInfo = MediaBody;
                    cachedUrl = null;
                }
                else if (ContentType == ContentType.Video)
                {
                    // Video reads its path and download metadata from the parsed video JSON rather
                    // than the media body.
                    url = VideoBody.path;
                    attachmentInfo = VideoBody;
                }

                // An empty or whitespace path, for example a video message whose JSON lacks a
                // path, yields null and no download.
                if (string.IsNullOrWhiteSpace(url))
                {
                    return null;
                }

                // Check for cached version first
                if (CacheService.Contains(url))
                {
                    return url;
                }

                // No cached version, so we'll need to download the url content
                DownloadingMedia = true;
                // Each read that reaches this point starts a download through the cache service,
                // passing the group as the owner of the decryption key, and then returns the
                // placeholder right away.
                CacheService.Download(url, ContentType, attachmentInfo, CryptKeyOwner.Group, GroupId,
					delegate
                    {
                        // Raising Url makes bindings read this getter again; the cache check above
                        // then returns the downloaded file.
                        DownloadingMedia = false;
                        RaisePropertyChanged(() => Url);
                    },
					delegate
                    {
                        Mvx.TaggedError("[Message]", "Property: URLFailed to download a sent image from url {0}", url);
                        DownloadingMedia = false;
                        _mediaErrorCounter++;
                        // Example: the first and second failures raise Url again, so another
                        // download starts; the third failure brings the counter to 3 and sets
                        // Failed, which stops the loop until DoRetryMediaDownload resets it.
                        if (_mediaErrorCounter > 2)
                        {
                            Failed = true;
                        }
                        else
                        {
                            // If failed to download assume file has expired so
                            // trigger a redraw to refresh the url from server
                            RaisePropertyChanged(() => Url);
                        }
                    });

                // This is the thumbnail key for images, null for audio, the suffixed raw body for
                // other non-video types, and the raw body plus suffix for video, since video never
                // reassigns it.
                return cachedUrl;
            }
        }

        private bool _downloadingMedia;

        [Ignore()]
        public bool DownloadingMedia
        {
            get
            {
                return _downloadingMedia;
            }
            set
            {
                _downloadingMedia = value;
                // MediaInProgress is computed from both media flags, so each flag's setter raises
                // it as well.
                RaiseChanges("DownloadingMedia;MediaInProgress");
            }
        }

        private bool _senderUploadingMedia;

        [Ignore()]
        public bool SenderUploadingMedia
        {
            get { return _senderUploadingMedia; }
            set
            {
                _senderUploadingMedia = value;
                RaiseChanges("SenderUploadingMedia;MediaInProgress");
            }
        }

        [Ignore()]
        public bool MediaInProgress
        {
            get { return SenderUploadingMedia || DownloadingMedia; }
        }

        [Ignore()]
        public bool IsNotification
        {
            // This flag also makes Sender report -1 and Attachments build its list from the
            // notification.
            get { return ContentType.IsNotification(); }
        }


        private NotificationMessage _notificationMessage;

        [Ignore()]
        public NotificationMessage Notification
        {
            get
            {
                // Only the three notification types are parsed; for other types this stays null
                // and is checked again on every read.
                if (_notificationMessage == null &&
                    (ContentType == ContentType.NotificationConference ||
                     ContentType == ContentType.NotificationPolling ||
                     ContentType == ContentType.NotificationStandard))
                {
                    _notificationMessage = JsonConvertHelpers.DeserializeObject<NotificationMessage>(Body, true);
                    // A missing polling list becomes an empty array so callers can loop over it
                    // without a null check.
                    if (_notificationMessage.polling == null)
                    {
                        _notificationMessage.polling = new PollingNotificationMessage[0];
                    }
                    // An unconfirmed notification, with confirmed_at equal to 0, gets option -1,
                    // which NotificationPollingOptionIsSelected reads as "nothing chosen".
                    if (_notificationMessage.confirmed_at == 0)
                    {
                        _notificationMessage.confirmed_option = -1;
                    }
                }
                return _notificationMessage;
            }
        }

        [Ignore()]
        public double NotificationConfirmedAt
        {
            get
            {
                return Notification != null ? Notification.confirmed_at : 0;
            }
            set
            {
                // Messages without a notification ignore the assignment. Otherwise it also ends
                // any pending confirmation, which stops its timer.
                if (Notification != null)
                {
                    Notification.confirmed_at = value;
                    ConfirmationInProgress = false;
                    RaiseChanges("NotificationConfirmedAt;Notification");
                }
            }
        }

        #region Polling Notification Properties

        [Ignore()]
        public int NotificationPollingOption
        {
            // Both accessors dereference Notification directly, so they may be used only on the
            // three notification content types.
            get { return Notification.confirmed_option; }
            set
            {
                Notification.confirmed_option = value;

                RaiseChanges("NotificationPollingOption;NotificationPollingOptionIsSelected");
            }
        }

        [Ignore()]
        public bool NotificationPollingOptionIsSelected
        {
            get { return Notification.confirmed_option != -1; }
        }

        #endregion

        private bool _confirmationInProgress;
        [Ignore()]
        public bool ConfirmationInProgress
        {
            get
            {
                return _confirmationInProgress;
            }
            set
            {
                _confirmationInProgress = value;
                if (value)
                {
                    // Each start creates a new 15-second timer and clears any earlier error;
                    // setting false stops and drops the current timer.
                    _confirmationTimer = new DispatcherTimerEx(ConfirmationTimerExpired, TimeSpan.FromSeconds(15));
                    NotificationErrorState = false;
                }
                else if (_confirmationTimer != null)
                {
                    _confirmationTimer.Clear();
                    _confirmationTimer = null;
                }

                RaiseChanges("ConfirmationInProgress;NotificationRequiresConfirmation;NotificationIsConfirmed");

            }
        }

        private bool _notificationErrorState;
        [Ignore]
        public bool NotificationErrorState
        {
            get
            {
                return _notificationErrorState;
            }
            set
            {
                _notificationErrorState = value;
                RaisePropertyChanged(() => NotificationErrorState);
            }
        }

        /// <summary>
        /// Runs when the timer fires with no server confirmation: it ends the in-progress state and
        /// turns on the error state.
        /// </summary>
        private void ConfirmationTimerExpired()
        {
            ConfirmationInProgress = false;
            NotificationErrorState = true;
        }

        [Ignore()]
        public bool NotificationRequiresConfirmation
        {
            get
            {
                // A confirmation is needed only when none is in progress, the notification has not
                // been confirmed, and it is either a poll or marked with requires_confirmation
                // equal to 1.
                return !ConfirmationInProgress &&
                       (Notification != null &&
                        Notification.confirmed_at == 0 &&
                        (ContentType == ContentType.NotificationPolling ||
                         Notification.requires_confirmation == 1));
            }
        }

        [Ignore]
        public bool NotificationIsConfirmed
        {
            get
            {
                return !ConfirmationInProgress && Notification != null && Notification.confirmed_at > 0;
            }
        }

        [Ignore()]
        public bool NotificationIsHighPriority
        {
            get { return Notification != null && Notification.priority == 1; }
        }

        [Ignore()]
        public string ConferenceNumberFormatted
        {
            get
            {
                if (IsNotification && ContentType == ContentType.NotificationConference)
                {
                    // Puts dashes after the first three and six digits of the first run of ten
                    // digits, so "1234567890" becomes "123-456-7890"; numbers without such a run
                    // are returned unchanged.
                    return Regex.Replace(Notification.conference.telephone_number, @"(\d{3})(\d{3})(\d{4})", "$1-$2-$3");
                }

                return string.Empty;
            }
        }

        public void UpdateNotificationState(Message msg)
        {
            // Clearing the pending state first stops the confirmation timer, so it cannot later
            // flag an error over a confirmation that has arrived.
            ConfirmationInProgress = false;
            NotificationErrorState = false;

            // The option is copied before confirmed_at, so the poll choice is in place when the
            // confirmed_at setter raises NotificationConfirmedAt and Notification.
            NotificationPollingOption = msg.Notification.confirmed_option;
            NotificationConfirmedAt = msg.Notification.confirmed_at;

            Mvx.TaggedTrace("[Message]", "UpdateNotificationState {0} confirmed at {1}", Id, NotificationConfirmedAt);

            // Other parts of the program are told about the new confirmation time through the
            // messenger, keyed by group and message id.
            Messenger.Publish(new NotificationUpdatedMessage(this, GroupId, this.Id, msg.Notification.confirmed_at));
        }

        /// <summary>
        /// Updates the message with data from message
        /// </summary>
        /// <param name="message"></param>
        public void UpdateMessage(Message message)
        {
            // Both messages must share an Id; the rest is copied through public setters so each
            // changed property raises its notifications.
            DebugEx.Assert(Id == message.Id);

            SentAt = message.SentAt;
            PlainContentType = message.PlainContentType;
            // ContentType is assigned right after PlainContentType, so the cached type matches,
            // and before State, whose setter checks the type.
            ContentType = message.ContentType;
            State = message.State;
            Sender = message.Sender;
            GroupId = message.GroupId;

			// Going through the Body setter clears the parsed media and video caches and raises
			// Body and Url when the text changes.
			Body = message.Body.CreateNew();

            SeenStatus = message.SeenStatus;
            Group = message.Group;
            PercentDone = message.PercentDone;
            // The stored _duration is copied rather than the Duration getter, which for video
            // would return the value parsed from the body.
            Duration = message._duration;
            TimeoutDuration = message.TimeoutDuration;
        }

        /*
         * {
              "body": "Room A is open, today!",
              "escalation_user_id": 1234,
              "type": "LocalMessageResponse"
            }
         */

        private Contact _escalationContact;

        [Ignore()]
        public Contact EscalationContact
        {
            get
            {
                // While a background lookup runs, the temporary contact already stored is returned
                // without starting another lookup.
                if (_loadingEscalationContactInfo)
                {
                    return _escalationContact;
                }

                if (_escalationContact == null)
                {
                    // AwayMessage is only parsed for Away content, so this getter must only be
                    // read for away messages, as DisplayBody does.
                    if (AwayMessage.escalation_user_id != null)
                    {
                        _loadingEscalationContactInfo = true;

                        _escalationContact = StoreService.GetCachedContact(AwayMessage.escalation_user_id.Value);
                        if (_escalationContact != null)
                        {
                            _loadingEscalationContactInfo = false;
                        }
                        else
                        {
                            // A temporary contact stands in right away, and a Task.Run lookup
                            // replaces it. Afterwards DisplayBody is raised so the escalation
                            // contact's name is shown again from the loaded contact.
                            _escalationContact = Contact.CreateTemp(AwayMessage.escalation_user_id.Value);

                            Task.Run(async () =>
                            {
                                _escalationContact = await StoreService.GetContactAsync(AwayMessage.escalation_user_id.Value);
                                _loadingEscalationContactInfo = false;

                                RaiseChanges("DisplayBody");
                            }).NoWarning();
                        }
                    }
                }

                return _escalationContact;
            }
        }

        [Ignore()]
        public bool IsAwayMessage
        {
            get
            {
                return ContentType == ContentType.Away;
            }
        }

        private AwayContentMessage _awayMessage;

        [Ignore]
        private AwayContentMessage AwayMessage
        {
            get
            {
                // The away payload is parsed from Body once and kept; other content types get
                // null.
                if (_awayMessage == null && ContentType == ContentType.Away)
                {
                    _awayMessage = JsonConvertHelpers.DeserializeObject<AwayContentMessage>(Body, true);
                }
                return _awayMessage;
            }
        }

        private List<AttachmentData> _attachments;
        public List<AttachmentData> Attachments
        {
            get
            {
                // The list is built once for notifications, pairing each attachment with the
                // notification's shared attachment_key; for other messages this returns null.
                if ((_attachments == null) && (IsNotification))
                {
                    _attachments = new List<AttachmentData>();
                    foreach ( var attach in Notification.attachments )
                    {
                        _attachments.Add(new AttachmentData(attach, Notification.attachment_key));
                    }
                }
                return _attachments;
            }
        }

        /// <summary>
        /// Real messages are rows whose Id is none of the four marker constants; MoreMessage "+" is
        /// not among them, so a "+" row counts as a user message.
        /// </summary>
        [Ignore()]
        public bool IsUserMessage => this.Id != Message.MessageSeparator &&
                                     this.Id != Message.MessageNewDaySeparator &&
                                     this.Id != Message.IsTypingMessage &&
                                     this.Id != Message.GroupCreated;

        /// <summary>
        /// This is the exact opposite of IsUserMessage, built from the same four marker Ids.
        /// </summary>
        [Ignore()]
        public bool IsDiscardableMessage => this.Id == Message.MessageSeparator ||
                                            this.Id == Message.MessageNewDaySeparator ||
                                            this.Id == Message.IsTypingMessage ||
                                            this.Id == Message.GroupCreated;

        [Ignore]
        public string DisplayBody
        {
            get
            {
                // Each content type gets a short preview text; the Text type shows the body as is,
                // and video shows the literal "{video}".
                switch (this.ContentType)
                {
                    case ContentType.Text:
                        return this.Body;
                    case ContentType.Audio:
                    case ContentType.AudioEx:
                        return "🔉 Audio Message";
                    case ContentType.Image:
                    case ContentType.ImageEx:
                        return "📷 Image Message";
                    case ContentType.CallVideo:
                    case ContentType.CallVideoEx:
                        return "📹 Video Call";
                    case ContentType.CallAudio:
                    case ContentType.CallAudioEx:
                        return "📞 Audio Call";
                    case ContentType.Video:
                        return "{video}";
                    default:
                        // Notifications show their title. Away messages show the body with
                        // "@contact" replaced by the escalation contact's name, or the name added
                        // on a new line after "Contact:", or the bare body when no contact is
                        // known.
                        if (this.IsNotification)
                            return this.Notification.title;

                        if (this.IsAwayMessage)
                        {
                            if (EscalationContact != null)
                            {
                                // Replace '@contact' in body text with escalation contact's name
                                if (AwayMessage.body.Contains("@contact"))
                                    return "⏰ " + AwayMessage.body.Replace("@contact", EscalationContact.Name);

                                return "⏰ {0}{1}Contact: {2}".FormatEx(AwayMessage.body, Environment.NewLine, EscalationContact.Name);
                            }

                            return "⏰ " + AwayMessage.body;
                        }

                        // Any remaining type shows its raw type name in braces, so a
                        // PlainContentType of "sticker" gives "{sticker}"; the doubled braces in
                        // the format string stand for literal braces.
                        return this.PlainContentType == null
                            ? "{unknown}"
                            : string.Format("{{{0}}}", this.PlainContentType);
                }
            }
        }

        internal MediaMessageContent ParseMediaBody()
        {
            var mediaContent = new MediaMessageContent();

            try
            {
                // JSON bodies give the full media metadata; a plain path string is not valid JSON
                // and throws a JsonException, which is handled below.
                mediaContent = JsonConvert.DeserializeObject<MediaMessageContent>(Body);
            }
            catch (JsonException)
            {
                // the body might be a plain string. 
                if (!(Body.StartsWith("image") || Body.StartsWith("audio") || Body.StartsWith("video")))
                {
                    // Only plain strings starting with "image", "audio" or "video" are taken as
                    // paths; any other non-JSON body throws, and that exception reaches the caller
                    // of MediaBody.
                    throw new InvalidOperationException(string.Format("Media body {0} not recognized", Body));
                }

                mediaContent.path = Body;
            }

            return mediaContent;
        }

        /// <summary>
        /// Unlike media parsing, invalid JSON is only logged here, and an empty VideoMessageContent
        /// comes back.
        /// </summary>
        internal VideoMessageContent ParseVideoBody()
        {
            var videoMessage = new VideoMessageContent();
            try
            {
                videoMessage = JsonConvert.DeserializeObject<VideoMessageContent>(Body);
            }
            catch (JsonException ex)
            {
                Mvx.TaggedError("[Message]", "parse video body error {0}", ex);
            }

            return videoMessage;
        }

        /// <summary>
        /// Invalid call JSON is logged, and an empty CallAgoraObject comes back instead of an
        /// exception.
        /// </summary>
        internal CallAgoraObject ParseCallBody()
        {
            var call = new CallAgoraObject();
            try
            {
                call = JsonConvert.DeserializeObject<CallAgoraObject>(Body);
            }
            catch (JsonException ex)
            {
                Mvx.TaggedError("[Message]", "parse call body error {0}", ex);
            }

            return call;
        }

        /// <summary>
        /// Group is needed for seen status calculations
        /// </summary>
        /// <param name="group"></param>
        internal void SetNewSeenReceipt(Group group, params SeenReceipt[] receipts)
        {
            // A group is required because the member list is the base for deciding who has seen
            // the message; it is stored even when no receipts follow.
            if (group == null)
                throw new ArgumentNullException(nameof(group));
            this.Group = group;

            // Once the status is SeenByEveryone, this method makes no further changes.
            if (receipts == null ||
                receipts.Length == 0
                // Don't go under "SeenByEveryone" status
                || SeenStatus.HasValue && SeenStatus == MessageSeenStatus.SeenByEveryone)
                return;

            // Ignore receipts from me
            foreach (var newReceipt in receipts)
            {
                // The current user's own receipts would count themselves as a reader, so they are
                // skipped.
                if (newReceipt.user_id == Settings.Me)
                    continue;

                SeenReceipt oldReceipt = _seenReceipts.SingleOrDefault(r => r.user_id == newReceipt.user_id);
                // A new user's receipt is added. For a known user only a missing read_at is filled
                // in, so an earlier read time is never cleared or moved; delivered_at is not
                // merged.
                if (oldReceipt == null)
                    _seenReceipts.Add(newReceipt);
                else
                {
                    // it can goes back in time
                    if (newReceipt.read_at != null && oldReceipt.read_at == null)
                        oldReceipt.read_at = newReceipt.read_at;
                }
            }

            // Determine the seen status

            IEnumerable<int> members = null;

            // The member ids are copied under the group's lock so that changes to the group cannot
            // alter the list while it is read; the current user is left out.
            Group.RunUnderLock(() =>
            {
                members = Group.Members.Where(m => m.UserId != Settings.Me).Select(m => m.UserId).ToList();
            });

            // Users with a delivery time and users with a read time are collected as two id lists,
            // so each can be checked against the member list.
            var del = _seenReceipts.Where(r => r.delivered_at.HasValue).Select(r => r.user_id).ToList();
            var read = _seenReceipts.Where(r => r.read_at.HasValue).Select(r => r.user_id).ToList();

            // All devivered
            var deliveredToEveryone = !members.Except(del).Any();
            // At least one delivered
            var deliveredToAtLeastOneMember = _seenReceipts.Any(r => r.delivered_at.HasValue);
            // All seen
            var seenByEveryone = !members.Except(read).Any();
            // At least one seen
            var seenByAtLeastOneMember = _seenReceipts.Any(r => r.read_at.HasValue);

            // Messages from other users always become ReceivedByMe. For the current user's
            // messages the checks run from strongest to weakest. Example: members {2, 3}, user 2
            // delivered and read, user 3 delivered only: not everyone has read it, but at least
            // one has, so the result is SeenByAtLeastOneMember. With no other members, Except
            // returns nothing, so the result is SeenByEveryone.
            if (Sender != Settings.Me)
                SeenStatus = MessageSeenStatus.ReceivedByMe;
            else
            {
                if (seenByEveryone)
                    SeenStatus = MessageSeenStatus.SeenByEveryone;
                else if (seenByAtLeastOneMember)
                    SeenStatus = MessageSeenStatus.SeenByAtLeastOneMember;
                else if (deliveredToEveryone)
                    SeenStatus = MessageSeenStatus.DeliveredToEveryone;
                else if (deliveredToAtLeastOneMember)
                    SeenStatus = MessageSeenStatus.DeliveredToAtLeastOneMember;
                else
                    SeenStatus = MessageSeenStatus.SentByMe;
            }
        }

        private Group _group;

        [Ignore()]
        public Group Group
        {
            // When no group has been assigned, it is taken from the store's cache by GroupId on
            // first read; a null result is looked up again next time.
            get { return _group ?? (_group = StoreService.GetCachedGroup(GroupId)); }
            set { _group = value; }
        }

        private MessageSeenStatus? _seenStatus;

        [Ignore()]
        public MessageSeenStatus? SeenStatus
        {
            get { return _seenStatus; }
            set
            {
                // SentStatus is computed from this value, so both are raised on every assignment.
                _seenStatus = value;
                RaiseChanges("SentStatus;SeenStatus");
            }
        }

        [Ignore()]
        public string SentStatus
        {
            get
            {
                // The time text comes from the same converter the chat view uses, and a status
                // prefix is added in front of it.
                var sentAt = (string)_timeConverter.Convert(SentAt, null, null, null);
                if (Group != null && SeenStatus.HasValue)
                {
                    var seenStatus = SeenStatus.Value;
                    // In public threads the prefixes spell out everyone versus at least one
                    // member. In private threads only the "everyone" states get the short "Seen"
                    // or "Delivered" prefix, so a private DeliveredToEveryone gives "Delivered, "
                    // plus the time. SentByMe and ReceivedByMe add no prefix.
                    var isPublic = Group.ThreadType == ThreadType.Public;
                    if (seenStatus == MessageSeenStatus.SeenByEveryone)
                    {
                        var seenLabel = isPublic ? "Seen by everyone" : "Seen";
                        sentAt = string.Format("{0}, {1}", seenLabel, sentAt);
                    }
                    else if (seenStatus == MessageSeenStatus.SeenByAtLeastOneMember && isPublic)
                    {
                        sentAt = string.Format("Seen, {0}", sentAt);
                    }
                    else if (seenStatus == MessageSeenStatus.DeliveredToEveryone)
                    {
                        var deliveredLabel = isPublic ? "Delivered to everyone" : "Delivered";
                        sentAt = string.Format("{0}, {1}", deliveredLabel, sentAt);
                    }
                    else if (seenStatus == MessageSeenStatus.DeliveredToAtLeastOneMember && isPublic)
                    {
                        sentAt = string.Format("Delivered, {0}", sentAt);
                    }
                }

                return sentAt;
            }
        }

        #region IEquatable<Message> implementation

        public bool Equals(Message other)
        {
            // Two real messages are equal when their server ids match, whatever else differs.
            if (IsUserMessage && other.IsUserMessage)
                return Id == other.Id;

            // The typing indicator equals only another row with the same typing Id.
            if (Id == IsTypingMessage)
                return Id == other.Id;

            // A real message never equals a marker row, in either order.
            if (IsUserMessage && (!other.IsUserMessage))
                return false;
            if ((!IsUserMessage) && other.IsUserMessage)
                return false;

            if (this is MessageNewDaySeparator && other is MessageNewDaySeparator)
                return (SentAt == other.SentAt);
            if (this is MessageSeparator && other is MessageSeparator)
                return (SentAt == other.SentAt);

            return false;
        }

        #endregion

        #region IComparable<Message> implementation

        public int CompareTo(Message other)
        {
            // Equal timestamps fall back to type. If this row is a separator or group-created
            // marker it returns -1 without looking at the other row; otherwise a marker on the
            // other side returns 1, and two plain messages tie at 0.
            if (SentAt == other.SentAt)
            {
                if (this is MessageNewDaySeparator || this is MessageSeparator || this is GroupCreatedMessage)
                    return -1;
                if (other is MessageNewDaySeparator || other is MessageSeparator || other is GroupCreatedMessage)
                    return 1;
                return 0;
            }

            // Otherwise rows are ordered only by SentAt, oldest first.
            if (SentAt > other.SentAt)
                return 1;

            return -1;
        }

        #endregion

        /// <summary>
        /// These backing fields sit behind the properties declared above; the three parsed-body
        /// caches are reset or filled only as those properties describe.
        /// </summary>
        private ContentType _contentType;
        private int _sender;
        private string _body;
        private MediaMessageContent _mediaBody;
        private VideoMessageContent _videoBody;
        private CallAgoraObject _callBody;
        private double _sentAt;

        private void DoResendMessageCommand()
        {
            // Without a resolvable group nothing happens; otherwise the sender service resends
            // this message using the group's SharedKey.
            if (Group != null)
            {
                Mvx.Resolve<ISenderService>().RetrySend(this, Group.SharedKey);
            }
        }

        private static bool IsRelativeStorePath(string path)
        {
            // Rejects empty paths, rooted paths starting with '/' or '\', and paths whose second
            // character is ':' such as "C:\x".
            if (string.IsNullOrEmpty(path) || path[0] == '/' || path[0] == '\\' || (path.Length > 1 && path[1] == ':'))
            {
                return false;
            }

            // Also rejects any ".." segment, split on both separators: "image/a.jpg.thumb.jpg"
            // passes, while "image/../a" fails.
            return !path.Split('/', '\\').Any(segment => segment == "..");
        }

        private void DoRetryMediaDownload()
        {
            // Resetting the counter and Failed, then raising Url, makes bindings read Url again,
            // which starts a fresh download.
            _mediaErrorCounter = 0;
            Failed = false;
            RaiseChanges("Url");
        }

        private ICacheService CacheService
        {
            get
            {
                // The service is resolved from the Mvx container on first use and kept for the
                // life of this message.
                return _cacheService ?? (_cacheService = Mvx.Resolve<ICacheService>());
            }
        }

        private IStoreService StoreService
        {
            get
            {
                return _storeService ?? (_storeService = Mvx.Resolve<IStoreService>());
            }
        }

        public IMvxMessenger Messenger
        {
            get { return _messenger ?? (_messenger = Mvx.Resolve<IMvxMessenger>()); }
        }

        /// <summary>
        /// Virtual so derived message types can return copies of their own type; the base copy
        /// holds only the minimal fields set by the copy constructor.
        /// </summary>
        public virtual Message CreateNew()
        {
            return new Message(this);
        }

        public override string ToString()
        {
            // The placeholders are deliberately out of order: Body ({4}) comes before the local
            // SentAt time ({3}), and State ({5}) comes last.
            return "{0}->{1} {2} {4}, {3:d/MM/yy HH:mm:ss.fffff} - {5}".FormatEx(Sender, GroupId, ContentType, SentAt.FromUnixTime().ToLocalTime(), Body, State);
        }
    }
}
