/*
 * Carries nothing beyond its sender; subscribers react to its type alone.
 */
using Cirrious.MvvmCross.Plugins.Messenger;

namespace Chat.Core.Messages
{
    public class MobilePasscodeWrongMessage : BaseMessage
    {
        public MobilePasscodeWrongMessage(object sender)
            : base(sender)
        {
        }
    }
}
