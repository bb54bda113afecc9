/*
 * Base for app messenger messages. It wraps MvxMessage with a sender and a virtual
 * AllowWhenLoggedOut that returns false unless a subclass overrides it.
 * EnforceClosedNetworkPolicyFinished carries one enabled flag.
 */
using Cirrious.MvvmCross.Plugins.Messenger;
namespace Chat.Core.Messages
{
    public class BaseMessage : MvxMessage
    {
        public BaseMessage(object sender)
            : base(sender)
        {
        }

        public virtual bool AllowWhenLoggedOut()
        {
            return false;
        }
    }

    public class EnforceClosedNetworkPolicyFinished : BaseMessage
    {
        public bool Enabled { get; private set; }

        public EnforceClosedNetworkPolicyFinished(object sender, bool enabled)
            : base(sender)
        {
            Enabled = enabled;
        }
    }
}
