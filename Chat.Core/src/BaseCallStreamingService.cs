/*
 * Holds the state shared by call-streaming back ends: session credentials, flags for publishing
 * and subscribing to audio and video, and the hold state, while subclasses do the streaming
 * through the abstract hooks. Each flag setter ignores values that are already set, so a hook runs
 * only on a real change. InitNewSession stores the credentials and callbacks for a call;
 * EndSession clears them and switches every flag off, which fires the hooks of flags that were on,
 * and Dispose just calls EndSession. Audio-device failure messages from the messenger are shown in
 * an error dialog.
 */
using Chat.Core.Helpers.Telemetry;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;
using System;
using System.Runtime.CompilerServices;

namespace Chat.Core
{
	public abstract class BaseCallStreamingService : ICallStreamingService, IDisposable
	{
		public const string HoldSignalType = "hold";

		protected string _apiKey;
		protected string _sessionId;
		protected string _userToken;

		protected bool _subscriberConnected;
		protected bool _sessionTerminationIsInProgress;

		/// <summary>
		/// Lock object for subclasses; this class does not lock on it.
		/// </summary>
		protected object _syncRoot = new object();

		/// <summary>
		/// Resolved when the object is built, so the IoC container must already be set up.
		/// </summary>
		protected ISoundService _soundService = Mvx.Resolve<ISoundService>();
		protected IMvxMessenger _messenger = Mvx.Resolve<IMvxMessenger>();

		private MvxSubscriptionToken _failureToken;

		/// <summary>
		/// Callback passed to InitNewSession; this class only stores it.
		/// </summary>
		protected Action<bool> _doOnHold;

		/// <summary>
		/// Publishing state saved by OnHoldingChanged when a hold starts, so it can be restored
		/// when the hold ends.
		/// </summary>
		protected bool _videoPublishingBeforeHolding;
		protected bool _audioPublishingBeforeHolding;
		protected bool _holdingCall;

		protected CTQContext _ctqContext;

		protected BaseCallStreamingService()
		{
			_failureToken = _messenger.Subscribe<SytaliaAudioDeviceFailedMessage>(OnHandleAudioFailureMessage);
		}

		public virtual void InitNewSession(string apiKey, string sessionId, string userToken, Action<bool> onHold, CTQContext ctqContext)
		{
			_apiKey = apiKey;
			_sessionId = sessionId;
			_userToken = userToken;
			_doOnHold = onHold;
			_ctqContext = ctqContext;
		}

		public virtual void StartTerminatingCallSession()
		{
			// Only sets the flag; subclasses read it.
			_sessionTerminationIsInProgress = true;
		}

		public virtual void EndSession()
		{
			_apiKey = null;
			_sessionId = null;
			_userToken = null;
			// Each of these goes through its setter, so hooks run for flags that were on;
			// DebugInfo publishes DebugInfoUpdated only if it was not already null.
			IsVideoPublishingEnabled = false;
			IsAudioPublishingEnabled = false;
			IsVideoSubscriptionEnabled = false;
			IsAudioSubscriptionEnabled = false;
			IsSubscriberVideoEnabled = false;
			DebugInfo = null;
			_subscriberConnected = false;
		}

		private bool _isVideoPublishingEnabled;
		public bool IsVideoPublishingEnabled 
		{
			get { return _isVideoPublishingEnabled; }
			set
			{
				if (_isVideoPublishingEnabled == value)
					return;
				_isVideoPublishingEnabled = value;
				OnVideoPublishingChanged();
			}
		}

		private bool _isAudioPublishingEnabled;
		public bool IsAudioPublishingEnabled
		{
			get { return _isAudioPublishingEnabled; }
			set
			{
				if (_isAudioPublishingEnabled == value)
					return;
				_isAudioPublishingEnabled = value;
				OnAudioPublishingChanged();
			}
		}

		private bool _isVideoSubscriptionEnabled;
		public bool IsVideoSubscriptionEnabled 
		{
			get { return _isVideoSubscriptionEnabled; }
			set
			{
				if (_isVideoSubscriptionEnabled == value)
					return;
				_isVideoSubscriptionEnabled = value;
				OnVideoSubscriptionChanged();
			}
		}

		private bool _isAudioSubscriptionEnabled;
		public bool IsAudioSubscriptionEnabled 
		{
			get { return _isAudioSubscriptionEnabled; }
			set
			{
				if (_isAudioSubscriptionEnabled == value)
					return;
				_isAudioSubscriptionEnabled = value;
				OnAudioSubscriptionChanged();
			}
		}

		private bool _isSubscriberVideoEnabled;
		public bool IsSubscriberVideoEnabled
		{
			get { return _isSubscriberVideoEnabled; }
			// Only subclasses can change this; the change is published as VideoChanged.
			protected set
			{
				if (_isSubscriberVideoEnabled == value)
					return;
				_isSubscriberVideoEnabled = value;
				OnSubscriberVideoChanged();
			}
		}

		public virtual SytaliaNetStat SubscriberVideoStat { get; set; }
		public virtual SytaliaNetStat SubscriberAudioStat { get; set; }

		protected virtual void OnSubscriberVideoChanged()
		{
			_messenger.Publish<CallStreamingStateChangedMessage>(new CallStreamingStateChangedMessage(this, StreamingState.VideoChanged));

			Mvx.TaggedTrace("[BCSS]", "On subcriber video {0}", _isSubscriberVideoEnabled ? "ON" : "OFF");
		}

		protected abstract void OnVideoPublishingChanged();
		protected abstract void OnAudioPublishingChanged();
		protected abstract void OnVideoSubscriptionChanged();
		protected abstract void OnAudioSubscriptionChanged();

		public abstract void SwapCamera();

		public void Dispose()
		{
			EndSession();
		}

		private string _debugInfo;
		public string DebugInfo
		{
			get { return _debugInfo; }
			set
			{
				if (_debugInfo == value)
					return;
				_debugInfo = value;
				// Published only when the text actually changes.
				_messenger.Publish<CallStreamingStateChangedMessage>(new CallStreamingStateChangedMessage(this, StreamingState.DebugInfoUpdated));
			}
		}

		public virtual void DumpDebugInfo([CallerMemberName] string callerName = null)
		{
		}

		public abstract void SetStreamContainer(object container, bool myStream);

		private void OnHandleAudioFailureMessage(SytaliaAudioDeviceFailedMessage msg)
		{
			var dialogService = Mvx.Resolve<IDialogService>();

			dialogService.Show(msg.Error, "Error");
		}

		/// <summary>
		/// Does nothing by default; subclasses override it to send the hold state.
		/// </summary>
		public virtual void SendHoldingSignal(bool status)
		{

		}

		protected void OnHoldingChanged(bool holding)
		{
			// If called with true twice in a row, the second call saves the already-cleared false
			// values, so ending the hold then leaves publishing off.
			if (holding)
			{
				_audioPublishingBeforeHolding = IsAudioPublishingEnabled;
				_videoPublishingBeforeHolding = IsVideoPublishingEnabled;

				// Assignment goes right to left: video is turned off first, then audio, and their
				// hooks run in that order.
				IsAudioPublishingEnabled = IsVideoPublishingEnabled = false;
			}
			else
			{
				IsAudioPublishingEnabled = _audioPublishingBeforeHolding;
				IsVideoPublishingEnabled = _videoPublishingBeforeHolding;
			}
		}
	}

}
