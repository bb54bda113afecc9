/*
 * Checks how MsgSender reads and changes the MessageState flags of the message it wraps. The tests
 * cover moving up through the Try levels, the phase properties Pending, Sending, Success and
 * Failed, failing and resetting, and a retry wait that grows with the level. The last test checks
 * that the encrypted payload is built once and rebuilt after the upload flag is cleared. All tests
 * but the last get their sender from Sender, which fixes every message field and varies only the
 * starting state.
 */
using System;
using Chat.Core.Helpers;
using Chat.Core.Model;
using Xunit;

namespace Chat.Core.Tests
{
    public class MsgSenderTests
    {
        /// <summary>
        /// Builds a text message "hi" in group 7 and wraps it with the key "key"; only State
        /// differs from test to test.
        /// </summary>
        static MsgSender Sender(MessageState state)
        {
            var msg = new Message { Id = "m1", GroupId = 7, PlainContentType = ChatConstants.TextMessageContentType, ContentType = ContentType.Text, Body = "hi" };
            msg.State = state;
            return new MsgSender(msg, "key");
        }

        /// <summary>
        /// The counter rises one level between Try levels only: Try6 is a ceiling and Pending has
        /// no level to raise.
        /// </summary>
        [Theory]
        [InlineData(MessageState.Try1, MessageState.Try2)]
        [InlineData(MessageState.Try6, MessageState.Try6)]
        [InlineData(MessageState.Pending, MessageState.Pending)]
        public void IncrementRetryCounter_MovesOneLevelUp(MessageState state, MessageState expected)
        {
            var sender = Sender(state);
            // TimeoutDuration is set first so the test shows that incrementing always blanks it to
            // "", even when the level cannot move.
            sender.Message.TimeoutDuration = "5";

            sender.IncrementRetryCounter();

            Assert.Equal(expected, sender.Message.State);
            Assert.Equal("", sender.Message.TimeoutDuration);
        }

        /// <summary>
        /// Try5 still has a retry left and Try6 has none; a Failed flag ends retries at any level,
        /// here Try3.
        /// </summary>
        [Theory]
        [InlineData(MessageState.Try5, true)]
        [InlineData(MessageState.Try6, false)]
        [InlineData(MessageState.Try3 | MessageState.Failed, false)]
        public void HasMoreRetries_UntilLastLevelOrFailure(MessageState state, bool expected)
        {
            Assert.Equal(expected, Sender(state).HasMoreRetries);
        }

        /// <summary>
        /// At Try1 even 0.3 s counts as elapsed. At Try5, 70.3 s has not elapsed and about 110 s
        /// remain (180 - 70.3 = 109.7, shown as "110"), so the Try5 wait is near three minutes. At
        /// 181.3 s the wait has elapsed and TimeoutDuration stays null.
        /// </summary>
        [Theory]
        [InlineData(MessageState.Try1, 0, true, null)]
        [InlineData(MessageState.Try5, 70, false, "110")]
        [InlineData(MessageState.Try5, 181, true, null)]
        public void HasTimeoutElapsed_WaitGrowsWithLevel_ShowsRemainingSeconds(MessageState state, int elapsed, bool expected, string remaining)
        {
            var sender = Sender(state | MessageState.Working);
            // The extra 300 ms puts each elapsed time a little past the whole second given, so 70
            // becomes 70.3 s.
            sender.TimeSent = DateTime.Now.AddSeconds(-elapsed).AddMilliseconds(-300);

            Assert.Equal(expected, sender.HasTimeoutElapsed);
            Assert.Equal(remaining, sender.Message.TimeoutDuration);
        }

        /// <summary>
        /// Pending alone is pending. Adding Working and a Try level makes it sending instead.
        /// Failed takes precedence over Working. Finished without Failed is success.
        /// </summary>
        [Theory]
        [InlineData(MessageState.Pending, true, false, false, false)]
        [InlineData(MessageState.Pending | MessageState.Working | MessageState.Try1, false, true, false, false)]
        [InlineData(MessageState.Working | MessageState.Try2 | MessageState.Failed, false, false, false, true)]
        [InlineData(MessageState.Finished, false, false, true, false)]
        public void PhaseFlags(MessageState state, bool pending, bool sending, bool success, bool failed)
        {
            var sender = Sender(state);

            Assert.Equal(pending, sender.Pending);
            Assert.Equal(sending, sender.Sending);
            Assert.Equal(success, sender.Success);
            Assert.Equal(failed, sender.Failed);
        }

        [Fact]
        public void SetFailedState_FinishesWithoutSuccess_ResetStartsOver()
        {
            // Failing keeps the Try3 level but replaces Pending and Working with Failed and
            // Finished, so Finished by itself does not mean success. The reset then strips
            // everything back to plain Pending.
            var sender = Sender(MessageState.Pending | MessageState.Working | MessageState.Try3);

            sender.SetFailedState();
            Assert.Equal(MessageState.Failed | MessageState.Finished | MessageState.Try3, sender.Message.State);
            Assert.False(sender.Success);
            Assert.False(sender.HasMoreRetries);

            sender.ResetSendingValues();
            Assert.Equal(MessageState.Pending, sender.Message.State);
            Assert.True(sender.Pending);
        }

        [Fact]
        public void EncryptedMessage_EncryptsOnceUntilUploadFlagCleared()
        {
            // With the device doubles registered, encrypted content reads as "enc(" followed by
            // the body and ")".
            Doubles.RegisterDevice();
            var msg = new Message { Id = "m2", GroupId = 7, ContentType = ContentType.ImageEx, Body = "{\"path\":\"p\",\"uploading\":true}" };
            var sender = new MsgSender(msg, "key");

            var first = sender.EncryptedMessage.message.content;
            Assert.StartsWith("enc({", first);
            // A second read gives the same content, so the payload is built once and then reused.
            Assert.Equal(first, sender.EncryptedMessage.message.content);

            // Clearing the flag rewrites uploading to false in the message body, and the next read
            // rebuilds the payload from that new body with no_push set to 1.
            sender.ClearUploadFlag();
            var resent = sender.EncryptedMessage.message;

            Assert.Equal("enc(" + msg.Body + ")", resent.content);
            Assert.Contains("\"uploading\":false", resent.content);
            Assert.Equal(1, resent.no_push);
        }
    }
}
