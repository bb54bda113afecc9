/*
 * Describes a client device. ClientDataRoot wraps the identifier, device name, operating system,
 * its version and the application version. ClientDataUpdatedRootobject wraps the same fields plus
 * wiped and success flags.
 */
namespace Chat.Core.Model
{
    public class ClientDataRoot
    {
        public ClientData client { get; set; }
    }

    public class ClientData
    {
        public string identifier { get; set; }
        public string device_name { get; set; }
        public string os { get; set; }
        public string os_version { get; set; }
        public string application_version { get; set; }
    }

    public class ClientDataUpdatedRootobject
    {
        public ClientDataUpdated client { get; set; }
    }

    public class ClientDataUpdated
    {
        public string identifier { get; set; }
        public string device_name { get; set; }
        public string os { get; set; }
        public string os_version { get; set; }
        public string application_version { get; set; }
        /// <summary>
        /// Both flags default to false when the JSON leaves them out.
        /// </summary>
        public bool wiped { get; set; }
        public bool success { get; set; }
    }
}
