/*
 * Holds nullable ids of a chat and a call awaiting activation, a push-in-progress flag, and
 * methods to start calls and check calls pending from push.
 */
using Chat.Core.ViewModels;
using Cirrious.CrossCore;

namespace Chat.Core.Interfaces
{
    public interface IActivationService
    {
        int? PendingChatToActivate { get; set; }
        int? PendingCallToActivate { get; set; }

        bool CheckPendingCallToActivateFromPush(BaseViewModel activeVM);
        bool StartNewCall(int groupId, bool isVideoCall);
        bool PushInProgress { get; set; }
    }
}
