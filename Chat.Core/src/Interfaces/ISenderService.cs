/*
 * Declares the outgoing message sender: load and unload, queue text or media for a group with a
 * sent time, stop a send by message id, stop the WebSocket, send a simple string, and retry a
 * stored message.
 */
namespace Chat.Core.Interfaces
{
	using Chat.Core.Helpers.Telemetry;
	using Chat.Core.Model;
	using System.Runtime.CompilerServices;
	using System.Threading.Tasks;

	public interface ISenderService
	{
		void Load();

		void Unload();

        /// <summary>
        /// callerName and sourceFilePath are filled by the compiler with caller info, so callers
        /// normally leave them out.
        /// </summary>
        void EnqueueText(SendMessageRootObject message, Group group, double sentAt, CTQContext ctqContext = null,
                [CallerMemberName] string callerName = "", [CallerFilePath] string sourceFilePath = "");

        void EnqueueMedia(SendMessageRootObject message, Group group, double sentAt, CTQContext ctqContext = null,
            [CallerMemberName] string callerName = "", [CallerFilePath] string sourceFilePath = "");

		void StopAndClearMessageSend(string messageId);

		void StopWebSocket();

		Task<bool> SendSimpleMessageAsync(string message, bool skipMakeSure = false, bool sendIfClosed = true);

        void RetrySend(Message msg, string key, bool shouldAddNow = false, [CallerMemberName] string callerName = "",
            [CallerFilePath] string sourceFilePath = "");
	}
}
