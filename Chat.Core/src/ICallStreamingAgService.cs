/*
 * A contract for a platform call-media service. Callers initialize it with an API key, connect to
 * a session as caller or callee, and set up local and remote video in container objects. They
 * toggle audio, video, speaker and hold, and read back enable flags, statistics and debug text.
 * The containers and statistics are typed object, so each platform supplies its own view and
 * statistics types.
 */
using System.Runtime.CompilerServices;
using Chat.Core.Model;

namespace Chat.Core
{
    public interface ICallStreamingAgService
    {
        /// <summary>
        /// AgoraApi
        /// </summary>
        /// <param name="apiKey"></param>
        void InitializePlatform(string apiKey);

        /// <summary>
        /// The onHold callback receives a bool supplied by the implementation.
        /// </summary>
        void ConnectToSession(string sessionId, CallType callType, bool isCaller, System.Action<bool> onHold);
        void DidJoinChannel(string sessionId, int uid, int elapsed);
        void DidAudioMuted(bool muted, uint uid);
        void IdentifyRemoteUser(uint uid);
        void EndSession();
        void SwapCamera();
        void SetupVideo();
        void SetupLocalVideo(object smallVideoContainer);
        void SetupRemoteVideo(object fullScreenVideoContainer);
        bool LocalVideoEnabled { get; }
        bool RemoteVideoEnabled { get; }
        bool AudioEnabled { get; }
        object CallVideoStat { get; }
        object CallAudioStat { get; }
        string DebugInfo { get; }

        /// <summary>
        /// Through CallerMemberName, the compiler fills callerName with the calling member's name
        /// when it is omitted.
        /// </summary>
        void DumpDebugInfo([CallerMemberName] string callerName = null);
        void SendHoldingSignal(bool status);
        void ChangeVideoState(bool enable);
        void ChangeAudioState(bool enable);
        bool SpeakerPhoneOn();
        void SetSpeakerPhone(bool speakerOn);

        void OnUserMuteVideo(uint uid, bool muted);
    }
}
