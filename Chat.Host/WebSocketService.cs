// The chat server's live socket on this machine, through System.Net.WebSockets.ClientWebSocket.
using System;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Chat.Core.Model;
using Chat.Core.Services;
using Cirrious.CrossCore;
using WebSocketState = Chat.Core.Model.WebSocketState;

namespace Chat.Host
{
    public class WebSocketService : IWebSocketService
    {
        private static readonly TimeSpan ConnectTimeout = TimeSpan.FromSeconds(10);
        /// <summary>
        /// Guards the address, the active flag, the current socket and its cancellation source.
        /// </summary>
        private readonly object _gate = new object();
        /// <summary>
        /// Lets one send run at a time, since a ClientWebSocket allows only one outstanding send.
        /// </summary>
        private readonly SemaphoreSlim _sendLock = new SemaphoreSlim(1, 1);
        private string _uri;
        private ClientWebSocket _socket;
        private CancellationTokenSource _cancel;
        /// <summary>
        /// Set by StartConnection and cleared by Deactivate; Open does nothing while it is false.
        /// </summary>
        private bool _active;
        private WebSocketState _state = WebSocketState.None;

        public event EventHandler Opened;
        public event EventHandler<ErrorEventArgs> Error;
        public event EventHandler Closed;
        public event EventHandler<MessageReceivedEventArgs> MessageReceived;
        public event EventHandler<WebSocketStateChangedArgs> StateChanged;

        public bool IsActive { get { return _active; } }

        public WebSocketState WebSocketState { get { return _state; } }

        public void StartConnection(string uri)
        {
            // Any earlier socket is dropped first; nothing connects until Open or StartOpen is
            // called.
            Deactivate();
            lock (_gate)
            {
                _uri = uri;
                _active = true;
            }
        }

        // Connects a fresh socket to the last given address and waits until it is open or has failed.
        public void Open()
        {
            ClientWebSocket socket;
            CancellationTokenSource cancel;
            lock (_gate)
            {
                // An attempt already connecting or open is left alone, so repeated calls never
                // start a second socket.
                if (!_active || _state == WebSocketState.Connecting || _state == WebSocketState.Open)
                    return;
                // Each attempt gets a fresh socket and token source; the locals keep this
                // attempt's pair even if Deactivate clears the fields.
                _cancel = cancel = new CancellationTokenSource();
                _socket = socket = new ClientWebSocket();
                _state = WebSocketState.Connecting;
            }
            StateChanged?.Invoke(this, new WebSocketStateChangedArgs(WebSocketState.Connecting));
            try
            {
                // The linked token fires on Deactivate or after the ten-second timeout, whichever
                // comes first.
                using (var timeout = CancellationTokenSource.CreateLinkedTokenSource(cancel.Token))
                {
                    timeout.CancelAfter(ConnectTimeout);
                    // Blocks the calling thread until connected or failed; StartOpen runs this on
                    // the thread pool.
                    socket.ConnectAsync(new Uri(_uri), timeout.Token).GetAwaiter().GetResult();
                }
            }
            catch (Exception ex)
            {
                // An attempt cancelled by Deactivate ends silently, while a timeout or refusal
                // goes on to report the failure.
                if (cancel.IsCancellationRequested && socket != _socket)
                    return;
                Mvx.TaggedTrace("[WS]", "connect to {0} failed: {1}", _uri, ex.Message);
                // A failed connect raises Error but not Closed.
                SetState(WebSocketState.Closed);
                Error?.Invoke(this, new ErrorEventArgs(ex));
                return;
            }
            SetState(WebSocketState.Open);
            // The receive loop starts before Opened is raised and shares this attempt's token, so
            // Deactivate stops it.
            Task.Run(() => Receive(socket, cancel.Token));
            Opened?.Invoke(this, EventArgs.Empty);
        }

        public void StartOpen()
        {
            Task.Run(() => Open());
        }

        // Drops the socket without raising Closed, so nobody reconnects it.
        public void Deactivate()
        {
            ClientWebSocket socket;
            lock (_gate)
            {
                // Once cleared, Open returns without connecting until StartConnection runs again.
                _active = false;
                socket = _socket;
                _socket = null;
                if (_cancel != null)
                    _cancel.Cancel();
            }
            // Abort happens outside the lock; the cancelled receive loop then returns without
            // raising Closed.
            if (socket != null)
                socket.Abort();
            // None, not Closed, marks a deliberate drop.
            SetState(WebSocketState.None);
        }

        public void SendCredentials(string jsData)
        {
            // Credentials go out as an ordinary text message.
            SendAsync(jsData);
        }

        public void SendAsync(string message)
        {
            // The socket is read once; with none, the message is dropped without an error.
            var socket = _socket;
            if (socket == null)
                return;
            // Each send waits its turn on the semaphore; a failure is reported through Error, not
            // to the caller.
            Task.Run(async () =>
            {
                await _sendLock.WaitAsync();
                try
                {
                    await socket.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(message)), WebSocketMessageType.Text, true, CancellationToken.None);
                }
                catch (Exception ex)
                {
                    Mvx.TaggedTrace("[WS]", "send failed: {0}", ex.Message);
                    Error?.Invoke(this, new ErrorEventArgs(ex));
                }
                finally
                {
                    _sendLock.Release();
                }
            });
        }

        public void Close()
        {
            _ = CloseAsync();
        }

        public async Task<bool> CloseAsync()
        {
            var socket = _socket;
            // Only an open socket is closed; any other state gives false.
            if (socket == null || socket.State != System.Net.WebSockets.WebSocketState.Open)
                return false;
            SetState(WebSocketState.Closing);
            try
            {
                // Sends the close frame without waiting for the reply; the receive loop sees the
                // server's close and raises Closed.
                await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "closing", CancellationToken.None);
                return true;
            }
            catch (Exception ex)
            {
                Mvx.TaggedTrace("[WS]", "close failed: {0}", ex.Message);
                return false;
            }
        }

        private async Task Receive(ClientWebSocket socket, CancellationToken cancel)
        {
            // A message longer than 16 KB arrives in several reads, which are joined until
            // EndOfMessage.
            var buffer = new byte[16 * 1024];
            var text = new StringBuilder();
            try
            {
                while (true)
                {
                    var result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), cancel);
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        // When the server started the close, a close frame is sent back to finish
                        // the handshake.
                        if (socket.State == System.Net.WebSockets.WebSocketState.CloseReceived)
                            await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "closed", CancellationToken.None);
                        break;
                    }
                    text.Append(Encoding.UTF8.GetString(buffer, 0, result.Count));
                    if (!result.EndOfMessage)
                        continue;
                    var message = text.ToString();
                    text.Clear();
                    MessageReceived?.Invoke(this, new MessageReceivedEventArgs(message));
                }
            }
            catch (Exception ex)
            {
                // Errors caused by Deactivate's cancellation are not reported.
                if (cancel.IsCancellationRequested)
                    return;
                Mvx.TaggedTrace("[WS]", "receive failed: {0}", ex.Message);
                Error?.Invoke(this, new ErrorEventArgs(ex));
            }
            // A server close or a receive error ends in the Closed state and event, unless
            // Deactivate cancelled the loop.
            if (cancel.IsCancellationRequested)
                return;
            SetState(WebSocketState.Closed);
            Closed?.Invoke(this, EventArgs.Empty);
        }

        private void SetState(WebSocketState state)
        {
            // State changes without the lock, and listeners hear only real changes.
            if (_state == state)
                return;
            _state = state;
            StateChanged?.Invoke(this, new WebSocketStateChangedArgs(state));
        }
    }
}
