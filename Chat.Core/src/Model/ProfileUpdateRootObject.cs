/*
 * Shapes a profile update payload. The root holds one ProfileUpdate with the user's id, names,
 * url, lock and presence flags, and organization data.
 */
namespace Chat.Core.Model
{
    public class ProfileUpdateRootObject
    {
        public ProfileUpdate profile_update { get; set; }
    }

    public class ProfileUpdate
    {
        public int id { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string url { get; set; }
        public bool locked { get; set; }
        public bool in_presence { get; set; }
        public OrganizationData[] organizations { get; set; }
    }
}
