// Replacement of the chat server that can't be had here: one client's WebSocket (session login, ping, error frames).
using System;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Chat.Core.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebSocketState = System.Net.WebSockets.WebSocketState;

namespace ChatServer
{
    public partial class ChatSocket
    {
        public const string BadTokenMessage = "Invalid Authentication Token.";

        private readonly WebSocket _socket;
        private readonly Store _store;
        private readonly SemaphoreSlim _sendLock = new SemaphoreSlim(1, 1);

        public ChatSocket(WebSocket socket, Store store)
        {
            _socket = socket;
            _store = store;
        }

        /// <summary>
        /// Null until a "session" frame brings a known token.
        /// </summary>
        public User User { get; private set; }

        public async Task Run(CancellationToken cancel)
        {
            var buffer = new byte[16 * 1024];
            while (_socket.State == WebSocketState.Open)
            {
                using (var frame = new MemoryStream())
                {
                    WebSocketReceiveResult result;
                    do
                    {
                        result = await _socket.ReceiveAsync(new ArraySegment<byte>(buffer), cancel);
                        frame.Write(buffer, 0, result.Count);
                    }
                    while (!result.EndOfMessage);

                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        await _socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, cancel);
                        return;
                    }
                    await Handle(Encoding.UTF8.GetString(frame.ToArray()));
                }
            }
        }

        private async Task Handle(string text)
        {
            JObject frame;
            try
            {
                frame = JObject.Parse(text);
            }
            catch (JsonException)
            {
                Console.WriteLine("WS <- unreadable frame");
                return;
            }

            if (frame["system"] != null)
            {
                Console.WriteLine("WS <- system {0}", frame["system"]);
                if ((string)frame["system"] == "ping")
                    await Send(new RootobjectSystem { system = "ping" });
                return;
            }

            var session = frame["session"] == null ? null : frame["session"].ToObject<WSSession>();
            if (session != null)
                User = _store.UserOf(session.token);
            Console.WriteLine("WS <- {0} (user {1})", session != null ? "session" : "frame", User == null ? "none" : User.Id.ToString());
            if (User == null)
                await Send(new RootobjectError { error = new Error { message = BadTokenMessage } });
            else if (session != null)
                await Send(new RootobjectSystem { session = new SessionData { authorized = true } });
            if (User != null)
                HandleConversations(frame, session != null);
        }

        public async Task Send(object frame)
        {
            var json = JsonConvert.SerializeObject(frame, JsonSettings.DefaultSerializationSettings);
            await _sendLock.WaitAsync();
            try
            {
                if (_socket.State == WebSocketState.Open)
                    await _socket.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(json)), WebSocketMessageType.Text, true, CancellationToken.None);
            }
            finally
            {
                _sendLock.Release();
            }
            Console.WriteLine("WS -> {0}", json);
        }
    }
}
