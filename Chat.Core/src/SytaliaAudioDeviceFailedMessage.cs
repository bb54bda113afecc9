/*
 * Messenger payload carrying an audio device error; BaseCallStreamingService shows Error in an
 * "Error" dialog when it receives one.
 */
using Chat.Core.Helpers.Telemetry;
using Chat.Core.Messages;
using Chat.Core.Model;
using Chat.Core.Resources;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;

namespace Chat.Core
{
	public class SytaliaAudioDeviceFailedMessage : BaseMessage
	{
		public string Error { get; set; } 

		public SytaliaAudioDeviceFailedMessage(object sender, string errorDescription)
			: base(sender)
		{
			Error = errorDescription;
		}
	}
}
