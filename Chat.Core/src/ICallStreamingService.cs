/*
 * The contract CallViewModel uses to drive the legacy call engine. It covers setting up and ending
 * a session, switching publishing and subscription of audio and video, reading the subscriber's
 * stream stats, and attaching stream views.
 */
using System;
using Chat.Core.Helpers.Telemetry;
using Chat.Core.Model;

namespace Chat.Core
{
    /// <summary>
    /// The legacy call engine as CallViewModel uses it; BaseCallStreamingService implements it.
    /// </summary>
    public interface ICallStreamingService
    {
        /// <summary>
        /// Opens a session with the given key, session id and user token. The caller's callback and
        /// telemetry context go with it.
        /// </summary>
        void InitNewSession(string apiKey, string sessionId, string userToken, Action<bool> onHold, CTQContext ctqContext);
        void StartTerminatingCallSession();
        void EndSession();
        bool IsVideoPublishingEnabled { get; set; }
        bool IsAudioPublishingEnabled { get; set; }
        bool IsVideoSubscriptionEnabled { get; set; }
        bool IsAudioSubscriptionEnabled { get; set; }
        /// <summary>
        /// Read-only, unlike the four switches above.
        /// </summary>
        bool IsSubscriberVideoEnabled { get; }
        SytaliaNetStat SubscriberVideoStat { get; }
        SytaliaNetStat SubscriberAudioStat { get; }
        void SwapCamera();
        /// <summary>
        /// Attaches a platform view object as the container for one of the streams, chosen by
        /// myStream.
        /// </summary>
        void SetStreamContainer(object container, bool myStream);
        void SendHoldingSignal(bool status);
    }
}
