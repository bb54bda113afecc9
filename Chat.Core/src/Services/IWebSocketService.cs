/*
 * Contract for a WebSocket connection wrapper: methods start, open, send credentials and messages,
 * and close it, with CloseAsync returning a bool task where Close returns nothing. Read-only
 * IsActive and WebSocketState properties and five events report opening, errors, closing, received
 * messages and state changes.
 */
using Chat.Core.Model;

using System;
using System.Threading.Tasks;

namespace Chat.Core.Services
{
    public interface IWebSocketService
    {
        #region Methods 

        void StartConnection(string uri);

        void Deactivate();

        void Open();

        void StartOpen();

        void SendCredentials(string jsData);

        void SendAsync(string message); 

        void Close();

        Task<bool> CloseAsync();

        #endregion 

        #region Properties 

        bool IsActive
        {
            get;
        }

        WebSocketState WebSocketState
        {
            get;
        }

        #endregion
        #region Events

        event EventHandler Opened;
        event EventHandler<ErrorEventArgs> Error;
        event EventHandler Closed;
        event EventHandler<MessageReceivedEventArgs> MessageReceived;
        event EventHandler<WebSocketStateChangedArgs> StateChanged;

        #endregion
    }
}
