/*
 * Presence request body with from and to dates, a daily flag, an away message and optional
 * escalation to a user or a group.
 */
using System;
using Chat.Core.Helpers;
using Chat.Core.Messages;

namespace Chat.Core.Model
{
    public class PresenceObject
    {
        public PresenceData presence { get; set; } 
    }

    public class PresenceData
    {
        public DateTime from_date { get; set; }
        public DateTime to_date { get; set; }
        public bool daily { get; set;}
        /// <summary>
        /// Null when no escalation target is set.
        /// </summary>
        public int? escalation_user_id { get; set; }
        public int? escalation_group_id { get; set; }
        public string message { get; set; }
    }

}
