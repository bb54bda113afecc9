// Replacement of the chat server that can't be had here: a user's presence and the administrator's lock and wipe marks.
using System;
using Chat.Core.Model;

namespace ChatServer
{
    public partial class User
    {
        /// <summary>
        /// Null until the user saves an away message.
        /// </summary>
        public PresenceData Presence { get; set; }

        /// <summary>
        /// The away message is on and its window covers the time (UTC): between the dates, or daily between their times of day.
        /// </summary>
        public bool AwayAt(DateTime now)
        {
            if (!InPresence || Presence == null)
                return false;
            if (!Presence.daily)
                return Presence.from_date <= now && now <= Presence.to_date;
            TimeSpan from = Presence.from_date.TimeOfDay, to = Presence.to_date.TimeOfDay, time = now.TimeOfDay;
            return from <= to ? from <= time && time <= to : from <= time || time <= to;
        }

        /// <summary>
        /// Every response to a locked user carries the lock header.
        /// </summary>
        public bool Locked { get; set; }

        /// <summary>
        /// The next response to the user carries the purge header.
        /// </summary>
        public bool WipePending { get; set; }
    }
}
