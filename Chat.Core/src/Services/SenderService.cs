/*
 * Queues outgoing chat messages and drives their delivery over a web socket, while routing every
 * incoming socket message to the rest of the app. Two background loops share the text and media
 * queues under _serviceLock. The sender loop peeks the head of each queue and tries it. The
 * control loop watches the text head for a missing server echo and retries or fails it. A text
 * entry leaves the queue when its echo arrives in HandleMessageMessage, when it is removed by id,
 * or when it finally fails. Media heads are handed to the Rex service and move to the text queue
 * on success. Socket loss is handled by a ping probe and then a bounded close-and-reopen cycle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;
using Chat.Core.Resources;
using Cirrious.MvvmCross.Plugins.Messenger;
using Newtonsoft.Json;
using Cirrious.CrossCore.Core;
using Chat.Core.Helpers.Telemetry;

namespace Chat.Core.Services
{
	/// <summary>
	/// Load must be called to start the loops. Unload stops them and closes the socket. Queued work
	/// survives an Unload, and a later Enqueue restarts the loops.
	/// </summary>
	internal class SenderService : MvxAllThreadDispatchingObject, ISenderService
	{
		public const int SentMessagesThreshold = 20;

		/// <summary>
		/// Prefix on every trace and error line this class writes, so its output can be filtered.
		/// </summary>
		private const string TraceTag = "[SndS]";

		/// <summary>
		/// Kept in a field so the subscription stays alive for the lifetime of the service.
		/// </summary>
		private MvxSubscriptionToken _messageDownloadedMessage;
		private MvxSubscriptionToken _systemMessageReceivedToken;

		private readonly INetService _netService;
		private readonly IWebSocketService _webSocketService;
		private readonly IDataService _dataService;
		private readonly IMvxMessenger _messenger;
		private readonly IDeviceService _deviceService;
		private readonly IStoreService _storeService;
		private readonly IPolicyManagerService _policyService;
		private IDownloadService _downloadService;
		private IRexService _rexService;

		/// <summary>
		/// Static state for the administrator-only path in SendThroughWebSocket. It holds the last
		/// body seen and how many sends of that body are still to be skipped.
		/// </summary>
		private static string _lastMsg = string.Empty;
		private static int _numberOfFailures = 0;

		/// <summary>
		/// Both flags start true, so the first Load starts both loops. Each loop's task sets its
		/// flag back to true when the loop exits, and LoopRestartRequired reads that.
		/// </summary>
		private bool _unloadSender = true;
		private bool _unloadControl = true;

		/// <summary>
		/// Static, so every instance shares it. True only while CloseAndReconnectSocket runs; it
		/// feeds NetWorkProblems and stops duplicate reconnects.
		/// </summary>
		private static bool _socketIsConnecting;

		/// <summary>
		/// Auto-reset events that wake the sender loop and the control loop before their timeouts;
		/// Unload sets both to end the loops at once.
		/// </summary>
		private readonly AutoResetEvent _senderWait = new AutoResetEvent(false);
		private readonly AutoResetEvent _controlWait = new AutoResetEvent(false);

		/// <summary>
		/// Text and media sends wait in separate queues so a slow upload doesn't hold back text.
		/// Only _serviceLock guards them.
		/// </summary>
		private readonly SenderQueue _tasks;
		private readonly SenderQueue _mediaTasks;
		private readonly object _serviceLock = new object(); // this private members can be accessed from multiple threads
		/// <summary>
		/// Group ids whose send failed after the last retry. They are downloaded again on the next
		/// socket open, and the list is guarded by _reloadLock.
		/// </summary>
		private readonly List<int> _groupsToReload;
		private readonly object _reloadLock = new object();
		/// <summary>
		/// Manual-reset event that other callers of CloseAndReconnectSocket block on until the
		/// reconnect in progress finishes.
		/// </summary>
		private readonly ManualResetEvent _mreSocketReconnecting = new ManualResetEvent(false);
		/// <summary>
		/// Reset before each ping and set when a "ping" system reply arrives, so
		/// MakeSureSocketIsConnected can wait for a pong.
		/// </summary>
		private readonly ManualResetEvent _mreWaitingForPong = new ManualResetEvent(false);

		/// <summary>
		/// Counts incoming-message publishes handed to the thread pool and not yet done. It is used
		/// only for a trace line.
		/// </summary>
		private int _sendingToUiThreadCount;

		/// <summary>
		/// Wires the socket events, network changes and messenger subscriptions. It doesn't
		/// connect; that happens in Load.
		/// </summary>
		public SenderService(IWebSocketService webSocketService, IDataService dataService,
			IMvxMessenger messenger, IDeviceService deviceService, INetService netService,
			IStoreService storeService, IPolicyManagerService policyService)
		{
			_webSocketService = webSocketService;
			_dataService = dataService;
			_messenger = messenger;
			_deviceService = deviceService;
			_netService = netService;
			_storeService = storeService;
			_policyService = policyService;

			_tasks = new SenderQueue();
			_mediaTasks = new SenderQueue();
			_groupsToReload = new List<int>();

			_webSocketService.Opened += WebSocketServiceOpened;
			_webSocketService.Error += WebSocketServiceError;
			_webSocketService.Closed += WebSocketServiceClosed;
			_webSocketService.MessageReceived += WebSocketServiceMessageReceived;

			// Network changes arrive from the chat service; ConnectionStateChanged reconnects or
			// stops the socket.
			Mvx.Resolve<IChatService>().ConnectionChanged += ConnectionStateChanged;

			_messageDownloadedMessage = _messenger.Subscribe<MessageDownloadedMessage>(OnMessageDownloadedMessage);

			// systemMessageReceived token is stored in a field so to avoid the GC
			_systemMessageReceivedToken = messenger.SubscribeOnThreadPoolThread<SystemMessageReceived>(OnSystemMessageReceivedMessage);
		}

		/// <summary>
		/// True while a reconnect is running or a network blackout is going on. The sender loop
		/// then idles and retry accounting holds off.
		/// </summary>
		public bool NetWorkProblems
		{
			get
			{
				return _socketIsConnecting || ChatService.NetworkBlackoutInProgress;
			}
		}

		/// <summary>
		/// Starts the sender loop (once, after requeuing stored pending messages) and the control
		/// loop (whenever it has exited), then triggers a connection attempt.
		/// </summary>
		public void Load()
		{
			Mvx.TaggedTrace(TraceTag, "Load()");

			// task started only once at the begining of the app
			if (_unloadSender)
			{
				// Cleared before requeuing, so the synchronous Enqueue calls below don't start a
				// second sender loop. They can still start the control loop if it is unloaded.
				_unloadSender = false;

				// requeue pending messages
				var pendingMessages = _dataService.GetPendingMessages();

				// Each stored pending message is first removed from its queue by id. RetrySend
				// then puts it back, so a message never sits twice in a queue.
				foreach (var item in pendingMessages)
				{
					if (item.ContentType.IsMedia())
					{
						if (_mediaTasks.HasMessage(item.Id))
							_mediaTasks.RemoveById(item.Id);
					}
					else
					{
						if (_tasks.HasMessage(item.Id))
							_tasks.RemoveById(item.Id);
					}

					// shouldAddNow is true, so each message is queued on this thread before the
					// sender loop starts.
					RetrySend(item, null, true);
				}

				// If the loop ends, by Unload or an escaped exception, the flag goes back to true
				// and the next Enqueue or Load starts it again.
				ExtensionMethods.NoWarning(Task.Run(() =>
				{
					try
					{
						RunSenderLoop();
					}
					catch (Exception ex)
					{
						Mvx.TaggedError(TraceTag, "RunSenderLoop exited with {0}", ex);
					}

					_unloadSender = true;
				}));

				// try to connect
				ExtensionMethods.NoWarning(ConnectToChat());
			}

			// The control loop is started on its own because it can exit without the sender loop
			// exiting.
			if (_unloadControl)
			{
				_unloadControl = false;

				ExtensionMethods.NoWarning(Task.Run(() =>
					{
						try
						{
							RunControlLoop();
						}
						catch (Exception ex)
						{
							Mvx.TaggedError(TraceTag, "RunControlLoop exited with {0}", ex);
						}

						_unloadControl = true;
					}));
			}

			// try to connect
			ExtensionMethods.NoWarning(ConnectToChat());
		}

		public void StopWebSocket()
		{
			Mvx.TaggedTrace(TraceTag, "StopWebSocket()");
			_webSocketService.Deactivate();
		}

		/// <summary>
		/// Sets the unload flags and then signals both events, so each loop sees the flag as soon
		/// as it wakes instead of after a 3 s or 2.5 s timeout.
		/// </summary>
		public void Unload()
		{
			Mvx.TaggedTrace(TraceTag, "Unload()");

			StopWebSocket();

			_unloadSender = true;
			_unloadControl = true;

			_senderWait.Set();
			_controlWait.Set();
		}

		private bool LoopRestartRequired()
		{
			return _unloadSender || _unloadControl;
		}

		/// <summary>
		/// The caller's member name and file path are filled in by the compiler and used only in
		/// the Enqueue trace.
		/// </summary>
		public void EnqueueText(SendMessageRootObject message, Group group, double sentAt, CTQContext ctqContext = null, [CallerMemberName] string callerName = "", [CallerFilePath] string sourceFilePath = "")
		{
			Enqueue(message, MessageState.PendingTextSend, group, sentAt, SendFake.SendNow, ctqContext, callerName, sourceFilePath);
		}

		/// <summary>
		/// Queues the same message twice. The PendingTextSend entry publishes the local copy to the
		/// UI now, and the PendindMediaSend entry publishes nothing at enqueue time. Enqueue routes
		/// each by MsgSender.IsMedia.
		/// </summary>
		public void EnqueueMedia(SendMessageRootObject message, Group group, double sentAt, CTQContext ctqContext = null, [CallerMemberName] string callerName = "", [CallerFilePath] string sourceFilePath = "")
		{
			Enqueue(message, MessageState.PendingTextSend, group, sentAt, SendFake.SendNow, ctqContext, callerName, sourceFilePath);
			Enqueue(message, MessageState.PendindMediaSend, group, sentAt, SendFake.NeverSend, ctqContext, callerName, sourceFilePath);
		}

		private void Enqueue(SendMessageRootObject message, MessageState state, Group group, double sentAt, SendFake sendFake, CTQContext ctqContext, string callerName, string sourceFilePath)
		{
			Enqueue(new MsgSender(message, state, group, sentAt), sendFake, false, callerName, sourceFilePath);
		}

		/// <summary>
		/// sendFake decides when the UI sees the local copy: SendNow on the caller's thread before
		/// queueing, SendOnThread inside the queued action, NeverSend not at all. With shouldAddNow
		/// false, the queueing runs on the thread pool.
		/// </summary>
		private void Enqueue(MsgSender msgSender, SendFake sendFake, bool shouldAddNow, string callerName, string sourceFilePath)
		{
			if (sendFake == SendFake.SendNow)
				SendFakeMessage(msgSender, true);

			Action process = () =>
				{
					if (sendFake == SendFake.SendOnThread)
						SendFakeMessage(msgSender, false);

					Mvx.TaggedTrace(TraceTag, "Enqueue for group {0} id {1}:'{4}' from {3}::{2}", msgSender.Message.GroupId, msgSender.Message.Id, callerName, DebuggingHelper.GetFileNameFromPath(sourceFilePath), msgSender.Message.Body);

					// before enqueueing we need to ensure that the Run Loop is active
					if (LoopRestartRequired())
						Load();

					// A text entry whose id is already queued is replaced in place, not added. It
					// keeps its position, so the sender loop sees the new state on its next pass.
					lock (_serviceLock)
					{
						if (msgSender.IsMedia)
						{
							_mediaTasks.Enqueue(msgSender);
						}
						else
						{
							// the only recevied 'Media' message that comes with the same
							// guid that the sent one is the Thumbnail uplodad one
							if (_tasks.HasMessage(msgSender.Id))
								_tasks.Replace(msgSender);
							else
								_tasks.Enqueue(msgSender);
						}
					}

					// Wakes the sender loop at once instead of after its 3 s timeout.
					_senderWait.Set();
				};

			if (shouldAddNow)
				process();
			else
				ExtensionMethods.NoWarning(Task.Run(process));
		}

		/// <summary>
		/// Removes the id from both queues, since a media message can have entries in each. This
		/// has no effect on a send already handed to the socket or to the Rex service.
		/// </summary>
		public void StopAndClearMessageSend(string messageId)
		{
			// this runs on a different thread since it manipulates the Task List
			// possible scenario if user tries to send a message from another view
			// when this is executing (task running?)

			Task.Run(
				() =>
					{
						bool isMessageRemoved = false;
						lock (_serviceLock)
						{                            
							if (_tasks.HasMessage(messageId))
							{
								_tasks.RemoveById(messageId);
								isMessageRemoved = true;
							}
                            
							if (_mediaTasks.HasMessage(messageId))
							{
								_mediaTasks.RemoveById(messageId);
								isMessageRemoved = true;
							}
						}
                        
						if (isMessageRemoved)
						{
							Mvx.TaggedTrace(TraceTag, "Msg id {0} msg removed from outbox", messageId);
						}
					});
		}

		public void RetrySend(Message msg, string key, bool shouldAddNow = false, [CallerMemberName] string callerName = "", [CallerFilePath] string sourceFilePath = "")
		{
			// Clears the message's sending state before a fresh MsgSender is built, so the retry
			// starts from a clean state; the UI update happens on the queueing thread.
			msg.ResetSendingValues();
			Enqueue(new MsgSender(msg, key), SendFake.SendOnThread, shouldAddNow, callerName, sourceFilePath);
		}

		/// <summary>
		/// Contains no await, so it runs synchronously and returns a completed task. An open socket
		/// is deactivated first, so every call starts a new connection.
		/// </summary>
		public async Task ConnectToChat()
		{
			if (_webSocketService.WebSocketState == WebSocketState.Open)
			{
				Mvx.TaggedError(TraceTag, "ConnectToChat: but socket was open, will try to close");
				_webSocketService.Deactivate();
			}

			_messenger.Publish(new ConnectionMessage(this, ConnectionMessageType.ConnectingToChat, "ConnectToChat"));
			_webSocketService.StartConnection(ChatConstants.WebSocketUrl);
			_webSocketService.StartOpen();
		}

		/// <summary>
		/// Called from the chat service's network-change event.
		/// </summary>
		private void ConnectionStateChanged(object sender, ConnectionChangedEventArgs e)
		{
			if (e.HasNetwork)
			{
				ExtensionMethods.NoWarning(ConnectToChat());
			}
			else
			{
				if (_webSocketService.IsActive)
				{
					StopWebSocket();
				}
			}
		}

		/// <summary>
		/// Runs until _unloadSender is set. Exceptions from one pass are logged and the loop
		/// continues.
		/// </summary>
		private void RunSenderLoop()
		{
			while (true)
			{
				try
				{
					while (true)
					{
						// The 3 s timeout makes the loop re-check the queues even when nobody sets
						// the event, which lets an entry whose retry timeout has elapsed be tried
						// again.
						_senderWait.WaitOne(3000);

						if (_unloadSender)
							break;

						// During a reconnect or blackout the inner loop keeps waiting even with
						// work queued, logging each 3 s tick.
						if (NetWorkProblems)
						{
							Mvx.TaggedTrace(TraceTag, "Waiting for network to be restored");
						}
						else
						{
							lock (_serviceLock)
							{
								if (_tasks.Count > 0)
									break;

								if (_mediaTasks.Count > 0)
									break;
							}
						}
					}

					// This is checked after the wait so that Unload, which sets the event, ends
					// the loop once work exists. An unload with both queues empty also leaves the
					// wait above.
					if (_unloadSender)
						break;

					// we need to peek outside the lock because, trysend blocks
					// till completion of the task
					MsgSender msgSenderText;
					MsgSender msgSenderMedia;
					lock (_serviceLock)
					{
						msgSenderText = _tasks.Peek();
						msgSenderMedia = _mediaTasks.Peek();
					}

					// text and media handling is independant
					TrySend(msgSenderText);
					// The peeked entries stay in their queues. TrySend skips any that are not
					// pending or whose timeout has not elapsed, so an entry waiting for its echo
					// is not sent twice.
					TrySend(msgSenderMedia);
				}
				catch (Exception e)
				{
					Mvx.TaggedError(TraceTag, "Sender loop got an error: '{0}", e);
				}
			}
		}

		/// <summary>
		/// Does nothing for a null, non-pending or not-yet-timed-out entry. Otherwise it marks the
		/// entry Working with TimeSent = now, so the control loop can measure the 2 s echo timeout
		/// from that point.
		/// </summary>
		private void TrySend(MsgSender msgSender)
		{
			if (msgSender != null && msgSender.Pending && msgSender.HasTimeoutElapsed)
			{
				msgSender.Message.State = msgSender.Message.State.Set(MessageState.Working);
				msgSender.TimeSent = DateTime.Now;

				// this flag can be set only once
				if (!msgSender.IsMedia)
					if (msgSender.ServerSending && !msgSender.Sending)
						msgSender.Message.State = msgSender.Message.State.Set(MessageState.Try1);

				// Publishes the updated state, including Working and any Try1 flag, so the UI
				// reflects the attempt.
				SendFakeMessage(msgSender, false);

				bool aborted = false;
				// when the queue is loaded from persistance we don't save the SharedKey
				if (StringHelper.IsNullOrEmpty(msgSender.SharedKey))
				{
					// If the group can no longer be found the message can't be encrypted. It is
					// failed and dequeued at once, and no send is attempted.
					Group group = _storeService.GetGroup(msgSender.Message.GroupId);

					if (group == null)
					{
						aborted = true;
						SetFailedAndDequeue(msgSender);
					}
					else
					{
						msgSender.SharedKey = group.SharedKey;
					}
				}

				if (!aborted)
				{
					// A media entry that hasn't reached its server-send step is given to the Rex
					// service, whose callbacks decide its fate. Everything else goes over the
					// socket.
					if (msgSender.IsMedia && !msgSender.ServerSending)
					{
						RexService.Enqueue(msgSender, RexServiceCallback, RexServiceCallbackError);
					}
					else
					{
						SendMessageToServer(msgSender);
					}
				}
			}
		}

		/// <summary>
		/// Checks only the text queue head. A head counts as timed out when it has Failed or is
		/// waiting for a server response, and more than 2 s have passed since TimeSent.
		/// </summary>
		private void RunControlLoop()
		{
			while (true)
			{
				try
				{
					// SendThroughWebSocket sets _controlWait after a send, so the check starts
					// soon after; the 2.5 s timeout keeps checking otherwise.
					_controlWait.WaitOne(2500);

					if (_unloadControl)
						break;

					bool wakeSender = false;
					var failedMessages = new List<MsgSender>();

					MsgSender peekedMsg;
					bool sendFake = false;
					bool needsReset = false;
					lock (_serviceLock)
					{
						peekedMsg = _tasks.Peek();

						// An empty queue, or a head that is neither Failed nor waiting for a
						// reply, skips the rest of this pass.
						if (peekedMsg == null || (!peekedMsg.Failed && !peekedMsg.WaitingServerResponse))
							continue;

						var now = DateTime.Now;
						var dif = now - peekedMsg.TimeSent;

						// Example: TimeSent 10:00:00.000 and now 10:00:02.500 give a dif of 2.5 s,
						// which is over 2 s, so the retry accounting runs.
						if (dif > TimeSpan.FromSeconds(2))
						{
							Mvx.TaggedTrace(TraceTag, "Timeout for {0}, sent {2:H:mm:ss.ffff}, now {1:H:mm:ss.ffff}, dif {3:h\\:mm\\:ss\\.ffff}", peekedMsg, now, peekedMsg.TimeSent, dif);
							// Called inside _serviceLock because ValidateMoreRetries throws if the
							// lock isn't held.
							ValidateMoreRetries(peekedMsg, out needsReset, out wakeSender);
							sendFake = true;
						}
					}

					// Published outside the lock, so messenger subscribers don't run while the
					// queues are locked.
					if (sendFake)
					{
						SendFakeMessage(peekedMsg, false);
					}

					// On this branch the head's group is queued for reload, and the socket is torn
					// down and probed. MakeSureSocketIsConnected can block this thread for 1 s of
					// ping wait plus a full reconnect.
					if (wakeSender)
					{
						failedMessages.Add(peekedMsg);

						// in background the OS can terminate the socket without raising the proper event.
						// We therefore force socket reconnection on timeout
						_webSocketService.Deactivate();
						MakeSureSocketIsConnected();
					}

					// Wakes the sender loop so it moves on to the new head without waiting for its
					// timeout.
					if (needsReset)
						_senderWait.Set();

					// Adds each group only once, so repeated failures in the same group cause one
					// reload on the next socket open.
					lock (_reloadLock)
					{
						foreach (var msg in failedMessages)
						{
							// avoid the sharedKey closing, in a loop, the socket.
							if (!_groupsToReload.Contains(msg.Message.GroupId))
							{
								Mvx.TaggedError(TraceTag, "Control loop: adding group {0} to reload list", msg.Message.GroupId);
								_groupsToReload.Add(msg.Message.GroupId);
							}
						}
					}

					// Drops any Set that arrived during this pass, so the next wait uses its full
					// timeout unless a new send happens.
					_controlWait.Reset();
				}
				catch (Exception e)
				{
					Mvx.TaggedError(TraceTag, "Control loop got an error: '{0}", e);
				}
			}
		}

		/// <summary>
		/// Must be called with _serviceLock held. It decides whether a timed-out or failed send
		/// gets another try. An entry with retries left only uses one when the network is up; it
		/// stays in the queue either way. The last try fails the entry only when the network is up,
		/// so an outage never turns into a final failure.
		/// </summary>
		private void ValidateMoreRetries(MsgSender msgSender, out bool wakeSender, out bool needsReset)
		{
			if (!Monitor.IsEntered(_serviceLock))
				throw new InvalidOperationException("Can't be called without _serviceLock");

			wakeSender = false;
			needsReset = false;

			// Clearing Working lets TrySend pick the entry up again once its timeout has elapsed.
			if (msgSender.HasMoreRetries)
			{
				if (!NetWorkProblems)
				{
					msgSender.IncrementRetryCounter();
					wakeSender = true;
				}

				// clear flag
				msgSender.Message.State = msgSender.Message.State.Clear(MessageState.Working);
			}
			else
			{
				// we should give up, because that was the last try
				if (!NetWorkProblems)
				{
					// SetFailedAndDequeue takes _serviceLock again. Monitor locks are reentrant,
					// so this works while the caller holds it. It is called with sendFake false
					// because the control loop publishes the state itself.
					needsReset = true;
					SetFailedAndDequeue(msgSender, false);
				}
				else
				{
					// clear flag
					msgSender.Message.State = msgSender.Message.State.Clear(MessageState.Working);
				}
			}
		}

		/// <summary>
		/// Shows the local copy of an outgoing message in the UI by publishing it as if it had been
		/// received. isNew marks its first appearance. NewSentTime is set to 1 only when
		/// SetFailedAndDequeue asks for it.
		/// </summary>
		private void SendFakeMessage(MsgSender msgSender, bool isNew, bool setNewSentTime = false)
		{
			Mvx.TaggedTrace(TraceTag, "SendFakeMessage: {0}", msgSender);
			var fm = new MessageReceivedMessage(this, msgSender.Message, isNew);

			if (setNewSentTime)
				fm.NewSentTime = 1;

			_messenger.Publish(fm);
		}

		/// <summary>
		/// Marks the entry ServerSend and tries the socket. If that returns false, retries are
		/// counted right away instead of waiting for the control loop's timeout.
		/// </summary>
		private void SendMessageToServer(MsgSender msgSender)
		{
			Mvx.TaggedTrace(TraceTag, "sending message {0} with id {1}", msgSender.Message.ContentType, msgSender.Id);
			msgSender.Message.State = msgSender.Message.State.Set(MessageState.ServerSend);

			if (!SendThroughWebSocket(msgSender))
			{
				bool needsReset;
				bool wakeSender;
				lock (_serviceLock)
				{
					ValidateMoreRetries(msgSender, out wakeSender, out needsReset);
				}

				// The last try failed with the network up and the entry is already dequeued. Its
				// group is queued once for reload on the next socket open.
				if (needsReset)
				{
					Mvx.TaggedError(TraceTag, "Sender loop: send failed, group {0} will be reloaded", msgSender.Message.GroupId);

					lock (_reloadLock)
					{
						// avoid the sharedKey closing, in a loop, the socket.
						if (!_groupsToReload.Contains(msgSender.Message.GroupId))
						{
							_groupsToReload.Add(msgSender.Message.GroupId);
						}
					}
				}
			}
		}

		/// <summary>
		/// The upload result counts only if the uploaded message is still the head of the media
		/// queue. A late callback for a message that timed out or was removed is logged and
		/// dropped. The head is dequeued only when it matches.
		/// </summary>
		private void RexServiceCallback(MsgSender msgSender)
		{
			// The same lock guards both queues, so moving the entry from media to text happens as
			// one step.
			lock (_serviceLock)
			{
				// We need to verify if we already sent the media message
				// The callback of timeout messages failed(the file is still uploading)
				// but the tales the (rex service task or the server)
				// is over, and we get back the file mediaSender

				var item = _mediaTasks.Peek();

				if (item != null && item.Id == msgSender.Id)
				{
					// The entry leaves the media queue and joins the end of the text queue as a
					// server send. Upload flags are cleared and TimeSent is reset to
					// DateTime.MinValue, the same reset HandleSystemMessage applies before waking
					// the sender.
					_mediaTasks.Dequeue();
					msgSender.TimeSent = DateTime.MinValue;
					msgSender.Message.State = msgSender.Message.State.Set(MessageState.ServerSend);
					msgSender.Message.State = msgSender.Message.State.Clear(MessageState.S3Transfer);
					msgSender.Message.State = msgSender.Message.State.Clear(MessageState.Uploading);
					msgSender.Message.State = msgSender.Message.State.Clear(MessageState.Working);
					msgSender.ClearUploadFlag();

					_tasks.Enqueue(msgSender);
					_senderWait.Set();

					return;
				}

				Mvx.TaggedError(TraceTag, string.Format("RexServiceCallback: msg {0} not found", msgSender.Id));
			}
		}

		/// <summary>
		/// Runs on the Rex service's callback, without _serviceLock. With retries left, the entry
		/// stays at the media head and is retried after its timeout. Otherwise SetFailedAndDequeue
		/// removes it from the media queue.
		/// </summary>
		private void RexServiceCallbackError(MsgSender msgSender)
		{
			if (msgSender.HasMoreRetries)
			{
				msgSender.IncrementRetryCounter();
				// clear flag so we can be processed on the next sender loop
				msgSender.Message.State = msgSender.Message.State.Clear(MessageState.Working);
			}
			else
			{
				SetFailedAndDequeue(msgSender);
			}
		}

		/// <summary>
		/// Returns true once the payload is handed to an open socket; delivery is confirmed later
		/// by the server echo. It returns false during a blackout, when the socket can't be
		/// reopened, or when an exception occurs.
		/// </summary>
		private bool SendThroughWebSocket(MsgSender msgSender)
		{
			Mvx.TaggedTrace(TraceTag, "SendThroughWebSocket: state {0}, blackout:{1}", _webSocketService.WebSocketState, ChatService.NetworkBlackoutInProgress);

			if (!ChatService.NetworkBlackoutInProgress)
			{
				try
				{
					// Administrator-only path. A body with exactly two ';'-separated parts whose
					// second part parses as an int sets how many sends to skip. Example: "hi;2"
					// sets the count to 2. Sends one and two decrement it to 1 and 0 and send
					// nothing. Send three decrements it to -1 and goes out.
					if (Settings.IsAdministrator)
					{
						// The count is reloaded only when the body changes, so retries of the same
						// message keep using up the same count.
						if (_lastMsg != msgSender.Message.Body)
						{
							_lastMsg = msgSender.Message.Body;
							_numberOfFailures = 0;

							var test = _lastMsg.Split(';');

							if (test.Length == 2)
							{
								_numberOfFailures = 0;

								int result = 0;

								if (int.TryParse(test[1], out result))
									_numberOfFailures = result;
							}
						}
					}

					Mvx.TaggedTrace(TraceTag, "SendThroughWebSocket: state {0}", _webSocketService.WebSocketState);

					// A socket that isn't open is deactivated and probed. This can block the
					// sender thread for the 1 s ping wait plus a full reconnect.
					if (_webSocketService.WebSocketState != WebSocketState.Open)
					{
						_webSocketService.Deactivate();

						MakeSureSocketIsConnected();
					}

					if (_webSocketService.WebSocketState == WebSocketState.Open)
					{
						if (Settings.IsAdministrator)
						{
							// A skipped send still returns true and wakes the control loop, so it
							// ends up on the normal timeout and retry path.
							if (--_numberOfFailures < 0)
							{
								_webSocketService.SendAsync(JsonConvert.SerializeObject(msgSender.EncryptedMessage, JsonSettings.DefaultSerializationSettings));
							}
						}
						else
						{
							_webSocketService.SendAsync(JsonConvert.SerializeObject(msgSender.EncryptedMessage, JsonSettings.DefaultSerializationSettings));
						}

						// Lets the control loop start timing this send without waiting out its 2.5
						// s timeout.
						_controlWait.Set();

						return true;
					}
				}
				catch (Exception e)
				{
					Mvx.TaggedError(TraceTag, "SendThroughWebSocket failed: '{0}", e);
				}
			}

			return false;
		}

		/// <summary>
		/// skipMakeSure skips the reconnect probe. MakeSureSocketIsConnected passes true because
		/// the probe itself sends through here. sendIfClosed allows an HTTP fallback when the
		/// socket isn't open.
		/// </summary>
		public async Task<bool> SendSimpleMessageAsync(string message, bool skipMakeSure = false, bool sendIfClosed = true)
		{
			bool retvalue = false;

			Mvx.TaggedTrace(TraceTag, "SendSimpleMessageAsync: state {0}, message is '{1}'", _webSocketService.WebSocketState, message);

			try
			{
				if (!skipMakeSure && _webSocketService.WebSocketState != WebSocketState.Open)
				{
					_webSocketService.Deactivate();
					MakeSureSocketIsConnected();
				}

				if (_webSocketService.WebSocketState == WebSocketState.Open)
				{
					// Not awaited, so true means the payload was handed to the socket, not that it
					// was delivered.
					_webSocketService.SendAsync(message);
					retvalue = true;
				}
				else
				{
					if (sendIfClosed)
					{
						// throught the network
						var json = await _netService.PostServerStringGetObjectAsync<ReceivedMessageRootobject>(ChatConstants.MessagesUrl, message);

						// A reply containing a message is re-serialized and fed through the socket
						// receive handler, so HTTP replies are handled the same way as socket
						// traffic.
						if (json != null && json.message != null)
						{
							WebSocketServiceMessageReceived(this, new MessageReceivedEventArgs(JsonConvert.SerializeObject(json)));
							retvalue = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				Mvx.TaggedError(TraceTag, "SendSimpleMessageAsync failed: '{0}", e);
			}

			return retvalue;
		}

		#region WebSocketService events

		/// <summary>
		/// On open, this authenticates the session with the stored token and announces the
		/// connection. It then queues a download for each group that failed earlier.
		/// </summary>
		private void WebSocketServiceOpened(object sender, EventArgs e)
		{
			// ignore message if the user didnt authenticate
			if (Mvx.Resolve<IAuthenticationService>().AuthenticationState == AuthenticationState.NotAuthenticated)
			{
				Mvx.TaggedTrace(TraceTag, "WebSocketServiceClosed: ignored, AuthenticationState is NotAuthenticated");
				return;
			}
            
			var credentials = new RootobjectWSSession { session = new WSSession { token = Settings.Token, application = "TaltaZo" } };
			var jsonCredentials = JsonConvert.SerializeObject(credentials, JsonSettings.DefaultSerializationSettings);
			_webSocketService.SendCredentials(jsonCredentials);

			_messenger.Publish(new ConnectionMessage(this, ConnectionMessageType.ConnectedToChat, "WebSocketServiceOpened"));

			// The count is read outside the lock only to skip the lock when the list is empty; the
			// drain and clear happen under _reloadLock.
			if (_groupsToReload.Count > 0)
			{
				lock (_reloadLock)
				{
					foreach (var group in _groupsToReload)
					{
						this.DownloadService.Enqueue(group, null);
					}

					_groupsToReload.Clear();
				}
			}
		}

		/// <summary>
		/// Errors reported while the socket is open or connecting are ignored. Otherwise the error
		/// is published and a reconnect starts on the thread pool, unless one is already running.
		/// </summary>
		private void WebSocketServiceError(object sender, ErrorEventArgs e)
		{
			// ignore message if the user didnt authenticate
			if (Mvx.Resolve<IAuthenticationService>().AuthenticationState == AuthenticationState.NotAuthenticated)
			{
				Mvx.TaggedTrace(TraceTag, "WebSocketServiceError: ignored, AuthenticationState is NotAuthenticated");
				return;
			}

			// when the socket becomes open it dont accept exceptions
			if (_webSocketService.WebSocketState == WebSocketState.Open || _webSocketService.WebSocketState == WebSocketState.Connecting)
			{
				Mvx.TaggedTrace(TraceTag, "WebSocketServiceError: ignored, state is {0}", _webSocketService.WebSocketState);
			}
			else
			{
				// Runs on the thread pool because MakeSureSocketIsConnected blocks for at least
				// the 1 s ping wait.
				Task.Run(
					() =>
					{
						_messenger.Publish(new ConnectionMessage(this, ConnectionMessageType.Error, new ChatServiceException("Web Socket connection error", e.Exception), "WebSocketServiceError"));

					// protect against false connecting notifications
					if (!_socketIsConnecting)
						{
							_messenger.Publish(new ConnectionMessage(this, ConnectionMessageType.TryingReconnect, "WebSocketServiceError"));

							Mvx.TaggedTrace(TraceTag, "WebSocketServiceError: will reconnect");
							MakeSureSocketIsConnected();
						}
						else
						{
							Mvx.TaggedTrace(TraceTag, "WebSocketServiceError: reconnect skipped, already connecting");
						}
					});
			}
		}

		private void WebSocketServiceClosed(object sender, EventArgs e)
		{                        
			// ignore message if the user didnt authenticate
			if (Mvx.Resolve<IAuthenticationService>().AuthenticationState == AuthenticationState.NotAuthenticated)
			{
				Mvx.TaggedTrace(TraceTag, "WebSocketServiceClosed: ignored, AuthenticationState is NotAuthenticated");
				return;
			}

			// Reconnecting is moved off the event thread for the same reason: the ping wait and
			// the reconnect loop block.
			Task.Run(
				() =>
				{
					// protect against false connecting notifications
					if (!_socketIsConnecting)
					{
						_messenger.Publish(new ConnectionMessage(this, ConnectionMessageType.TryingReconnect, "WebSocketServiceClosed"));
							
						Mvx.TaggedTrace(TraceTag, "WebSocketServiceClosed: will reconnect");
						MakeSureSocketIsConnected();
					}
					else
					{
						Mvx.TaggedTrace(TraceTag, "WebSocketServiceClosed: reconnect skipped, already connecting");
					}
				});
		}

		/// <summary>
		/// Incoming payloads are offered to each handler in turn; the first one that recognizes its
		/// field consumes the message. Each handler deserializes the whole text into its own root
		/// type. The order decides which handler wins when a payload could match more than one.
		/// </summary>
		private async void WebSocketServiceMessageReceived(object sender, MessageReceivedEventArgs e)
		{
			Mvx.TaggedTrace(TraceTag, "WebSocketServiceMessageReceived: received {0}", e.Message);

			// ignore message if the user didnt authenticate
			if (Mvx.Resolve<IAuthenticationService>().AuthenticationState == AuthenticationState.NotAuthenticated)
			{
				Mvx.TaggedTrace(TraceTag, "WebSocketServiceClosed: ignored, AuthenticationState is NotAuthenticated");
				return;
			}

			// While either loop is unloaded, incoming messages are dropped, including ping
			// replies.
			if (_unloadSender || _unloadControl)
			{
				Mvx.TaggedTrace(TraceTag, "WebSocketServiceMessageReceived: ignored, unload was issued");
				return;
			}

			// since the GetSharedKey blocks the actual execution of the task if we use _serviceLock that sucks
			// give Sharedkey a tryLock run queue when done
			try
			{
				if (HandleWipeMessage(e.Message))
					return;

				if (HandleErrorMessage(e.Message))
					return;

				if (HandleSystemMessage(e.Message))
					return;

				// await may leave the Async TASK execution context.
				bool retvalue = await HandleTypingIndicator(e.Message);

				if (retvalue)
					return;

				if (HandleSeenReceiptMessage(e.Message))
					return;

				retvalue = await HandleGroupReadMessage(e.Message);

				if (retvalue)
					return;

				if (HandleVideoCallMessage(e.Message))
					return;

				if (HandleMessageMessage(e.Message))
					return;

				if (HandleGroupUpdate(e.Message))
					return;

				if (HandleProfileUpdate(e.Message))
					return;
			}
			catch (Exception ex)
			{
				Mvx.TaggedTrace(TraceTag, "WebSocketServiceMessageReceived: failed to handle '{0}' with {1}", e.Message, ex);
			}
		}

		/// <summary>
		/// A wipe notice is always consumed. Only one naming this device's DeviceId ends the
		/// session.
		/// </summary>
		private bool HandleWipeMessage(string message)
		{
			var jsonRootObject = JsonConvert.DeserializeObject<RootobjectWipe>(message);

			if (jsonRootObject.client_wiped == null)
				return false;

			Mvx.TaggedTrace(TraceTag, "WebSocketServiceMessageReceived: wipe '{0}'", jsonRootObject.client_wiped.identifier);

			if (jsonRootObject.client_wiped.identifier == Settings.DeviceId)
			{
				Settings.HandleUnrecoverableOperation(LogoutReason.Wipe, LocalizedResources.URE_Header_Wipe, LocalizedResources.URE_Error_Wipe.FormatEx("WelreVo"));
			}

			return true;
		}

		/// <summary>
		/// Any error payload is consumed. Only the invalid-token and locked-user texts end the
		/// session; other errors are just logged.
		/// </summary>
		private bool HandleErrorMessage(string message)
		{
			var jsonRootObject = JsonConvert.DeserializeObject<RootobjectError>(message);

			if (jsonRootObject.error == null)
				return false;

			Mvx.TaggedTrace(TraceTag, "WebSocketServiceMessageReceived: '{0}'", jsonRootObject.error.message);

			switch (jsonRootObject.error.message)
			{
				case "Invalid Authentication Token.":
					Settings.HandleUnrecoverableOperation(LogoutReason.BadToken, LocalizedResources.URE_Header_Expired, LocalizedResources.URE_Error_Expired);
					break;

				case "Authenticated User Is Locked.":
					Settings.HandleUnrecoverableOperation(LogoutReason.Lock, LocalizedResources.URE_Header_Lock, LocalizedResources.URE_Error_Lock);
					break;
			}

			return true;
		}

		/// <summary>
		/// An authorized session reply lets the text head be sent again at once. Other system
		/// payloads, including the ping reply, are republished for subscribers such as
		/// OnSystemMessageReceivedMessage.
		/// </summary>
		private bool HandleSystemMessage(string message)
		{
			var jsonRootObject = JsonConvert.DeserializeObject<RootobjectSystem>(message);

			if (jsonRootObject.system == null && jsonRootObject.session == null)
				return false;

			if (jsonRootObject.session != null)
			{
				// when we get this message the socket already got all groups
				if (jsonRootObject.session.authorized)
				{
					// look up for the sender service
					lock (_serviceLock)
					{
						var item = _tasks.Peek();
						// Only a head whose timeout hasn't yet elapsed needs this reset. Clearing
						// TimeSent and waking the sender lets it go out right after
						// authentication.
						if (item != null && !item.HasTimeoutElapsed)
						{
							item.TimeSent = DateTime.MinValue;
							_senderWait.Set();
						}
					}
				}
			}
			else
			{
				// publish as the update comes in the message
				_messenger.Publish(new SystemMessageReceived(this, jsonRootObject.system));
			}

			return true;
		}

		/// <summary>
		/// The user's own typing events are consumed without publishing anything. For others, the
		/// group and contact are looked up before the typing indicator is published.
		/// </summary>
		private async Task<bool> HandleTypingIndicator(string message)
		{
			var jsonRootObject = JsonConvert.DeserializeObject<TypingIndicatorReceivedRootObject>(message);
            
			if (jsonRootObject.typing == null)
				return false;
            
			Mvx.TaggedTrace(TraceTag, "WebSocketServiceMessageReceived: '{0}'", jsonRootObject.typing);
			if (jsonRootObject.typing.user_id == Settings.Me)
				return true;

			Group group = await _storeService.GetGroupAsync(jsonRootObject.typing.group_id);

			if (group == null)
			{
				Mvx.TaggedError(TraceTag, "HandleTypingIndicator: cannot get group {0} from server, skipped '{1}'.", jsonRootObject.typing.group_id, message);
				return true;
			}

			var contact = await _storeService.GetContactAsync(jsonRootObject.typing.user_id);
			var typingIndicatorMessage = new TypingIndicatorMessage(this, contact, group);
			_messenger.Publish(typingIndicatorMessage);

			return true;
		}

		private bool HandleSeenReceiptMessage(string message)
		{
			var jsonRootObject = JsonConvert.DeserializeObject<SeenReceiptRootObject>(message);
            
			if (jsonRootObject.receipt == null)
				return false;
            
			Mvx.TaggedTrace(TraceTag, "WebSocketServiceMessageReceived: '{0}'", jsonRootObject.receipt);

			// Maybe if a user logged in two diferent devices? me (.ios) other (.android)
			// even thou theres no groupReceiptRead now, remains for backwards compatibility
			if (jsonRootObject.receipt.user_id == Settings.Me)
			{
				// The user's own receipt with a read time is treated as a read marker from another
				// session: the stored group read time is updated on the thread pool. Any other
				// receipt is published as is.
				if (jsonRootObject.receipt.read_at.HasValue)
				{
					Task.Run(() =>
					{
						var group = _storeService.GetGroup(jsonRootObject.receipt.group_id);

						if (group != null)
						{
							_dataService.SetGroupReadTime(jsonRootObject.receipt.group_id, jsonRootObject.receipt.read_at.Value);
							_messenger.Publish(new ViewModelMessage(this, ViewModelMessageType.GroupChanged, group.Id, group));
						}
					});
                
					return true;
				}
			}

			_messenger.Publish(new SeenReceiptMessage(this, jsonRootObject.receipt));
			return true;
		}

		private async Task<bool> HandleGroupReadMessage(string message)
		{
			var jsonRootObject = JsonConvert.DeserializeObject<GroupReadResponseRootobject>(message);
            
			if (jsonRootObject.read == null)
				return false;
            
			Mvx.TaggedTrace(TraceTag, "WebSocketServiceMessageReceived: '{0}'", jsonRootObject.read);

			Group group = await _storeService.GetGroupAsync(jsonRootObject.read.group_id);

			if (group == null)
			{
				Mvx.TaggedError(TraceTag, "HandleGroupReadMessage: cannot get group {0} from server, skipped '{1}'.", jsonRootObject.read.group_id, message);
				return true;
			}

			return true;
		}

		/// <summary>
		/// Any action other than "decline" counts as Accept, for example "cancel".
		/// </summary>
		private bool HandleVideoCallMessage(string message)
		{
			var jsonRootObject = JsonConvert.DeserializeObject<VideoMessageReceivedRootObject>(message);

			if (jsonRootObject.video == null)
				return false;

			Mvx.TaggedTrace(TraceTag, "WebSocketServiceMessageReceived: '{0}'", jsonRootObject.video);

			var callResponseType = CallResponseType.Accept;
			if (jsonRootObject.video.action == "accept")
			{
				callResponseType = CallResponseType.Accept;
			}
			else if (jsonRootObject.video.action == "decline")
			{
				callResponseType = CallResponseType.Decline;
			}

			var videoCallMessage = new VideoCallMessage(this, null, jsonRootObject.video.message_id, callResponseType);
			_messenger.Publish(videoCallMessage);

			return true;
		}

		/// <summary>
		/// Handles chat messages. When the server echoes one of the user's own queued sends, that
		/// queue entry is retired first. Every message, echo or not, is then decrypted and
		/// published on the thread pool.
		/// </summary>
		private bool HandleMessageMessage(string message)
		{
			var jsonRootObject = JsonConvert.DeserializeObject<ReceivedMessageRootobject>(message);
            //check to see if i am sending a message... and i am not a notification...., if so.. keep one hour old time
            //otherwise always keep the servers send at... 
			double newSentTime = -1;

			if (jsonRootObject.message == null)
				return false;

			Mvx.TaggedTrace(TraceTag, "HandleMessageMessage: '{0}'", jsonRootObject.message);

			// Only the user's own non-notification messages can match an outgoing queue entry.
			if (!(jsonRootObject.message.content_type.ConvertContentType().IsNotification()) &&
				jsonRootObject.message.user_id == Settings.Me)
			{
				bool needsPulse = false;
				lock (_serviceLock)
				{
					if (_tasks.HasMessage(jsonRootObject.message.id))
					{
						bool wasThumbnailStep;
						// Retires the text head and returns the server's sent_at plus 0.001, for
						// example 100.25 becomes 100.251. It returns -1 when the head isn't this
						// id, and newSentTime is also -1 when no queued send matched.
						newSentTime = RemoveAndGetNewTime(jsonRootObject.message.id, jsonRootObject.message.sent_at, out wasThumbnailStep);

						// An echo of the thumbnail-upload step is consumed without publishing or
						// playing the sent sound.
						if (wasThumbnailStep)
							return true;

						needsPulse = true;
					}
				}

				// The sound and the wake-up run outside the lock, once the entry has left the
				// queue.
				if (needsPulse)
				{
					_senderWait.Set();
					_deviceService.PlaySentSound(false);
				}
			}

			_sendingToUiThreadCount++;

			Task.Run(
				() =>
				{
					// The body is still encrypted here. It is decrypted below with the group's
					// shared key, so a message whose group can't be found is dropped.
					var receivedMessage = new MessageReceivedMessage(this, jsonRootObject.message) { NewSentTime = newSentTime };

					// received messages always have the finished flag
					receivedMessage.Message.State = MessageState.Finished;

					Group group = _storeService.GetGroup(receivedMessage.Message.GroupId);

					if (group == null)
					{
						Mvx.TaggedError(TraceTag, "HandleMessageMessage: cannot get group {0} from server, skipped '{1}'.", receivedMessage.Message.GroupId, receivedMessage.Message);
						return;
					}

					receivedMessage.Message.Body = Settings.AesDecryptAsString(jsonRootObject.message.content, group.SharedKey);

					if (!receivedMessage.Message.IsNotification && !receivedMessage.Message.SenderInfoHasValue)
						receivedMessage.Message.SenderInfo = _storeService.GetContact(receivedMessage.Message.Sender);

					///
					/// This is legacy and not needed anymore, the server is now handling read time for me if its me sending receivedMessage, but still works
					/// Updates: 
					/// 1) If its for the thread open - dont even need to check notification
					/// 
					receivedMessage.UpdateGroupRead = (Settings.CurrentThreadGroupId == receivedMessage.Message.GroupId) || ((receivedMessage.Message.Sender == Settings.Me) && !receivedMessage.Message.IsNotification && !receivedMessage.Message.IsAwayMessage);

					// A message equal to the group's last message, or sent before the group's read
					// time, is marked old and never updates the read time.
					if ((group.LastMessage != null && group.LastMessage.Equals(receivedMessage.Message)) || receivedMessage.Message.SentAt < group.ReadAt)
					{
						receivedMessage.UpdateGroupRead = false;
						receivedMessage.OldMessage = true;
					}
                    
					_messenger.Publish(receivedMessage);
					_sendingToUiThreadCount--;
				});

			if (_sendingToUiThreadCount > 1)
				Mvx.TaggedTrace(TraceTag, "_sendingToUiThreadCount {0}", _sendingToUiThreadCount);

			return true;
		}
        
		private bool HandleGroupUpdate(string message)
		{
			var jsonRootObject = JsonConvert.DeserializeObject<GroupUpdateRootObject>(message);
			GroupUpdate groupupdate = jsonRootObject.group_update;

			if (groupupdate == null)
				return false;

			_dataService.GroupUpdateNotification(groupupdate);
			return true;
		}

		/// <summary>
		/// The user's own profile update with locked set ends the session and isn't stored.
		/// Otherwise the user's own update first applies organization settings, and every profile
		/// update is then passed to the data service.
		/// </summary>
		private bool HandleProfileUpdate(string message)
		{
			var jsonRootObject = JsonConvert.DeserializeObject<ProfileUpdateRootObject>(message);
			ProfileUpdate profile = jsonRootObject.profile_update;

			if (profile == null)
				return false;

			if (profile.id == Settings.Me)
			{
				if (profile.locked)
				{
					Settings.HandleUnrecoverableOperation(LogoutReason.Lock, LocalizedResources.URE_Header_Lock, LocalizedResources.URE_Error_Lock);
					return true;
				}

				_policyService.EnforceOrganizationSettings(Settings.LoggedUser, profile);
			}

			_dataService.HandleProfileUpdate(profile);
			return true;
		}

		#endregion

		#region Helper methods

		/// <summary>
		/// If there's no open socket, this method will try to reconnect.
		/// </summary>
		public void MakeSureSocketIsConnected([CallerMemberName] string callerName = "", [CallerFilePath] string sourceFilePath = "")
		{
			// The pong event is reset before the ping is sent, so an earlier pong can't be
			// mistaken for a reply to this one.
			_mreWaitingForPong.Reset();
			// Sent with skipMakeSure true so it doesn't call back into this method, and with
			// sendIfClosed false so a closed socket isn't pinged over HTTP.
			SendSimpleMessageAsync("{\"system\":\"ping\"}", true, false).NoWarning();

			// no pong, reconnect
			if (!_mreWaitingForPong.WaitOne(1000))
			{
				// No pong within 1 s leads to a full close-and-reopen cycle on the calling thread.
				CloseAndReconnectSocket(callerName, sourceFilePath);
			}
			else
			{
				Mvx.TaggedTrace(TraceTag, "MakeSureSocketIsConnected avoided reconnection by ping, from {1}::{0}".FormatEx(callerName, DebuggingHelper.GetFileNameFromPath(sourceFilePath)));
			}
		}

		/// <summary>
		/// Blocking reconnect. One caller at a time runs it, guarded by _socketIsConnecting; later
		/// callers wait on _mreSocketReconnecting until it finishes. It returns when the socket
		/// opens, the app goes inactive, a blackout starts, or the retry count reaches 4.
		/// </summary>
		public void CloseAndReconnectSocket([CallerMemberName] string callerName = "", [CallerFilePath] string sourceFilePath = "")
		{
			Mvx.TaggedTrace(TraceTag, "CloseAndReconnectSocket from {1}::{0}".FormatEx(callerName, DebuggingHelper.GetFileNameFromPath(sourceFilePath)));

			if (_socketIsConnecting)
			{
				Mvx.TaggedTrace(TraceTag, "CloseAndReconnectSocket: Socket is already being reconnected, waiting...");
				// Blocks until the running reconnect's finally block sets the event.
				_mreSocketReconnecting.WaitOne();
				return;
			}
			if (ChatService.NetworkBlackoutInProgress)
			{
				Mvx.TaggedTrace(TraceTag, "CloseAndReconnectSocket: blackout going on, returning");
				return;
			}

			// Counts failed rounds. On round 2 the socket is deactivated so the next round starts
			// from no socket, and round 4 gives up. Example: rounds 1 and 2 fail, deactivate,
			// rounds 3 and 4 fail, return.
			int retryCounter = 0;
			_socketIsConnecting = true;
			_mreSocketReconnecting.Reset();

			try
			{
				// First call listen, then close websocket or you won't get the close event. Seems to be a workaround the websocket library (shimWebSocket) that is used
				bool firstRun = true;

				// Each round can take about 1.5 s of waiting while the socket is connecting, on
				// top of the time spent opening.
				while (true)
				{
					if (!_webSocketService.IsActive)
					{
						Mvx.TaggedTrace(TraceTag, "CloseAndReconnectSocket we have no socket, starting");
						_messenger.Publish(new ConnectionMessage(this, ConnectionMessageType.ConnectingToChat, "CloseAndReconnectSocket"));
						_webSocketService.StartConnection(ChatConstants.WebSocketUrl);
						_webSocketService.Open();
                        
						if (_webSocketService.WebSocketState == WebSocketState.Open)
						{
							Mvx.TaggedTrace(TraceTag, "CloseAndReconnectSocket socket was open, returning");
							return;
						}
					}

					// We do this in background OSes create problems
					if (!Settings.AppIsActive)
					{
						Mvx.TaggedTrace(TraceTag, "CloseAndReconnectSocket: App not active anymore, returning");
						return;
					}

					// we want FAST termination
					if (ChatService.NetworkBlackoutInProgress)
					{
						Mvx.TaggedTrace(TraceTag, "CloseAndReconnectSocket loop: blackout going on, returning");
						return;
					}

					try
					{
						// close ws
						if (_webSocketService.WebSocketState == WebSocketState.Open)
						{
							// An open socket on the first round is closed and reopened, forcing a
							// fresh connection. On later rounds an open socket means success.
							if (!firstRun)
							{
								Mvx.TaggedTrace(TraceTag, "CloseAndReconnectSocket: Socket is Open and NOT firstRun, success");
								return;
							}

							_messenger.Publish(new ConnectionMessage(this, ConnectionMessageType.TryingReconnect, "CloseAndReconnectSocket"));

							try
							{
								Mvx.TaggedTrace(TraceTag, "CloseAndReconnectSocket: closing socket");
								// Blocks until the close completes. firstRun is cleared in
								// finally, so a failing close still counts as the first round.
								bool success = _webSocketService.CloseAsync().Result;
								Mvx.TaggedTrace(TraceTag, "CloseAndReconnectSocket: socket closed");
							}
							finally
							{
								firstRun = false;
								Mvx.TaggedTrace(TraceTag, "CloseAndReconnectSocket: finished our first run");
							}
						}

						Mvx.TaggedTrace(TraceTag, "CloseAndReconnectSocket: opening WS connection, State is {0}", _webSocketService.WebSocketState);
						// windows bug requires extra listen
						// do it also with None since some oses dont give us the close WS event.
						if (_webSocketService.WebSocketState != WebSocketState.Connecting)
						{
							// Open is skipped while the socket is already connecting, so it isn't
							// asked to open twice.
							_webSocketService.Open();
						}

						if (_webSocketService.WebSocketState == WebSocketState.Open)
						{
							Mvx.TaggedTrace(TraceTag, "CloseAndReconnectSocket: socket is open, returning (1)");
							return;
						}

						if (_webSocketService.WebSocketState == WebSocketState.Connecting)
						{
							Mvx.TaggedTrace(TraceTag, "CloseAndReconnectSocket: socket is connectimg, waiting 1.5s");

							// give a change to connect
							Task.Delay(1500).Wait();

							if (_webSocketService.WebSocketState == WebSocketState.Open)
							{
								Mvx.TaggedTrace(TraceTag, "CloseAndReconnectSocket: socket is open, returning (2)");
								return;
							}
						}
                        
						Mvx.TaggedTrace(TraceTag, "CloseAndReconnectSocket: socket state not expected {0}, retrying...", _webSocketService.WebSocketState);

						firstRun = false;

						retryCounter++;

						if (retryCounter == 2)
						{
							Mvx.TaggedTrace(TraceTag, "CloseAndReconnectSocket: retryCounter is {0}, deactivating socket", retryCounter);
							_webSocketService.Deactivate();
							Mvx.TaggedTrace(TraceTag, "CloseAndReconnectSocket: retryCounter is {0}, socket deactivated", retryCounter);
						}

						if (retryCounter == 4)
						{
							Mvx.TaggedTrace(TraceTag, "CloseAndReconnectSocket: retryCounter is {0}, giving up after a deactivate and 2 more tries", retryCounter);
							return;
						}
					}
					catch (Exception e)
					{
						Mvx.TaggedTrace(TraceTag, "CloseAndReconnectSocket failed with '{0}'", e);
						// Exceptions count toward the same limit of 4 rounds but don't trigger the
						// deactivate on round 2.
						retryCounter++;
						if (retryCounter >= 4)
							return;
					}
				}
			}
			finally
			{
				// Always runs, so waiters are released and NetWorkProblems clears however the loop
				// ended.
				_socketIsConnecting = false;
				_mreSocketReconnecting.Set();
				Mvx.TaggedTrace(TraceTag, "CloseAndReconnectSocket finished");
			}
		}

		#endregion

		#region Messenger

		/// <summary>
		/// The user's own messages that arrive by download instead of by socket echo are removed
		/// from the text queue by id, so they aren't sent again. Media entries are left alone.
		/// </summary>
		private void OnMessageDownloadedMessage(MessageDownloadedMessage msgDownloadedMessage)
		{
			foreach (var message in msgDownloadedMessage.Messages)
			{
				if (message.Sender == Settings.Me)
				{
					bool retvalue = false;
					lock (_serviceLock)
					{
						if (_tasks.HasMessage(message.Id))
						{
							_tasks.RemoveById(message.Id);
							retvalue = true;
						}
					}

					if (retvalue)
						Mvx.TaggedTrace(TraceTag, "pending message found on TASK_LIST and removed, id {0}", message.Id);
				}
			}
		}
        
		#endregion

		/// <summary>
		/// Resolved on first use and cached in the backing field.
		/// </summary>
		private IDownloadService DownloadService
		{
			get { return _downloadService ?? (_downloadService = Mvx.Resolve<IDownloadService>()); }
		}

		private IRexService RexService
		{
			get { return _rexService ?? (_rexService = Mvx.Resolve<IRexService>()); }
		}

		/// <summary>
		/// Assumes msgSender is the head of its queue. It marks the entry failed, optionally shows
		/// that in the UI, dequeues the head of the matching queue and wakes the sender. A head
		/// with a different id is dequeued anyway and logged as an error.
		/// </summary>
		private void SetFailedAndDequeue(MsgSender msgSender, bool sendFake = true)
		{
			msgSender.SetFailedState();
			if (sendFake)
				SendFakeMessage(msgSender, false, true);

			MsgSender topMessage;

			lock (_serviceLock)
			{
				// Runs while the control loop or SendMessageToServer already holds _serviceLock;
				// Monitor reentrancy allows taking it again here.
				topMessage = msgSender.IsMedia ? _mediaTasks.Dequeue() : _tasks.Dequeue();
			}

			_senderWait.Set();

			if (topMessage == null || msgSender.Id != topMessage.Id)
				Mvx.TaggedError(TraceTag, string.Format("SetFailedAndDequeue: ERROR {0} is not current sender msg!", msgSender.Id));

			Mvx.TaggedError(TraceTag, string.Format("SetFailedAndDequeue: msg {0} failed, gave up", msgSender.Id));
		}

		/// <summary>
		/// Must be called with _serviceLock held. It dequeues the text head for a server echo,
		/// reports whether that head was the thumbnail-upload step, and returns the sent time for
		/// the published copy.
		/// </summary>
		private double RemoveAndGetNewTime(string id, double sentAt, out bool wasThumbnailStep)
		{
			if (!Monitor.IsEntered(_serviceLock))
				throw new InvalidOperationException("Can't be called without _serviceLock");

			var item = _tasks.Dequeue();

			if (item == null || item.Id != id)
			{
				Mvx.TaggedError(TraceTag, string.Format("SetFailedAndDequeue: ERROR {0} is not current sender msg!", id));
				wasThumbnailStep = false;
				// return -1 to indicate error in error
				return -1;
			}

			wasThumbnailStep = item.MediaSendingThumbnail;
			return sentAt + 0.001;
		}

		/// <summary>
		/// Runs on a thread pool thread from the messenger. It completes the ping probe in
		/// MakeSureSocketIsConnected.
		/// </summary>
		private void OnSystemMessageReceivedMessage(SystemMessageReceived msg)
		{
			if (msg.Message == "ping")
			{
				_mreWaitingForPong.Set();
			}
		}
	}
}
