/*
 * Wraps a chat group as one entry of a thread list and exposes values derived from the group's
 * last message and the unread count for data binding. Setting Group subscribes to that group's
 * property changes. When the group reports a LastMessage change, or a new Group is set, every
 * message-derived property is raised again together. CompareTo puts threads with a message before
 * those without, then unconfirmed notifications first, then the newest first. Most derived values
 * tolerate a null Group, but ThreadType and ToString read it directly.
 */
using System;
using System.Linq.Expressions;
using Cirrious.CrossCore;
using Cirrious.CrossCore.WeakSubscription;
using Cirrious.MvvmCross.ViewModels;
using Chat.Core.Helpers;

namespace Chat.Core.Model
{
    public class LastThread : MvxNotifyPropertyChanged, IComparable<LastThread>
    {
        #region Contact and Group

        private Contact _contact;

        public ThreadType ThreadType
        {
            get { return Group.ThreadType; }
        }

        public Contact Contact
        {
            get { return _contact; }
            set
            {
                _contact = value;
                RaisePropertyChanged(() => Contact);
            }
        }

        private Group _group;

        public Group Group
        {
            get { return _group; }
            set
            {
                _group = value;

                // Only a change named LastMessage is forwarded; other property changes on the
                // group are ignored here.
                if(_group != null)
                    _group.WeakSubscribe((sender, args) =>
                        {
                            if(args.PropertyName == "LastMessage")
                                RaiseMessageRelatedProperties();
                        });

                RaisePropertyChanged(() => Group);
                // Raised after Group so that bindings read LastMessage and every value derived
                // from it from the new group.
                RaiseMessageRelatedProperties();
            }
        }

        public Message LastMessage
        {
            get { return Group == null ? null : Group.LastMessage; }
        }

        /// <summary>
        /// Raises every property computed from LastMessage or Group, plus Self, so a binding to the
        /// whole entry re-evaluates too. A new derived property must be added here, or it will not
        /// refresh when the last message changes.
        /// </summary>
        private void RaiseMessageRelatedProperties()
        {
            RaisePropertyChanged(() => Read);
            RaisePropertyChanged(() => UnreadCount);
            RaisePropertyChanged(() => Self);
            RaisePropertyChanged(() => LastMessage);
            RaisePropertyChanged(() => HighPriority);
            RaisePropertyChanged(() => OrgFirstLetter);
            RaisePropertyChanged(() => NotificationConfirmed);
            RaisePropertyChanged(() => LastReplyIsMine);
        }

        #endregion Contact and Group

        public bool Read
        {
            // Derived only from the unread counter, not from any message state; a count of 0 means
            // Read is true.
            get { return _unreadCount == 0; }
        }

        private int _unreadCount;

        public int UnreadCount
        {
            get { return _unreadCount; }
            set
            {
                // Read and Self depend on the counter, so they are raised along with it.
                _unreadCount = value;
                RaisePropertyChanged(()=>UnreadCount);
                RaisePropertyChanged(()=>Read);
                RaisePropertyChanged(()=>Self);
            }
        }
        
        public bool HighPriority
        {
            // True only when the last message is a notification whose priority is exactly 1.
            get { return LastMessage != null && LastMessage.IsNotification && LastMessage.Notification.priority == 1; }
        }

        // Don't override Object.Equals and just compare references.

        public int CompareTo(LastThread other)
        {
            // Returning 1 places this entry after the other, so threads with no last message sink
            // to the bottom.
            if(LastMessage == null)
                return 1;
            
            if(other.LastMessage == null)
                return -1;

            // non-confirmed notifications shown first

            if(LastMessage.NotificationRequiresConfirmation)
                return -1;

            // Reached only when this entry needs no confirmation; an entry needing confirmation is
            // placed ahead of the other regardless of time.
            if(other.LastMessage.NotificationRequiresConfirmation)
                return 1;

            // then sort based on time

            if(LastMessage.SentAt < other.LastMessage.SentAt)
                return 1;

            // A larger SentAt sorts first. With SentAt 200 here and 100 in the other, this returns
            // -1, so the newer thread comes before the older one.
            if(LastMessage.SentAt > other.LastMessage.SentAt)
                return -1;

            return 0;
        }

        /// <summary>
        /// Requires Group to be set. The message variant formats SentAt through FromUnixTime, while
        /// the empty variant prints only the type, group id and name.
        /// </summary>
        public override string ToString()
        {
            if(Group.LastMessage == null)
                return "{2}: g{0} n:'{1}' [no message]".FormatEx(Group.Id, Group.Name, ThreadType);

            return "{3}: {0}->g{1} b:'{2}' [{4:d/MM/yy HH:mm:ss.fffff}]".FormatEx(Group.LastMessage.Sender, Group.Id, Group.LastMessage.Body, ThreadType, Group.LastMessage.SentAt.FromUnixTime());
        }

        public char OrgFirstLetter
        {
            // Uppercased first character of the group name, so "delta" gives 'D'; a missing group
            // or an empty name gives '?'.
            get { return Group == null ? '?' : Group.Name.Length > 0 ? char.ToUpperInvariant(Group.Name[0]) : '?'; }
        }

        public bool NotificationConfirmed
        {
            // False only when the last message is a notification that still requires confirmation;
            // no message, or a plain message, counts as confirmed.
            get { return LastMessage == null || !LastMessage.IsNotification || !LastMessage.NotificationRequiresConfirmation; }
        }

        public bool LastReplyIsMine
        {
            // Decided by the group's LastMessageSeenStatus, not by the sender of LastMessage.
            get { return LastMessage != null && Group != null && Group.LastMessageSeenStatus == MessageSeenStatus.SentByMe; }
        }

        public LastThread Self
        {
            // Returns the entry itself, so a binding on Self is refreshed whenever Self is raised
            // for counter or message changes.
            get { return this; }
        }
    }
}
