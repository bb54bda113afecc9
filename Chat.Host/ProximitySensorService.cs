// Stands in for the phone's proximity sensor: this console has none, so nothing is ever near while the monitor runs.
using Chat.Core;

namespace Chat.Host
{
    public class ProximitySensorService : IProximitySensorService
    {
        public bool ProximityMonitorEnabled { get; set; }

        public bool ProximityState
        {
            get { return false; }
        }
    }
}
