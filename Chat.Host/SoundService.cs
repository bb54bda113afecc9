// Stands in for the phone's audio: this console plays nothing, so it prints the rings, sounds and audio routes it would play, and has no headset.
using Chat.Core;
using Chat.Core.Model;

namespace Chat.Host
{
    public class SoundService : ISoundService
    {
        private readonly Terminal _terminal;
        /// <summary>
        /// Starting as StopRinging means a first request to stop ringing prints nothing.
        /// </summary>
        private RingingAction _ringing = RingingAction.StopRinging;

        public SoundService(Terminal terminal)
        {
            _terminal = terminal;
        }

        /// <summary>
        /// True from PrepareForPlayback, and so from PrepareToCall, until StopAudioSession.
        /// </summary>
        public bool LockedForPlayback { get; private set; }

        public void StopAudioSession(bool force = false)
        {
            LockedForPlayback = false;
            Print("audio session stopped");
        }

        public void PrepareForRecording()
        {
            Print("audio session ready for recording");
        }

        public void PrepareForPlayback(SoundUsage usage)
        {
            LockedForPlayback = true;
            Print("audio session ready for " + usage);
        }

        public bool CanSwitchSoundOutput
        {
            // IsHeadsetConnected always gives false here, so switching is always offered.
            get { return !IsHeadsetConnected(); }
        }

        public void SwitchSoundOutput(bool isSpeaker)
        {
            Print(isSpeaker ? "sound to the loudspeaker" : "sound to the earpiece");
        }

        public void PlaySound(SoundType sound, bool looped, bool force, bool isVideo)
        {
            // Only the sound's name and whether it loops reach the printed line, e.g. "plays
            // <sound> in a loop".
            Print(string.Format("plays {0}{1}", sound, looped ? " in a loop" : string.Empty));
        }

        public void StopSound()
        {
            Print("sound stopped");
        }

        public void SetRinging(RingingAction desiredRing, bool isVideo)
        {
            // A request for the ring already in effect is dropped, so each change prints once
            // however often it is asked for.
            if (_ringing == desiredRing)
                return;
            _ringing = desiredRing;
            // Any action other than StopRinging and PlayIncomingRing prints as outgoing.
            Print(desiredRing == RingingAction.StopRinging ? "ringing stopped" : string.Format("rings ({0} {1} call)", desiredRing == RingingAction.PlayIncomingRing ? "incoming" : "outgoing", isVideo ? "video" : "voice"));
        }

        public void StopAudioMessageRecording()
        {
            Print("audio message recording stopped");
        }

        public bool IsHeadsetConnected()
        {
            return false;
        }

        public void PrepareToCall()
        {
            // A call takes the streaming-audio usage, which also locks the session for playback.
            PrepareForPlayback(SoundUsage.StreamingAudio);
        }

        private void Print(string what)
        {
            // Every line is tagged "[sound]" to set it apart from the rest of the console output.
            _terminal.WriteLine("[sound] " + what);
        }
    }
}
