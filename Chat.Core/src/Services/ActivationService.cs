/*
 * Turns incoming call messages, downloaded message batches and push notifications into navigation
 * to the call screen, and starts outgoing calls. The constructor subscribes three handlers that
 * the messenger runs on thread-pool threads, so they can overlap with each other and with the UI.
 * Incoming requests end in HandleIncomingCallRequest, which checks that no call is busy, that the
 * request is at most 30 minutes old, that its JSON body parses and that the server still knows the
 * call, before opening CallViewModel. A group id parked in PendingCallToActivate is consumed
 * later, either when the matching push arrives or when an eligible active view model asks for it.
 * _syncRoot guards the check-and-set of _callService.IsActive between incoming and outgoing calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.Plugins.PictureChooser;
using Cirrious.MvvmCross.ViewModels;
using Newtonsoft.Json;
using Chat.Core.ViewModels;
using Chat.Core.Resources;

namespace Chat.Core.Services
{
	public class ActivationService : MvxNavigatingObject, IActivationService
	{
		private readonly IMvxMessenger _messenger;
		private readonly ICallService _callService;
		private readonly IChatService _chatService;
	    private readonly ICallAgService _callAgService;
	    private readonly INativeCallCenterService _nativeCallService;

		/// <summary>
		/// The tokens are kept in fields because MvvmCross messenger subscriptions are weak by
		/// default and end once their token is collected.
		/// </summary>
		private readonly MvxSubscriptionToken _pushNotificationMessageToken;
		private readonly MvxSubscriptionToken _receivedMessageToken;
		private readonly MvxSubscriptionToken _messageDownloadedMessage;

		private readonly object _syncRoot = new object();

		public ActivationService(IMvxMessenger messenger, ICallService callService, IChatService chatService, 
			INativeCallCenterService nativeCallService,ICallAgService callAgService)
		{
			_messenger = messenger;
			_callService = callService;
			_chatService = chatService;
		    _nativeCallService = nativeCallService;
		    _callAgService = callAgService;

            _receivedMessageToken = _messenger.SubscribeOnThreadPoolThread<MessageReceivedMessage>(OnMessageReceivedMessage);
            _pushNotificationMessageToken = _messenger.SubscribeOnThreadPoolThread<PushNotificationReceivedMessage>(OnPushNotificationReceivedMessage);
            _messageDownloadedMessage = _messenger.SubscribeOnThreadPoolThread<MessageDownloadedMessage>(OnMessageDownloadedMessage);
		}

		/// <summary>
		/// Not read anywhere in this class except by PushInProgress, which also clears it.
		/// </summary>
		public int? PendingChatToActivate { get; set; }

		/// <summary>
		/// Holds a group id; the pending request is handled through the group-id overload of
		/// HandleIncomingCallRequest.
		/// </summary>
		public int? PendingCallToActivate { get; set; }

		/// <summary>
		/// Exact view model types on which a pending call from a push is not shown, such as startup
		/// and login screens or an already open call.
		/// </summary>
		private readonly List<Type> _pushCallActivationNotAllowedFromViews = new List<Type> { typeof(SplashViewModel), typeof (LoginViewModel), typeof(SignupViewModel), typeof(CallViewModel), typeof(PasscodeViewModel) };
		/// <summary>
		/// Returns true when a pending call id existed and was consumed; the request itself runs
		/// without being awaited, so true does not mean the call screen opened.
		/// </summary>
		public bool CheckPendingCallToActivateFromPush(BaseViewModel activeVM)
		{
			if (!CanActivateForCall(activeVM))
				return false;
			if (!activeVM.IsActive)
				return false;
			return CheckPendingCallToActivateFromPushInternal();
		}

		private bool CanActivateForCall(MvxViewModel activeVM)
	    {
		    if (activeVM == null)
			    return false;
			// Matches exact runtime types only, so a subclass of a listed view model is still
			// allowed.
			return !_pushCallActivationNotAllowedFromViews.Contains(activeVM.GetType());
	    }

	    private bool CheckPendingCallToActivateFromPushInternal()
		{
			var id = PendingCallToActivate;
			if (id != null)
			{
				// The id is cleared before the request starts, so a later check finds nothing to
				// handle for it.
				PendingCallToActivate = null;
			    HandleIncomingCallRequest(id.Value).NoWarning();
				return true;
			}
			return false;
		}

		private async void OnMessageDownloadedMessage(MessageDownloadedMessage msg)
		{
			if (msg.Messages == null || msg.Messages.Count == 0)
				return;

			Mvx.TaggedTrace("[ActSrvc]", "OnMessageDownloadedMessage is processing [{0}] messages", msg.Messages.Count);

			// Only the newest call message from another sender in the batch is handled; e.g. calls
			// sent at 100 and 200 in one batch lead to handling only the one at 200.
			var callMessage = msg.Messages
				.Where(m => (m.ContentType == ContentType.CallAudio || m.ContentType == ContentType.CallVideo) && m.Sender != Settings.Me)
				.OrderByDescending(m => m.SentAt)
				.FirstOrDefault();
			if (callMessage == null)
				return;
			var handled = await HandleIncomingCallRequest(callMessage);

			Mvx.TaggedTrace("[ActSrvc]", "OnMessageDownloadedMessage for message {0} handled new call with result {1}", callMessage.Id, handled);
		}

		private void OnMessageReceivedMessage(MessageReceivedMessage receivedMessage)
		{
            // Live messages are ignored while the app is not active.
            if(!Settings.AppIsActive)
                return;
			
			var message = receivedMessage.Message;
			if (message.ContentType == ContentType.CallVideo || message.ContentType == ContentType.CallAudio)
			{
				Mvx.TaggedTrace("[ActSrvc]", "OnMessageReceivedMessage is processing [{0}] message", receivedMessage.Message.Id);
				CallResponseType type;
				// A call from someone else starts incoming handling and publishes StartIncoming;
				// the user's own call message only publishes ReceiveMessageId. The publish happens
				// whatever the handling result, since that task is not awaited.
				if (message.Sender != Settings.Me)
				{
					type = CallResponseType.StartIncoming;
                    HandleIncomingCallRequest(message).NoWarning();
				}
				else
				{
					type = CallResponseType.ReceiveMessageId;
				}
				var videoCallMessage = new VideoCallMessage (this, message, message.Id, type);
				_messenger.Publish (videoCallMessage);
			}
		}

        private void OnPushNotificationReceivedMessage(PushNotificationReceivedMessage pushMessage)
		{
			Mvx.TaggedTrace("[ActSrvc]", "OnPushNotificationReceivedMessage is processing [{0}] group", pushMessage.PushLinkedGroupId);
			// Runs only when the push concerns the same group as the parked call.
			if (PendingCallToActivate != null && pushMessage.PushLinkedGroupId == PendingCallToActivate)
            {
				CheckPendingCallToActivateFromPushInternal();
            }
		}

		private async System.Threading.Tasks.Task<bool> HandleIncomingCallRequest(int groupId)
		{
			var groupResp = await _chatService.GetGroupAsync(groupId);
			if (groupResp == null)
			{
				return false;
			}

			var group = groupResp.Convert();

            // When the group's last message is already the active call, the request counts as
            // handled and no second call screen opens.
            if (Mvx.Resolve<ICallAgService>().CheckActiveCall(group.LastMessage))
                return true;

			return await HandleIncomingCallRequest(group.LastMessage);
		}

		private async System.Threading.Tasks.Task<bool> HandleIncomingCallRequest(Message message)
		{
			// Early check before any network work; it is repeated under the lock below because the
			// awaits in between let another request claim the call first.
			if (!CanAcceptCall(message.Id))
			{
				return false;
			}

			var sent = message.SentAt.FromUnixTime();

			// A request sent 31 minutes ago is rejected; one sent exactly 30 minutes ago still
			// passes.
			if ((DateTime.UtcNow - sent).TotalMinutes > 30.00)
				return false;

			var isvideoCall = message.ContentType == ContentType.CallVideo;

			VideoCallSytaLiaObject callInfo;
			try
			{
				callInfo = JsonConvert.DeserializeObject<VideoCallSytaLiaObject>(message.Body);
			}
			catch (JsonException e)
			{
				Mvx.TaggedTrace("[ActSrvc]", "Couldn't accept incoming call request with message body = [{0}]", message.Body);
				return false;
			}
			// A body of the JSON literal null deserializes to null rather than throwing, so it is
			// rejected here.
			if (callInfo == null)
			{
				return false;
			}
			
			var exists = await _callService.CheckIfExistsCall(callInfo.session, message.Id);
			if (!exists)
			{
				Mvx.TaggedTrace("[ActSrvc]", "Call request wasn't found or expired. Session = {0}. Message = {1}", callInfo.session, message.Id);
				return false;
			}

		    // Checking and setting IsActive together under the lock means two requests cannot both
		    // pass the check before either marks the call active.
		    lock (_syncRoot)
		    {
		        if (!CanAcceptCall(message.Id)) return false;
		        _callService.IsActive = true;
		    }

		    // startCall false tells the call screen to answer an existing session with the key,
		    // session and token from the message body.
		    var callViewModel = new
		    {
		        startCall = false,
		        videoEnabled = isvideoCall,
		        groupId = message.GroupId,
		        messageId = message.Id,
		        apiKey = callInfo.key,
		        sessionId = callInfo.session,
		        userToken = callInfo.token,
		    };
			ShowViewModel<CallViewModel>(callViewModel);
			return true;
		}


		/// <summary>
		/// Returns false and shows a dialog when another phone or app call is active; otherwise
		/// marks the call active and opens the call screen.
		/// </summary>
		public bool StartNewCall(int groupId, bool isVideoCall)
		{
            lock (_syncRoot)
            {
                if (!CanStartCall(groupId)) return false;
                _callService.IsActive = true;
            }            
            // No message or session exists yet for an outgoing call, so those values are empty.
            var callViewModel = new
            {
                startCall = true,
                videoEnabled = isVideoCall,
                groupId = groupId,
                messageId = string.Empty,
                apiKey = string.Empty,
                sessionId = string.Empty,
                userToken = string.Empty,
            };
            ShowViewModel<CallViewModel>(callViewModel);
			return true;
		}
        private bool CanStartCall(int groupId)
        {
            string errorMsg = string.Format("Couldn't start a call for the group {0} because another {1} call {2} is in progress",
                groupId, _nativeCallService.IsNativeCallActive ? "phone" : "telemedicine", _callService.ActiveCallId);

            return CanStartOrAcceptCall(errorMsg, true);
        }

        private bool CanAcceptCall(string messageId)
        {
	        var errorMsg = string.Format("Call request {0} was received but another {1} call {2} is in progress.",
                messageId, _nativeCallService.IsNativeCallActive ? "phone" : "telemedicine", _callService.ActiveCallId);

            return CanStartOrAcceptCall(errorMsg);
        }

        private bool CanStartOrAcceptCall(string errorMsg, bool interactive = false)
        {
            // Busy when either a native phone call or an app call is active; only the interactive
            // path, used for outgoing calls, also shows a dialog.
            bool canStart = !_nativeCallService.IsNativeCallActive && !_callService.IsActive;
            if (!canStart)
            {
                Mvx.TaggedTrace("[ActSrvc]", errorMsg);

                if (interactive)
                {
                    Mvx.Resolve<IDialogService>().Show(errorMsg, "Information");
                }
            }
            return canStart;
        }
		
		public bool PushInProgress {
			get {
				// An absent id becomes -1, so only positive ids count as pending; an id of 0
				// counts as none.
				int pendingCallId = PendingCallToActivate ?? -1;
				int pendingChatId = PendingChatToActivate ?? -1;
				return pendingCallId > 0 || pendingChatId > 0; 
			}
			// Only false is accepted: true throws ArgumentException, and false clears both pending
			// ids.
			set {
                
				// Can set only to false
                if (value)
                {
					throw new ArgumentException("Can't set Push value");
                }
					
				PendingCallToActivate = null;
				PendingChatToActivate = null;
			}
		}
	}
}
