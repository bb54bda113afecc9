/*
 * Each of the two constructors fills its own pair of properties: either a session id with a
 * CallAgState, or a video mute flag. Only the second constructor sets IsVideoState, so subscribers
 * check it to know which pair holds data. The other pair keeps its default values.
 */
using Chat.Core.Model;
using System;

namespace Chat.Core.Messages
{
    public class CallAgoraMessage : BaseMessage
    {
        public CallAgoraMessage(object sender, String sessionId, CallAgState state) : base(sender)
        {
            this.SessionId = sessionId;
            this.State = state;
        }

        public CallAgoraMessage(object sender, Boolean videoMuted) : base(sender)
        {
            this.IsVideoState = true;
            this.VideoMuted = videoMuted;
        }

        public string SessionId { get; set; }

        public CallAgState State { get; set; }

        public bool IsVideoState { get; set; }

        public bool VideoMuted { get; set; }
    }
}
