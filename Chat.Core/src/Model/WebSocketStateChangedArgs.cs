/*
 * Event arguments that carry the new WebSocketState, fixed at construction.
 */
using System;

namespace Chat.Core.Model
{
    public class WebSocketStateChangedArgs : EventArgs
    {
        public WebSocketStateChangedArgs(WebSocketState webSocketState)
        {
            this.State = webSocketState;
        }

        public WebSocketState State { get; private set; }
    }
}
