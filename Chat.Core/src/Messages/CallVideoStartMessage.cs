/*
 * Message carrying the group, the call object and the call type for starting a call. The
 * constructor sets all three, but they stay publicly settable. It keeps BaseMessage's false
 * AllowWhenLoggedOut.
 */
using Cirrious.MvvmCross.Plugins.Messenger;
using Chat.Core.Model;

namespace Chat.Core.Messages
{
    public class CallVideoStartMessage : BaseMessage
    {
        public CallVideoStartMessage(object sender, Group group, VideoCallSytaLiaObject videoCallSytaLiaObject, CallType callType)
            : base(sender)
        {
            Group = group;
            VideoCallSytaLiaObject = videoCallSytaLiaObject;
            CallType = callType;
        }

        public VideoCallSytaLiaObject VideoCallSytaLiaObject { get; set; }

        public CallType CallType { get; set; }

        public Group Group { get; set; }
    }
}
