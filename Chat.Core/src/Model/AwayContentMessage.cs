/*
 * Away reply body with an optional escalation to a user or a group.
 */
namespace Chat.Core.Model
{
    public class AwayContentMessage
    {
        public string body { get; set; }
        public int? escalation_user_id { get; set; }
        public int? escalation_group_id { get; set; }
    }
}
