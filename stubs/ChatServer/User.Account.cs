// Replacement of the chat server that can't be had here: a user's presence and the administrator's lock and wipe marks.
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
        /// Every response to a locked user carries the lock header.
        /// </summary>
        public bool Locked { get; set; }

        /// <summary>
        /// The next response to the user carries the purge header.
        /// </summary>
        public bool WipePending { get; set; }
    }
}
