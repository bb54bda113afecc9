/*
 * Profile shapes for reading and writing the user's own profile. ProfileData is what the server
 * returns, including organizations, client version strings, keys and a system_settings map. The
 * uploads share BaseProfileData. ProfileDataUpload adds title, organizations, location and
 * presence, and three subclasses add a password, a security answer or both.
 * QuickRegisterProfileDataUpload builds directly on the base with a username, password and answer.
 * Each upload is sent inside a root object under a profile key.
 */
using System.Collections.Generic;
using Chat.Core.Helpers;
using Newtonsoft.Json;

namespace Chat.Core.Model
{
    public class ProfileData
    {
        public int id { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string email { get; set; }
        public string title { get; set; }
        public string location { get; set; }
        public string url { get; set; }
        public string phone { get; set; }
        public bool in_presence { get; set; }
        public string security_question_key { get; set; }
        public OrganizationData[] organizations { get; set; }
        /// <summary>
        /// Typed as object, so whatever JSON value arrives is kept without conversion to a fixed
        /// type.
        /// </summary>
        public object snooze_until { get; set; }
        public string client_version { get; set; }
        public string ios_version { get; set; }
        public string android_version { get; set; }
        public string wp_version { get; set; }
        public string desktop_version { get; set; }
        public string private_key { get; set; }
        public string shared_key { get; set; }
        /// <summary>
        /// Key-value settings map, which stays null when the JSON has no system_settings.
        /// </summary>
        public Dictionary<string, string> system_settings { get; set; }

        public override string ToString()
        {
            return StringHelper.FormatEx("profile {0}. {1}", id, first_name);
        }
    }

    public class ProfileDataRootobject
    {
        public ProfileData profile { get; set; }
    }

    public class QuestionProfileDataUpload : ProfileDataUpload
    {
        public SecurityAnswer security_question { get; set; }
    }

    public class PasswordProfileDataUpload : ProfileDataUpload
    {
        public string password { get; set; }
    }

    public class PasswordAndQuestionProfileDataUpload : ProfileDataUpload
    {
        public string password { get; set; }

        public SecurityAnswer security_question { get; set; }
    }

    /// <summary>
    /// These fields reach every upload type, including quick registration, so a change here affects
    /// all of them.
    /// </summary>
    public class BaseProfileData
    {
        public int id { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string email { get; set; }
        public string url { get; set; }
        public string phone { get; set; }
    }

    public class ProfileDataUpload : BaseProfileData
    {
        public string title { get; set; }
        public OrganizationData[] organizations { get; set; }
        public string location { get; set; }
        public bool in_presence { get; set; }
        public object snooze_until { get; set; }
        public override string ToString()
        {
            return StringHelper.FormatEx("profile.upload {0}. {1}", id, first_name);
        }
    }

    public class ProfileDataUploadRootobject
    {
        public ProfileDataUpload profile { get; set; }
    }

    /// <summary>
    /// Derives from BaseProfileData rather than ProfileDataUpload, so it has no title,
    /// organizations or presence.
    /// </summary>
    public class QuickRegisterProfileDataUpload : BaseProfileData
    {
        public string username { get; set; }
        public string password { get; set; }
        public SecurityAnswer security_question { get; set; }
    }

    public class QuickRegisterProfileDataUploadRootobject
    {
        public QuickRegisterProfileDataUpload profile { get; set; }
    }
}
