/*
 * An authentication contract with an async Authenticate that may take a telemetry context, a
 * settable two-state status, and a ManualResetEvent exposed for push-activation waits.
 */
using System.Threading;
using System.Threading.Tasks;
using Chat.Core.Helpers.Telemetry;
using Cirrious.CrossCore;

namespace Chat.Core.Interfaces
{
    public enum AuthenticationState
    {
        Authenticated,
        NotAuthenticated,
    }

    public interface IAuthenticationService
    {
        Task<bool> Authenticate(CTQContext ctqContext = null);
        AuthenticationState AuthenticationState { get; set; }
        ManualResetEvent MreWaitPushActivation { get; }
    }
}
