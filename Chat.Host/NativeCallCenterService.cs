// Stands in for the phone's call center (GSM calls): the console's "phone call" and "phone hangup" commands start and end a phone call.
using Chat.Core;
using Chat.Core.Interfaces;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;

namespace Chat.Host
{
    public class NativeCallCenterService : INativeCallCenterService
    {
        public bool IsNativeCallActive { get; private set; }

        public bool IsNativeCallMonitorEnabled { get; set; }

        public void SetNativeCall(bool active)
        {
            if (IsNativeCallActive == active)
                return;
            IsNativeCallActive = active;
            Mvx.Resolve<IMvxMessenger>().Publish(new NativeCallStateChangedMessage(this, active));
        }
    }
}
