/*
 * Message sent when the authentication state changes, carrying the new state, a logout reason and
 * a context id. AllowWhenLoggedOut returns true, overriding the false default in BaseMessage.
 */
using Cirrious.MvvmCross.Plugins.Messenger;
using Chat.Core.Interfaces;
using Chat.Core.Model;

namespace Chat.Core.Messages
{
    public class AuthenticationStateChangedMessage : BaseMessage
    {
        public AuthenticationStateChangedMessage(object sender, AuthenticationState state, bool setInitialized, LogoutReason logout, int ctqContextId = 0)
            : base(sender)
        {
            AuthenticationState = state;
            SetInitialized = setInitialized;
            LogoutReason = logout;
            CtqContextId = ctqContextId;
        }

        /// <summary>
        /// Shorthand for changes that are not logouts; it passes LogoutReason.None to the full
        /// constructor.
        /// </summary>
        public AuthenticationStateChangedMessage(object sender, AuthenticationState state, bool setInitialized, int ctqContextId = 0)
            : this(sender, state, setInitialized, LogoutReason.None, ctqContextId)
        {
        }

        public AuthenticationState AuthenticationState { get; private set; }

        public bool SetInitialized { get; set; }

        public LogoutReason LogoutReason { get; private set; }

        /// <summary>
        /// No constructor sets this or QuickRegisterCompleted; both default to false until the
        /// sender sets them.
        /// </summary>
        public bool JustRegistered { get; set; }

        public bool QuickRegisterCompleted { get; set; }

        public int CtqContextId { get; set; }

        public override bool AllowWhenLoggedOut()
        {
            return true;
        }
    }
}
