// Stands in for the call session service until the call issue brings a call engine: this console has none, so no call starts or runs.
using System;
using System.Threading.Tasks;
using Chat.Core.Interfaces;
using Chat.Core.Model;
using Cirrious.CrossCore;

namespace Chat.Host
{
    public class CallAgService : ICallAgService
    {
        private readonly Terminal _terminal;

        public CallAgService(Terminal terminal)
        {
            _terminal = terminal;
        }

        public CallAgState CallState { get { return CallAgState.None; } }

        public bool IsCaller { get { return false; } }

        public bool CallPreAccepted { get; set; }

        public bool CallInProgress { get { return false; } }

        public bool LocalVideoEnabled { get { return false; } }

        public bool RemoteVideoEnabled { get { return false; } }

        public bool AudioEnabled { get { return false; } }

        public bool CheckActiveCall(Message msg)
        {
            return false;
        }

        public bool StartCall(int groupId, CallType callType)
        {
            _terminal.WriteLine(string.Format("[Call] no call engine on this console: {0} call to conversation {1} not started", callType, groupId));
            return false;
        }

        public void SendCallReply(string sendingVerb)
        {
            Trace("reply " + sendingVerb);
        }

        public Task ConfigureSession(string sessionId, Group group, CallType callType)
        {
            Trace("configure " + sessionId);
            return Task.CompletedTask;
        }

        public void JoinSession(string sessionId, bool isCaller, Action<bool> onHold)
        {
            Trace("join " + sessionId);
        }

        public void EndCall(string sessionId, bool isDecline, int groupId = 0, CallType callType = CallType.None)
        {
            Trace("end " + sessionId);
        }

        public void ChangeVideoState(bool enable)
        {
            Trace("video " + enable);
        }

        public void ChangeAudioState(bool enable)
        {
            Trace("audio " + enable);
        }

        public void SetupVideo()
        {
            Trace("setup video");
        }

        public void SetupLocalVideo(object smallVideoContainer)
        {
            Trace("setup local video");
        }

        public void SetupRemoteVideo(object fullScreenVideoContainer)
        {
            Trace("setup remote video");
        }

        public bool IsAgoraSpeakerPhoneOn()
        {
            return false;
        }

        public void SetAgoraSpeakerPhone(bool speakerOn)
        {
            Trace("speaker " + speakerOn);
        }

        public void DidJoinChannel(string channel)
        {
            Trace("joined " + channel);
        }

        public void AppActivated()
        {
            Trace("app activated");
        }

        public void AppDeactivated()
        {
            Trace("app deactivated");
        }

        private static void Trace(string what)
        {
            Mvx.TaggedTrace("[CALL]", "no call engine: {0} ignored", what);
        }
    }
}
