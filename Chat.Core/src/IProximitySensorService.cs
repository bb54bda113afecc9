/*
 * A settable flag for proximity monitoring plus a read-only sensor state.
 */
namespace Chat.Core
{
    public interface IProximitySensorService
    {
        bool ProximityMonitorEnabled { get; set; }
        bool ProximityState { get; }
    }
}
