/*
 * Declares the calling contract: start or answer a call for a group, configure and join a session
 * by id, end it, and toggle video, audio and speakerphone. CallPreAccepted is its only settable
 * property, and every other state flag is read-only.
 */
using System;
using System.Threading.Tasks;
using Chat.Core.Model;

namespace Chat.Core.Interfaces
{
    public interface ICallAgService
    {

        CallAgState CallState { get; }

        bool IsCaller { get; }

        bool CallPreAccepted { get; set; }

        bool CallInProgress { get; }

        bool LocalVideoEnabled { get; }

        bool RemoteVideoEnabled { get; }

        bool AudioEnabled { get; }

        bool CheckActiveCall(Message msg);

        bool StartCall(int groupId, CallType callType);

        void SendCallReply(string sendingVerb);

        Task ConfigureSession(string sessionId, Group group, CallType callType);

        void JoinSession(string sessionId, bool isCaller, Action<bool> onHold);

        /// <summary>
        /// groupId and callType are optional and default to 0 and CallType.None, so a call can be
        /// ended or declined with only the session id and the decline flag.
        /// </summary>
        void EndCall(string sessionId, bool isDecline, int groupId = 0, CallType
            callType = CallType.None);

        void ChangeVideoState(bool enable);

        void ChangeAudioState(bool enable);

        void SetupVideo();

        /// <summary>
        /// Video containers are typed as object, so each platform passes in its own view type.
        /// </summary>
        void SetupLocalVideo(object smallVideoContainer);

        void SetupRemoteVideo(object fullScreenVideoContainer);

        bool IsAgoraSpeakerPhoneOn();

        void SetAgoraSpeakerPhone(bool speakerOn);

        void DidJoinChannel(string channel);

        void AppActivated();

        void AppDeactivated();

    }
}
