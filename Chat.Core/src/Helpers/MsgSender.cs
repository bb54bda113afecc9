/*
 * Wraps one outgoing Message together with the payload sent for it and the group key that encrypts
 * that payload. The retry state lives entirely in Message.State flags. IncrementRetryCounter steps
 * through Try1 to Try6, HasTimeoutElapsed turns the current try into a wait limit counted from
 * TimeSent, and SetFailedState or ResetSendingValues end or restart the cycle. EncryptedMessage
 * encrypts the payload once and keeps the result, while ClearUploadFlag restores plain text so
 * that the next read encrypts again.
 */
using Chat.Core.Model;
using System;

namespace Chat.Core.Helpers
{
    public class MsgSender
    {
        public MsgSender(SendMessageRootObject smr, MessageState state, Group group, double sentAt)
        {
            this.Message = new Message(smr)
            {
                Group = group,
                State = state,
                Sender = Settings.Me,
                SentAt = sentAt
            };

			MessageRoot = smr;
			this.SharedKey = group.SharedKey;

			_alreadyEncrypted = false;

			// IsMedia reads _sendingThumbnail, which is still false here, so at this point it is
			// just the content-type check. Once the flag is set, IsMedia reports false for a media
			// message created in the PendingTextSend state.
			_sendingThumbnail = IsMedia && state == MessageState.PendingTextSend;
        }

		/// <summary>
		/// Rebuilds the payload from an existing Message using its plain content type and Body, so
		/// the content starts out unencrypted and _sendingThumbnail stays false.
		/// </summary>
		public MsgSender(Message msg, string key)
		{
			this.Message = msg;
			this.SharedKey = key;

			MessageRoot = new SendMessageRootObject
			{
				message = new SendMessage
				{
					id = msg.Id,
					group_id = msg.GroupId,
					content_type = msg.PlainContentType,
					content = msg.Body
				}
			};

			_alreadyEncrypted = false;
		}

        public string Id
        {
            get
            {
                return this.Message.Id;
            }
        }

        public SendMessageRootObject MessageRoot { get; private set; }

        public Message Message { get; private set; }

        public string SharedKey { get; set; }

        private bool _alreadyEncrypted;

        private bool _sendingThumbnail;

        public bool IsMedia { get { return Message.ContentType.IsMedia() && !_sendingThumbnail; } }

        public bool MediaSendingThumbnail { get { return _sendingThumbnail; } }

        public DateTime TimeSent { get; set; }

        /// <summary>
        /// Try1 counts as elapsed at once. Try2 to Try5 allow 10, 30, 60 and 180 seconds, and any
        /// other state allows 300; a limit passes only when strictly exceeded. Otherwise the whole
        /// seconds left go into TimeoutDuration: for example, Try3 sent 12.7 s ago gives 30 - 12 =
        /// 18. If TimeSent is never assigned it stays at DateTime.MinValue, so every limit counts
        /// as passed.
        /// </summary>
        public bool HasTimeoutElapsed
        {
            get
            {
                TimeSpan sendDuration = DateTime.Now - TimeSent;

                if (Message.State.IsSet(MessageState.Try1))
                {
                    return true;
                }

                int remainingSeconds;

                if (Message.State.IsSet (MessageState.Try2))
				{
					if (sendDuration > TimeSpan.FromSeconds (10))
					{
						return true;
					}

					remainingSeconds = 10 - (int)sendDuration.TotalSeconds;
				}

				else if (Message.State.IsSet (MessageState.Try3))
				{
					if (sendDuration > TimeSpan.FromSeconds (30))
					{
						return true;
					}

					remainingSeconds = 30 - (int)sendDuration.TotalSeconds;
				}

				else if (Message.State.IsSet (MessageState.Try4))
				{
					if (sendDuration > TimeSpan.FromSeconds (60))
					{
						return true;
					}

					remainingSeconds = 60 - (int)sendDuration.TotalSeconds;
				}

				else if (Message.State.IsSet (MessageState.Try5))
				{
					if (sendDuration > TimeSpan.FromSeconds (180))
					{
						return true;
					}

					remainingSeconds = 180 - (int)sendDuration.TotalSeconds;
				}

				else
				{
					if (sendDuration > TimeSpan.FromSeconds (300))
					{
						return true;
					}

					remainingSeconds = 300 - (int)sendDuration.TotalSeconds;
				}

				Message.TimeoutDuration = remainingSeconds.ToString ();
				return false;
			}
        }

        /// <summary>
        /// The mask here covers Try1 to Try5 and leaves out Try6, unlike the mask in Sending; the
        /// result is false once Failed is set.
        /// </summary>
        public bool HasMoreRetries
        {
            get
            {
                return this.Message.State.AreSet(MessageState.Try1 
                    | MessageState.Try2 
                    | MessageState.Try3 
                    | MessageState.Try4 
                    | MessageState.Try5) 
                    &&
                    this.Message.State.IsNotSet(MessageState.Failed);
            }
        }

        /// <summary>
        /// A message counts as pending only while no attempt is Working and it has not Failed;
        /// ResetSendingValues puts a message back into exactly this state.
        /// </summary>
        public bool Pending
        {
            get
            {
                return this.Message.State.IsSet(MessageState.Pending)
                    &&
                    this.Message.State.IsNotSet(MessageState.Working)
                    &&
                    this.Message.State.IsNotSet(MessageState.Failed);
            }
        }

        public bool WaitingServerResponse
        {
            get { return Sending && Message.State.IsSet(MessageState.ServerSend); }
        }

        public bool Sending
        {
            get
            {
                return this.Message.State.IsSet(MessageState.Working)
                    &&
                    this.Message.State.AreSet(MessageState.Try1 
                        | MessageState.Try2
                        | MessageState.Try3
                        | MessageState.Try4
                        | MessageState.Try5
                        | MessageState.Try6)
                    &&
                    this.Message.State.IsNotSet(MessageState.Failed);
            }
        }

        public bool Success
        {
            get
            {
                return this.Message.State.IsSet(MessageState.Finished)
                    && this.Message.State.IsNotSet(MessageState.Failed);
            }
        }

        public bool Failed
        {
            get
            {
                return this.Message.State.IsSet(MessageState.Failed);
            }
        }

        public bool ServerSending
        {
            get
            {
                return Message.State.IsSet(MessageState.ServerSend) && Message.State.IsNotSet(MessageState.Failed);
            }
        }

        /// <summary>
        /// Advances the first Try flag found, checking Try1 to Try5 in order, by one step per call.
        /// With Try6 set, or no Try flag at all, the state is left unchanged. The countdown text is
        /// cleared so that HasTimeoutElapsed writes it again.
        /// </summary>
        public void IncrementRetryCounter()
        {
            Message.TimeoutDuration = "";

            if (Message.State.IsSet(MessageState.Try1))
            {
                Message.State = Message.State.Clear(MessageState.Try1);
                Message.State = Message.State.Set(MessageState.Try2);
            }
			else if (Message.State.IsSet (MessageState.Try2))
			{
				Message.State = Message.State.Clear (MessageState.Try2);
				Message.State = Message.State.Set (MessageState.Try3);
			}
			else if (Message.State.IsSet (MessageState.Try3))
			{
				Message.State = Message.State.Clear (MessageState.Try3);
				Message.State = Message.State.Set (MessageState.Try4);
			}
			else if (Message.State.IsSet (MessageState.Try4))
			{
				Message.State = Message.State.Clear (MessageState.Try4);
				Message.State = Message.State.Set (MessageState.Try5);
			}
			else if (Message.State.IsSet (MessageState.Try5))
			{
				Message.State = Message.State.Clear (MessageState.Try5);
				Message.State = Message.State.Set (MessageState.Try6);
			}
		}

        /// <summary>
        /// Replaces the whole flag set with Pending alone, which drops any Try, Failed, Finished
        /// and Working flags.
        /// </summary>
        public void ResetSendingValues()
        {
            Message.State = MessageState.Pending;
        }

        /// <summary>
        /// Try flags are left as they are. Clearing Pending and Working makes both Pending and
        /// Sending report false afterwards, and because Failed is set, Success stays false even
        /// though Finished is set.
        /// </summary>
        public void SetFailedState()
        {
            Message.State = Message.State.Set(MessageState.Failed);
            Message.State = Message.State.Set(MessageState.Finished);
            Message.State = Message.State.Clear(MessageState.Pending);
            Message.State = Message.State.Clear(MessageState.Working);
        }

        /// <summary>
        /// The first read encrypts the plain content with SharedKey into the copy and stores that
        /// copy as MessageRoot. Later reads copy the stored, already encrypted payload without
        /// encrypting it again, so changing SharedKey has no effect until ClearUploadFlag resets
        /// the flag.
        /// </summary>
        public SendMessageRootObject EncryptedMessage
        {
            get
            {
                SendMessageRootObject send = MessageRoot.GetSendMessageCopy();

                if (!_alreadyEncrypted)
                {
                    send.message.content = Settings.AesEncryptAsString (MessageRoot.message.content, SharedKey);

                    //bypass our encryption checks after first encryption
                    MessageRoot = send;

                    _alreadyEncrypted = true;
                }

                return send;
            }
        }

		/// <summary>
		/// Puts the Message's current Body back as plain content, sets no_push to 1 and clears the
		/// encrypted flag, so the next EncryptedMessage read encrypts this content.
		/// </summary>
		public void ClearUploadFlag()
		{
			Message.ClearUploadFlag();

			MessageRoot.message.content = Message.Body;

			MessageRoot.message.no_push = 1;
			_alreadyEncrypted = false;
		}

        /// <summary>
        /// This overload compares references with ==, while the typed overload below and
        /// GetHashCode go by Message.Id.
        /// </summary>
        public override bool Equals(object obj)
        {
            var item = obj as MsgSender;

            if (item == null)
            {
                return false;
            }

            return this == item;
        }

        public bool Equals (MsgSender p)
        {
            if ((object)p == null)
            {
                return false;
            }

            return Message.Id == p.Message.Id;
        }

        public override int GetHashCode() 
        {
            return Message.Id.GetHashCode();
        }

        public override string ToString()
        {
            return $"MsgSender({Message.GroupId}, {Message.Id} - {Message.State})";
        }
    }
}
