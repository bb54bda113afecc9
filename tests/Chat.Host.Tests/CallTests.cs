/*
 * Runs the app's call screens end to end against a test server and checks what the app did, from
 * its screens and from the calls the JniJournal records. CallTests builds, in the server's Store,
 * a peer with a private group shared with the signed-in user. It then hands each job a driver
 * function that turns short lines into messages the peer posts, or reads back the app user's last
 * call message. The driver keeps the current session and call type between lines, so "accept" and
 * "end" act on whichever call the previous "call", "old" or "last" line set.
 */
using System;
using System.Linq;
using System.Text;
using Android.Runtime;
using Chat.Core.Model;
using Chat.Core.ViewModels;
using ChatServer;
using Newtonsoft.Json;
using User = ChatServer.User;
using Xunit;

namespace Chat.Host.Tests
{
    // The call jobs as the app's user runs them; the other user calls and answers through the server (peer lines).
    public static partial class Jobs
    {
        /// <summary>
        /// Waits until the thread list has exactly the given number of chats, so an extra or
        /// missing chat ends in a timeout, then opens Threads[0] and returns the chat screen.
        /// </summary>
        private static ChatViewModel OpenChat(AppSession app, int chats = 1)
        {
            var main = app.WaitFor<MainViewModel>();
            app.Until(() => main.ThreadsVM.Threads.Count == chats, "the chat with the peer");
            app.Type("run ThreadsVM.ShowThreadCommand ThreadsVM.Threads[0]");
            return app.WaitFor<ChatViewModel>();
        }

        /// <summary>
        /// The count is cumulative over every screen recorded since the app started, so a job's
        /// second call passes 2; WaitFor then returns the latest call screen of that type.
        /// </summary>
        private static CallAgViewModel NextCall(AppSession app, int count)
        {
            app.Until(() => app.Screens.Count(s => s == "CallAgViewModel") == count, "call screen " + count);
            return app.WaitFor<CallAgViewModel>();
        }

        /// <summary>
        /// Any current screen other than a CallAgViewModel counts as closed, including a
        /// PermissionRequestViewModel or the chat.
        /// </summary>
        private static void Closed(AppSession app)
        {
            app.Until(() => !(app.Host.Presenter.Current is CallAgViewModel), "call screen closed");
        }

        // The last call of the live engine's class and member, as the stand-in's journal has it.
        private static JniCall Java(string member)
        {
            // Matches by member name only and gives null when no such entry exists yet; the waits
            // below poll on that null, and callers check the class themselves.
            return JniJournal.Entries.LastOrDefault(c => c.Member == member);
        }

        /// <summary>
        /// Checks the latest joinChannel: argument 1 must be the session and argument 0 a string
        /// starting with "004". The latest publish or unpublish on LivePublisher must be a publish,
        /// so the call is not left unpublished.
        /// </summary>
        private static void InProgressOnChannel(AppSession app, CallAgViewModel call, string session)
        {
            app.Until(() => call.CurrentCallState == CallAgState.InProgress, "call in progress");
            var join = Java("joinChannel");
            Assert.Equal("io/agora/live/LiveEngine", join.Class);
            Assert.Equal(session, join.Arguments[1]);
            Assert.StartsWith("004", (string)join.Arguments[0]);
            Assert.Equal("publish", JniJournal.Entries.Last(c => c.Class == "io/agora/live/LivePublisher" && (c.Member == "publish" || c.Member == "unpublish")).Member);
        }

        /// <summary>
        /// Places an audio call, then a video call, in one app session; each invitation is read
        /// back before the peer accepts it.
        /// </summary>
        public static void PlaceCall(string data, int port, Func<string, string> peer)
        {
            using (var app = SignedIn(data, port))
            {
                OpenChat(app);
                app.Type("run StartAudioCall");
                var call = NextCall(app, 1);
                // This poll also stores the invitation's session and type in the driver, which the
                // following peer("accept") answers; without it, accept would go out with no
                // session.
                app.Until(() => peer("last").StartsWith("AudioCall calling"), "audio invitation to the peer");
                Assert.True(call.IsCaller);
                Assert.Equal("Calling...", call.CurrentCallStateTitle);
                peer("accept");
                // peer("last") still returns the app user's own "AudioCall calling <session>"
                // message, so word 2 of the split is the session.
                InProgressOnChannel(app, call, peer("last").Split(' ')[2]);
                // The expected argument differs by call kind: 1 here, 3 for the video call, 2
                // after muting a video call.
                Assert.Equal(new object[] { 1 }, Java("setMediaType").Arguments);
                app.Type("run EndCall");
                Closed(app);

                app.Type("run StartVideoCall");
                var video = NextCall(app, 2);
                app.Until(() => peer("last").StartsWith("VideoCall calling"), "video invitation to the peer");
                peer("accept");
                InProgressOnChannel(app, video, peer("last").Split(' ')[2]);
                app.Until(() => video.LocalVideoEnabled, "own video on");
                Assert.Equal(new object[] { 3 }, Java("setMediaType").Arguments);
                Assert.NotNull(Java("startPreview"));
            }
        }

        /// <summary>
        /// The peer calls twice: the app declines the audio call and accepts the video call. Each
        /// reply is checked as the app user's last message "&lt;type&gt; &lt;verb&gt;
        /// &lt;session&gt;".
        /// </summary>
        public static void ReceiveCall(string data, int port, Func<string, string> peer)
        {
            using (var app = SignedIn(data, port))
            {
                OpenChat(app);
                var session = peer("call audio");
                var call = NextCall(app, 1);
                Assert.True(call.IsIncomingCall);
                app.Until(() => call.IncomingCallLayerAvailable, "incoming call controls");
                app.WaitForLine("[sound] rings (incoming voice call)");
                app.Type("run DeclineCall");
                app.Until(() => peer("last") == "AudioCall decline " + session, "decline to the peer");
                Closed(app);

                session = peer("call video");
                call = NextCall(app, 2);
                app.Type("run AcceptCall");
                app.Until(() => peer("last") == "VideoCall accept " + session, "accept to the peer");
                InProgressOnChannel(app, call, session);
                app.Until(() => call.LocalVideoEnabled, "own video on");
                // A command line to the host; the peer's video is then expected on screen and a
                // subscribe call in the journal.
                app.Type("agora joined 7");
                app.Until(() => call.RemoteVideoEnabled, "the peer's video shown");
                Assert.NotNull(Java("subscribe"));
            }
        }

        /// <summary>
        /// Type waits for a round trip on the main thread, so the asserts right after each command
        /// read the state that command left.
        /// </summary>
        public static void CallControls(string data, int port, Func<string, string> peer)
        {
            using (var app = SignedIn(data, port))
            {
                OpenChat(app);
                var session = peer("call video");
                var call = NextCall(app, 1);
                app.Type("run AcceptCall");
                InProgressOnChannel(app, call, session);
                app.Until(() => call.LocalVideoEnabled, "own video on");

                app.Type("run ToggleAudio");
                Assert.False(call.AudioEnabled);
                Assert.Equal(new object[] { 2 }, Java("setMediaType").Arguments);
                app.Type("run SwitchCamera");
                Assert.Equal("io/agora/live/LivePublisher", Java("switchCamera").Class);
                var speaker = call.SpeakerEnabled;
                app.Type("run SwitchSoundOutput");
                // Only a change of the speaker setting is required, whatever its start value; the
                // sound line then has to match the new value.
                Assert.NotEqual(speaker, call.SpeakerEnabled);
                app.WaitForLine(call.SpeakerEnabled ? "[sound] sound to the loudspeaker" : "[sound] sound to the earpiece");

                // A phone call must put the call on hold with an unpublish; the hangup must bring
                // it back with a publish as the latest of the two.
                app.Type("phone call");
                app.Until(() => call.CallOnHold, "call on hold");
                Assert.NotNull(Java("unpublish"));
                app.Type("phone hangup");
                app.Until(() => !call.CallOnHold, "call back from hold");
                Assert.Equal("publish", JniJournal.Entries.Last(c => c.Member == "publish" || c.Member == "unpublish").Member);
            }
        }

        /// <summary>
        /// Ends one call from the app and lets the peer end the next; in both cases the call screen
        /// must close and the channel be left.
        /// </summary>
        public static void EndCall(string data, int port, Func<string, string> peer)
        {
            using (var app = SignedIn(data, port))
            {
                OpenChat(app);
                var session = peer("call audio");
                var call = NextCall(app, 1);
                app.Type("run AcceptCall");
                InProgressOnChannel(app, call, session);
                app.Type("run SwitchSoundOutput");
                Assert.True(call.SpeakerEnabled);
                app.Type("run EndCall");
                app.Until(() => peer("last") == "AudioCall end " + session, "end to the peer");
                Closed(app);
                Assert.NotNull(Java("leaveChannel"));

                session = peer("call audio");
                call = NextCall(app, 2);
                app.Type("run AcceptCall");
                InProgressOnChannel(app, call, session);
                // The speaker turned on during the first call must not carry over to the second.
                Assert.False(call.SpeakerEnabled);
                // Counting before and after the peer's end shows that exactly one more
                // leaveChannel happened.
                var left = JniJournal.Entries.Count(c => c.Member == "leaveChannel");
                peer("end");
                Closed(app);
                Assert.Equal(left + 1, JniJournal.Entries.Count(c => c.Member == "leaveChannel"));
            }
        }

        /// <summary>
        /// "old 31" pushes an invitation sent 31 minutes ago, which must not open a call screen;
        /// "old 29" must open one.
        /// </summary>
        public static void OldInvitation(string data, int port, Func<string, string> peer)
        {
            using (var app = SignedIn(data, port))
            {
                OpenChat(app);
                peer("old 31");
                // The absence of a screen cannot be waited for, so a fixed pause gives the push
                // time to arrive before the check.
                System.Threading.Thread.Sleep(1500);
                Assert.DoesNotContain("CallAgViewModel", app.Screens);
                peer("old 29");
                Assert.True(NextCall(app, 1).IsIncomingCall);
            }
        }

        // An older client's invitation runs on the video-session engine (Com.Sytalia.Android).
        public static void ReceiveSessionCall(string data, int port, Func<string, string> peer)
        {
            // The peer's "session call" returns the recipient token, which must be the only
            // argument of the engine's connect.
            using (var app = SignedIn(data, port))
            {
                OpenChat(app);
                var token = peer("session call");
                var call = app.WaitFor<Chat.Core.CallViewModel>();
                app.Until(() => call.CanAcceptCall, "incoming call controls");
                app.Type("run AcceptCall");
                app.Until(() => Java("connect") != null, "session connecting");
                Assert.Equal(new object[] { token }, Java("connect").Arguments);
                app.Type("sytalia connected", "sytalia stream");
                Assert.Equal("com/sytalia/android/Session", Java("publish").Class);
                app.Until(() => Java("subscribe") != null, "the peer's stream subscribed");
                app.Type("sytalia video on");
                app.Until(() => call.IsSubscriberVideoEnabled, "the peer's video shown");
                app.Type("run EndCall");
                // "False" comes from the driver's "session open" when the server no longer finds
                // the call open after EndCall.
                app.Until(() => peer("session open") == "False", "session over on the server");
                app.Until(() => Java("disconnect") != null, "session disconnected");
            }
        }

        // The legacy call screen opened from a chat places a call on the video-session engine; the peer accepts it through the server.
        public static void PlaceSessionCall(string data, int port, Func<string, string> peer)
        {
            // Opens the legacy screen by a command naming the chat's group id, with startCall on
            // and video off.
            using (var app = SignedIn(data, port))
            {
                var chat = OpenChat(app);
                app.Type("open CallViewModel startCall=true videoEnabled=false groupId=" + chat.Group.Id);
                var call = app.WaitFor<Chat.Core.CallViewModel>();
                // The peer answers the invitation once the server has acknowledged it to the caller: an answer to a call the screen does not know yet is ignored.
                app.Until(() => call.CurrentCallStateTitle == "Calling..." && call.ActiveCallId != null && peer("session accept") != null, "invitation to the peer");
                app.Until(() => Java("connect") != null, "session connecting");
                app.Type("sytalia connected");
                Assert.Equal("com/sytalia/android/Session", Java("publish").Class);
                app.Type("run EndCall");
                app.Until(() => peer("session open") == "False", "session over on the server");
            }
        }

        /// <summary>
        /// The user has two private chats, one with each peer, so OpenChat waits for two threads.
        /// </summary>
        public static void SecondCall(string data, int port, Func<string, string> peer, Func<string, string> other)
        {
            using (var app = SignedIn(data, port))
            {
                OpenChat(app, 2);
                app.Type("run StartAudioCall");
                var call = NextCall(app, 1);
                app.Until(() => peer("last").StartsWith("AudioCall calling"), "invitation to the peer");
                peer("accept");
                InProgressOnChannel(app, call, peer("last").Split(' ')[2]);

                var session = other("call video");
                // While the first call is in progress, the second peer's video call is answered by
                // the app with a decline, and no second call screen appears.
                app.Until(() => other("last") == "VideoCall decline " + session, "the second call declined");
                Assert.Equal(1, app.Screens.Count(s => s == "CallAgViewModel"));

                // Going back to the chat and starting a video call prints a line naming "another
                // call", while the first call stays in progress.
                app.Type("back");
                app.WaitFor<ChatViewModel>();
                app.Type("run StartVideoCall");
                app.WaitForLine("another call");
                Assert.Equal(1, app.Screens.Count(s => s == "CallAgViewModel"));
                Assert.Equal(CallAgState.InProgress, call.CurrentCallState);
            }
        }
    }

    /// <summary>
    /// IClassFixture shares one ServerFixture across all facts, but xUnit builds a new CallTests
    /// per fact, so each gets its own fresh data folder under DataRoot.
    /// </summary>
    public class CallTests : IClassFixture<ServerFixture>
    {
        private const string Password = "Secret123!";
        private readonly ServerFixture _server;
        private readonly string _data;

        public CallTests(ServerFixture server)
        {
            _server = server;
            _data = System.IO.Path.Combine(server.DataRoot, Guid.NewGuid().ToString("N"));
        }

        private Store Store
        {
            get { return _server.Server.Store; }
        }

        // A peer with whom the app's user has a private chat.
        private Func<string, string> Peer(User me, string greeting)
        {
            // Each call adds a user "bob" and a group of type Private with the app's user as
            // member, posts the greeting from the peer, and returns a driver for that group.
            var peer = Store.UserNamed(_server.AddUser("bob", Password, true));
            var group = Store.CreateGroup(peer, new GroupCreateOrUpdate { name = "PrivateGroup", type = "Private", members_attributes = new[] { new MemberCreate { user_id = me.Id } } });
            Post(peer, group, "text", greeting, Store.Now());
            return Driver(peer, me, group);
        }

        // Lines the peer "does": call audio|video (gives the session), accept, end, session call (an older client's invitation; gives the token),
        // old <minutes> (an invitation sent that long ago), session accept (of the app user's invitation; gives the peer's token), session open; and last: the app user's last call message as "<type> <verb> <session>".
        private Func<string, string> Driver(User peer, User me, Store.ServerGroup group)
        {
            // Shared by every line given to one driver; "accept", "end" and "session open" use
            // whatever the last line that set them left here.
            string session = null, type = null;
            return line =>
            {
                var words = line.Split(' ');
                // "old" is always an audio call and takes minutes as its second word; int.Parse
                // throws on anything else.
                if (words[0] == "call" || words[0] == "old")
                {
                    session = Guid.NewGuid().ToString("N");
                    type = words[0] == "old" || words[1] == "audio" ? "AudioCall" : "VideoCall";
                    // Minutes are multiplied by 60 before being taken off Store.Now(): "old 31"
                    // gives Now() − 1860, a new call gives Now().
                    var sentAt = Store.Now() - (words[0] == "old" ? int.Parse(words[1]) * 60 : 0);
                    // Only an old invitation is pushed straight to the app's user with its past
                    // sending time; a new one goes through Store.Post like any other message.
                    Post(peer, group, type, Call(session, "calling", peer.Id, sentAt), sentAt, words[0] == "old" ? me : null);
                    return session;
                }
                if (line == "accept" || line == "end")
                {
                    Post(peer, group, type, Call(session, line, peer.Id, Store.Now()), Store.Now());
                    return session;
                }
                if (line == "session call")
                {
                    var video = Store.NewCall(peer);
                    session = video.session;
                    // The invitation carries the key, the session and the recipient token as JSON
                    // under content type "call_audio"; the token is returned for the job to
                    // compare.
                    Post(peer, group, "call_audio", JsonConvert.SerializeObject(new VideoCallSytaLiaObject { key = video.key, session = video.session, token = video.recipient_token }), Store.Now());
                    return video.recipient_token;
                }
                if (line == "session accept")
                {
                    // Takes the app user's latest "call_audio" message, decodes it from base64,
                    // decrypts it with the group key and reads its session. It returns null while
                    // no invitation exists, which keeps the caller's wait polling. The job's
                    // condition asks only after the screen knows the call, so AnswerCall is
                    // reached once.
                    var invitation = group.Messages.Select(m => m.Message).LastOrDefault(m => m.user_id == me.Id && m.content_type == "call_audio");
                    session = invitation == null ? null : JsonConvert.DeserializeObject<VideoCallSytaLiaObject>(Encoding.UTF8.GetString(Store.Decrypt(Convert.FromBase64String(invitation.content), group.Key))).session;
                    return session == null ? null : Store.AnswerCall(peer, new VideoCallActionJson { session = session, message = invitation.id }, true).token;
                }
                // Looks up the last "call_audio" message from either user, so it follows the
                // latest invitation, and turns the result into "True" or "False".
                if (line == "session open")
                    return (Store.OpenCall(peer, new VideoCallActionJson { session = session, message = group.Messages.Last(m => m.Message.content_type == "call_audio").Message.id }) != null).ToString();
                // Every other line, "last" included, reads the app user's latest AudioCall or
                // VideoCall message and also sets session and type from it. With none yet it gives
                // an empty string, so the jobs' StartsWith and equality checks keep waiting.
                var last = group.Messages.Select(m => m.Message).LastOrDefault(m => m.user_id == me.Id && (m.content_type == "AudioCall" || m.content_type == "VideoCall"));
                if (last == null)
                    return string.Empty;
                var call = JsonConvert.DeserializeObject<CallAgoraObject>(Encoding.UTF8.GetString(Store.Decrypt(Convert.FromBase64String(last.content), group.Key)));
                session = call.session;
                type = last.content_type;
                return last.content_type + " " + call.verb + " " + call.session;
            };
        }

        private static string Call(string session, string verb, int userId, double at)
        {
            return JsonConvert.SerializeObject(new CallAgoraObject { session = session, verb = verb, user_id = userId, time_start = at });
        }

        // A message of the peer; an old one is pushed as the server delivers it late, with its first sending time.
        private void Post(User from, Store.ServerGroup group, string type, string body, double sentAt, User lateTo = null)
        {
            // Encrypted with the group key and then base64-encoded, the same form the driver
            // decodes when it reads messages back.
            var content = Convert.ToBase64String(Store.Encrypt(Encoding.UTF8.GetBytes(body), group.Key));
            if (lateTo == null)
                Store.Post(from, new SendMessage { id = Guid.NewGuid().ToString("D"), group_id = group.Id, content_type = type, content = content });
            else
                Store.Push(lateTo.Id, new ReceivedMessageRootobject { message = new ReceivedMessage { id = Guid.NewGuid().ToString("D"), group_id = group.Id, user_id = from.Id, sent_at = sentAt, content_type = type, content = content } });
        }

        /// <summary>
        /// Each fact signs a user into this fact's data folder, builds a peer for that user and
        /// hands the job's name, the folder, the server's port and the driver to Isolated.Run.
        /// </summary>
        [Fact]
        public void PlacesAnAudioAndAVideoCallFromAChat()
        {
            var peer = Peer(_server.SignedIn(_data), "hello");
            Isolated.Run("PlaceCall", _data, _server.Server.Port, peer);
        }

        [Fact]
        public void ReceivesACallDeclinesItAndAcceptsTheNext()
        {
            var peer = Peer(_server.SignedIn(_data), "hello");
            Isolated.Run("ReceiveCall", _data, _server.Server.Port, peer);
        }

        [Fact]
        public void MutesSwitchesCameraAndSpeakerAndHoldsForAPhoneCall()
        {
            var peer = Peer(_server.SignedIn(_data), "hello");
            Isolated.Run("CallControls", _data, _server.Server.Port, peer);
        }

        [Fact]
        public void EndsACallAndSeesThePeerEndOne()
        {
            var peer = Peer(_server.SignedIn(_data), "hello");
            Isolated.Run("EndCall", _data, _server.Server.Port, peer);
        }

        [Fact]
        public void IgnoresAnInvitationOlderThanThirtyMinutes()
        {
            var peer = Peer(_server.SignedIn(_data), "hello");
            Isolated.Run("OldInvitation", _data, _server.Server.Port, peer);
        }

        [Fact]
        public void ReceivesAndAcceptsAnOlderClientsSessionCall()
        {
            var peer = Peer(_server.SignedIn(_data), "hello");
            Isolated.Run("ReceiveSessionCall", _data, _server.Server.Port, peer);
        }

        [Fact]
        public void PlacesACallOnTheLegacyCallScreen()
        {
            var peer = Peer(_server.SignedIn(_data), "hello");
            Isolated.Run("PlaceSessionCall", _data, _server.Server.Port, peer);
        }

        [Fact]
        public void RefusesASecondCallWhileOneIsActive()
        {
            // The peer built first is the second caller; the one built last places and receives
            // the first call, and SecondCall takes them in that order.
            var me = _server.SignedIn(_data);
            var other = Peer(me, "hi");
            var peer = Peer(me, "hello");
            Isolated.Run("SecondCall", _data, _server.Server.Port, peer, other);
        }
    }
}
