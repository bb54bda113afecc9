/*
 * Describes one call event: a session, a verb, a user and start, accept-or-decline and end times
 * held as doubles. IsValid checks only that session has a value and is never serialized.
 */
using Chat.Core.Helpers;
using Newtonsoft.Json;

namespace Chat.Core.Model
{
    public class CallAgoraObject
    {
        public string session { get; set; }
        public string verb { get; set; }
        public int user_id { get; set; }
        public double time_start { get; set; }
        public double time_accept_decline { get; set; }
        public double time_end { get; set; }

        [JsonIgnore]
        public bool IsValid
        {
            get { return session.HasValue(); }
        }
    }
}
