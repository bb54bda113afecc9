/*
 * Contract for a call service: async methods request a call for a group, accept or end one, or
 * check whether one exists, each later call identified by a session and message id. Settable
 * properties hold shared call state: an active flag, the CallState, a pre-accepted flag and the
 * active call id.
 */
using System.Threading.Tasks;

using Chat.Core.Helpers.Telemetry;
using Chat.Core.Model;

namespace Chat.Core.Services
{
    public interface ICallService
    {
        #region Methods

        Task<VideoCallSytaLiaObject> RequestCall(Group group, CallType callType, CTQContext ctqContext = null);
        Task<VideoCallSytaLiaObject> RequestAcceptCall(string session, string messageId);
        Task RequestEndCall(string session, string messageId);
        Task<bool> CheckIfExistsCall(string session, string messageId);

        #endregion

        #region Properties

        bool IsActive
        {
            get;
            set;
        }

        CallState CurrentCallState
        {
            get;
            set;
        }

        bool CallPreAccepted
        {
            get;
            set;
        }

        string ActiveCallId
        {
            get;
            set;
        }

        #endregion
    }
}
