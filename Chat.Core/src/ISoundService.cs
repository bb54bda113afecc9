/*
 * Declares the audio use cases and ringing actions, and a sound contract that covers preparing for
 * playback or recording, switching output, playing, stopping and ringing sounds, and checking for
 * a headset.
 */
using Chat.Core.Model;

namespace Chat.Core
{
    public enum SoundUsage
    {
        AppInterfaceEffect,
        StreamingAudio,
        StreamingVideo,
        RingingEffectIncoming,
        RingingEffectOutgoing,
        RingingEffectOutgoingVideo,

        AudioMessage
    }

    public enum RingingAction
    {
        PlayIncomingRing,
        PlayOutgoingRing,
        StopRinging
    }

    public interface ISoundService
    {
        bool LockedForPlayback { get; }
        /// <summary>
        /// force defaults to false, so callers must opt in to a forced stop.
        /// </summary>
        void StopAudioSession(bool force = false);
        void PrepareForRecording();
        void PrepareForPlayback(SoundUsage usage);
        bool CanSwitchSoundOutput { get; }
        void SwitchSoundOutput(bool isSpeaker);
        void PlaySound(SoundType sound, bool looped, bool force, bool isVideo);
        void StopSound();
        /// <summary>
        /// The isVideo flag travels with the ring action, matching the separate outgoing-video
        /// ringing usage.
        /// </summary>
        void SetRinging(RingingAction desiredRing, bool isVideo);
        void StopAudioMessageRecording();
        bool IsHeadsetConnected();
        void PrepareToCall();
    }
}
