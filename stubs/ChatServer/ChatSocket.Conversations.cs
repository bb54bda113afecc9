// Replacement of the chat server that can't be had here: the conversation frames of a client's WebSocket (messages, typing, read, notification answers).
using Chat.Core.Model;
using Newtonsoft.Json.Linq;
using WebSocketState = System.Net.WebSockets.WebSocketState;

namespace ChatServer
{
    public partial class ChatSocket
    {
        public bool IsOpen
        {
            get { return _socket.State == WebSocketState.Open; }
        }

        public void Drop()
        {
            _socket.Abort();
        }

        private void HandleConversations(JObject frame, bool session)
        {
            if (session)
                _store.Connect(this);
            else if (frame["message"] != null)
                _store.Post(User, frame["message"].ToObject<SendMessage>());
            else
                HandleSimple(_store, User, frame);
        }

        /// <summary>
        /// The frames that need no answer to the sender; false for none of them.
        /// </summary>
        public static bool HandleSimple(Store store, User user, JObject frame)
        {
            if (frame["typing"] != null)
                store.Typing(user, (int)frame["typing"]["group_id"]);
            else if (frame["read"] != null)
                store.Read(user, (int)frame["read"]["group_id"]);
            else if (frame["notification_confirm"] != null)
                store.Confirm(user, (string)frame["notification_confirm"], (int?)frame["polling_option"] ?? -1, true);
            else if (frame["notification_update"] != null)
                store.Confirm(user, (string)frame["notification_update"], -1, false);
            else
                return false;
            return true;
        }
    }
}
