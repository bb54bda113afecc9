namespace Chat.Core.Model
{

    // 
    // Summary:
    //     Defines the state of a System.Net.WebSockets.WebSocket connection.
    public enum WebSocketState
    {
        //
        // Summary:
        //     The initial state of the WebSocket after calling System.Net.WebSockets.WebSocket.CreateClientWebSocket(System.Uri)
        //     and System.Net.WebSockets.WebSocket.CreateServerWebSocket(System.Net.WebSockets.WebSocket)
        //     methods.
        None = -1,
        //
        // Summary:
        //     The System.Net.WebSockets.WebSocket is in the process of connecting.
        Connecting = 0,
        //
        // Summary:
        //     The System.Net.WebSockets.WebSocket is connected and open.
        Open = 1,
        //
        // Summary:
        //     The System.Net.WebSockets.WebSocket is in the process of closing.
        Closing = 2,
        //
        // Summary:
        //     The System.Net.WebSockets.WebSocket is closed.
        Closed = 3
    }

    /// <summary>
    /// Plain int copies of the enum values, for places that need constants.
    /// </summary>
    internal static class WebSocketStateConst
    {
        /// <summary>
        /// Must stay equal to the matching WebSocketState member values.
        /// </summary>
        public const int None = -1;
        public const int Connecting = 0;
        public const int Open = 1;
        public const int Closing = 2;
        public const int Closed = 3;
    }
}
