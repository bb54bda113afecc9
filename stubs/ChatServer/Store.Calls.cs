// Replacement of the chat server that can't be had here: video call sessions (caller, tokens, the invitation message) and their accept/decline frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Chat.Core.Model;

namespace ChatServer
{
    public partial class Store
    {
        /// <summary>
        /// The video service's project key handed to the clients with each session.
        /// </summary>
        public const string VideoApiKey = "chat-server-video";

        public class CallSession
        {
            public string Id;
            public int CallerId;
            public string Token;
            public string RecipientToken;
            public bool Open = true;
        }

        private readonly Dictionary<string, CallSession> _calls = new Dictionary<string, CallSession>();

        private static string Random(int bytes)
        {
            return Convert.ToHexString(RandomNumberGenerator.GetBytes(bytes)).ToLowerInvariant();
        }

        public VideoCallResponse NewCall(User caller)
        {
            var call = new CallSession { Id = Random(16), CallerId = caller.Id, Token = Random(24), RecipientToken = Random(24) };
            lock (_lock)
                _calls[call.Id] = call;
            return new VideoCallResponse { session = call.Id, token = call.Token, recipient_token = call.RecipientToken, key = VideoApiKey };
        }

        /// <summary>
        /// The open session of a call invitation in a group of the user; null when unknown or over.
        /// </summary>
        public CallSession OpenCall(User user, VideoCallActionJson action)
        {
            lock (_lock)
            {
                CallSession call;
                return action != null && action.session != null && _calls.TryGetValue(action.session, out call) && call.Open && CallGroup(user, action.message) != null ? call : null;
            }
        }

        /// <summary>
        /// Accepts (the recipient's token back) or ends the call, and tells the group's other members by a "video" frame.
        /// </summary>
        public VideoCallResponse AnswerCall(User user, VideoCallActionJson action, bool accept)
        {
            var call = OpenCall(user, action);
            if (call == null)
                return null;
            ServerGroup group;
            lock (_lock)
            {
                call.Open = accept;
                group = CallGroup(user, action.message);
            }
            var frame = new VideoMessageReceivedRootObject { video = new VideoMessageReceived { message_id = action.message, action = accept ? "accept" : "decline" } };
            foreach (var id in group.Members.Keys.ToList().Where(id => id != user.Id))
                Push(id, frame);
            return new VideoCallResponse { session = call.Id, token = user.Id == call.CallerId ? call.Token : call.RecipientToken, key = VideoApiKey };
        }

        private ServerGroup CallGroup(User user, string messageId)
        {
            return _groups.FirstOrDefault(g => g.Members.ContainsKey(user.Id) && g.Messages.Any(m => m.Message.id == messageId));
        }
    }
}
