/*
 * Organization list with per-organization settings. These cover passcode use and its timeout in
 * minutes, a retention policy number, and flags for directory, video, closed network and photo
 * access.
 */
namespace Chat.Core.Model
{
    public class OrganizationRootobject
    {
        public OrganizationData[] organizations { get; set; }
    }

    public class OrganizationData
    {
        public string id { get; set; }
        public string name { get; set; }
        public int client_passcode_timeout_in_minutes { get; set; }
        public int client_retention_policy { get; set; }
        public bool client_passcode { get; set; }
        public bool directory_enabled { get; set; }
        public bool video_disabled { get; set; }
        public bool closed_network { get; set; }
        public bool photo_access { get; set; }
    }
}
