using System.Linq;

namespace Chat.Core.Model
{
    public static class OrganizationDataExtensions
    {
        /// <summary>
        /// On when any organization turns the closed network on; no organizations means off.
        /// </summary>
        public static bool IsClosedNetworkEnabled(this OrganizationData[] organizations)
        {
            return organizations != null && organizations.Any(o => o.closed_network);
        }
    }
}
