/*
 * Places, accepts, ends and checks audio or video calls through server endpoints, and holds local
 * call state. RequestCall gets a new session from the server, keeps the caller's token, and sends
 * an encrypted call message carrying the recipient token to the group through the sender service.
 * The accept, end and existence calls post the session and message id as JSON. Setting IsActive
 * switches the audio session between recording-ready and stopped, and clearing it also drops
 * ActiveCallId.
 */
using System;
using System.Threading.Tasks;

using Cirrious.MvvmCross.ViewModels;
using Chat.Core.Helpers;
using Chat.Core.Helpers.Telemetry;
using Chat.Core.Interfaces;
using Chat.Core.Model;
using Newtonsoft.Json;
using Cirrious.CrossCore;

namespace Chat.Core.Services
{
    public class CallService : MvxNavigatingObject, ICallService
    {
        private readonly INetService _netService;
        private readonly ISenderService _senderService;
        private ISoundService _soundService;
        private bool _isActive;
        private CallState _currentCallState;

        public CallService(INetService netService, ISenderService senderService)
        {
            _netService = netService;
            _senderService = senderService;
        }

        /// <summary>
        /// Resolved on first use rather than injected, and cached after that.
        /// </summary>
        protected ISoundService SoundService
        {
            get {
                return _soundService ?? (_soundService = Mvx.Resolve<ISoundService>());
            }
        }

        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                // The audio session changes only on a real transition, but ActiveCallId is cleared
                // on every false assignment, even when the service was already inactive.
                if (_isActive != value)
                {
                    if (value)
                    {
                        SoundService.StopAudioMessageRecording();
                        SoundService.PrepareForRecording();
                    }
                    else
                    {
                        SoundService.StopAudioSession(true);
                    }
                }
                _isActive = value;
                if (!value)
                {
                    ActiveCallId = null;
                }
            }
        }

        public bool CallPreAccepted { get; set; }

        public CallState CurrentCallState
        {
            get { return _currentCallState; }
            set
            {
                if (_currentCallState == value)
                {
                    return;
                }
                _currentCallState = value;
            }
        }

        public string ActiveCallId { get; set; }

        /// <summary>
        /// Returns null when the server gives no session; otherwise it returns the caller's session
        /// object after the call message has been sent to the group.
        /// </summary>
        public async Task<VideoCallSytaLiaObject> RequestCall(Group group, CallType callType, CTQContext ctqContext)
        {
            Mvx.TaggedTrace("[CallSrv]", "RequestCall");
            // The partial is ended only after a non-null response, so on failure it remains open.
            ctqContext.AddCTQPartial(CTQ.Partials.RequestCallSession, isStart: true);

            // The new-session request is posted with an empty body.
            var sytaLiaResponse = await _netService.PostServerStringGetObjectAsync<VideoCallResponseRoot>(ChatConstants.VideoCallRequestNew, string.Empty);
            if (sytaLiaResponse == null)
            {
                Mvx.TaggedTrace("[CallSrv]", "Failed to created a new session");
                return null;
            }
            ctqContext.EndCTQPartial(CTQ.Partials.RequestCallSession);

            // The caller's object keeps its own token and the recipient token, which is used just
            // below.
            var sytaLiaObject = new VideoCallSytaLiaObject()
            {
                session = sytaLiaResponse.video.session,
                token = sytaLiaResponse.video.token,
                recipient_token = sytaLiaResponse.video.recipient_token,
                key = sytaLiaResponse.video.key
            };
            Mvx.TaggedTrace("[CallSrv]", "New session: {0}", sytaLiaObject.session);
            Log("RequestCall", sytaLiaObject);

            // Only CallType.Video maps to call_video; any other type sends call_audio.
            var callMessageContentType = callType == CallType.Video ? "call_video" : "call_audio";
            // The other participant receives the recipient token in its token field and no
            // recipient token, so it never sees the caller's token.
            var sytaliaObjectForOtherParticipant = new VideoCallSytaLiaObject()
            {
                key = sytaLiaObject.key,
                session = sytaLiaObject.session,
                token = sytaLiaObject.recipient_token
            };
            // Awaited, so a send failure surfaces to the caller as an exception after the server
            // session already exists.
            await SendCallMessageAsync(callMessageContentType, group, sytaliaObjectForOtherParticipant);

            Mvx.TaggedTrace("[CallSrv]", "Video/Audio message sent to user");
            return sytaLiaObject;
        }

        /// <summary>
        /// Returns null when the accept request yields no response; the result carries no recipient
        /// token.
        /// </summary>
        public async Task<VideoCallSytaLiaObject> RequestAcceptCall(string session, string messageId)
        {
            var actionJsonRoot = new VideoCallActionJsonRoot()
            {
                video = new VideoCallActionJson()
                {
                    session = session,
                    message = messageId
                }
            };

            var body = JsonConvert.SerializeObject(actionJsonRoot);

            var sytaLiaResponse = await _netService.PostServerStringGetObjectAsync<VideoCallResponseRoot>(ChatConstants.VideoCallAccept, body);
            if (sytaLiaResponse == null) return null;

            var sytaLiaObject = new VideoCallSytaLiaObject()
            {
                session = sytaLiaResponse.video.session,
                token = sytaLiaResponse.video.token,
                key = sytaLiaResponse.video.key
            };
            Log("RequestAcceptCall", sytaLiaObject);
            return sytaLiaObject;
        }

        /// <summary>
        /// The server result is only traced. The pre-accepted flag is cleared and sound stopped
        /// whether or not the decline succeeded.
        /// </summary>
        public async Task RequestEndCall(string session, string messageId)
        {
            var actionJsonRoot = new VideoCallActionJsonRoot()
            {
                video = new VideoCallActionJson()
                {
                    session = session,
                    message = messageId
                }
            };

            var body = JsonConvert.SerializeObject(actionJsonRoot);

            var success = await _netService.PostServerStringGetIfSucceedAsync(ChatConstants.VideoCallDecline, body);
            Mvx.TaggedTrace("CallSrv", "RequestEndCall: " + success.ToString());
            Mvx.TaggedTrace("CallSrv", "Removing pre-accepted flag.");
            CallPreAccepted = false;
            SoundService.StopSound();
        }

        /// <summary>
        /// Returns the server's success flag for a session and message pair.
        /// </summary>
        public async Task<bool> CheckIfExistsCall(string session, string messageId)
        {
            var actionJsonRoot = new VideoCallActionJsonRoot()
            {
                video = new VideoCallActionJson()
                {
                    session = session,
                    message = messageId
                }
            };
            var body = JsonConvert.SerializeObject(actionJsonRoot);
            var success = await _netService.PostServerStringGetIfSucceedAsync(ChatConstants.VideoCallCheckIfExists, body);
            Mvx.TaggedTrace("[CallSrv]", "CheckIfExistsCall: " + success.ToString());

            return success;
        }

        /// <summary>
        /// Serialization, encryption and sending run on a thread-pool task that is awaited, so
        /// exceptions from it reach the caller.
        /// </summary>
        private async Task SendCallMessageAsync(string contentType, Group group, VideoCallSytaLiaObject callInfo)
        {
            await TaskEx.Run(async () =>
            {
                var callInfoJson = JsonConvert.SerializeObject(callInfo);

                // Encrypted with the group's shared key, so only holders of that key can read the
                // session and token.
                var encryptedContent = Settings.AesEncryptAsString(callInfoJson, group.SharedKey);

                var messageToSend = JsonConvert.SerializeObject(new SendMessageRootObject()
                {
                    message = new SendMessage()
                    {
                        id = Guid.NewGuid().ToString("D"),
                        group_id = group.Id,
                        content_type = contentType,
                        content = encryptedContent
                    }
                }, JsonSettings.DefaultSerializationSettings);

                await _senderService.SendSimpleMessageAsync(messageToSend);
            });
        }

        /// <summary>
        /// When a token is present it is traced as ***; session and key are traced as they are.
        /// </summary>
        private void Log(string tag, VideoCallSytaLiaObject sytaLiaObject)
        {
            Mvx.TaggedTrace("[CallSrv]", "-----{0}-----", tag);

            if (sytaLiaObject != null)
            {
                Mvx.TaggedTrace("[CallSrv]", $"session: " + sytaLiaObject.session);
                Mvx.TaggedTrace("[CallSrv]", $"token: " + (string.IsNullOrEmpty(sytaLiaObject.token) ? "" : "***"));
                Mvx.TaggedTrace("[CallSrv]", $"key: " + sytaLiaObject.key);
            }

            Mvx.TaggedTrace("[CallSrv]", "-------------");
        }
    }
}
