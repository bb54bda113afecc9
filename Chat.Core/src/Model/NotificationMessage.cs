/*
 * Shapes for notification messages and the replies to them. NotificationMessage holds priority,
 * title, body, attachments, polling options and an optional conference number with access code.
 * The confirm root sends back a confirmation with the chosen polling option.
 * RootobjectNotificationConfirmed carries the resulting status, and RequestNotificationUpdate
 * holds a single update string.
 */
using Chat.Core.Helpers;

namespace Chat.Core.Model
{
    public class NotificationMessage
    {
        public int priority { get; set; }
        /// <summary>
        /// Kept as an int, so the JSON value is a number rather than true or false.
        /// </summary>
        public int requires_confirmation { get; set; }
        public double confirmed_at { get; set; }
        public AttachmentNotificationMessage[] attachments { get; set; }
        public string attachment_key { get; set; }
        public string title { get; set; }
        public string body { get; set; }
        public PollingNotificationMessage[] polling { get; set; }
        public int confirmed_option { get; set; }
        public ConferenceNotificationMessage conference { get; set; }
    }

    public class NotificationConfirmRootobject
    {
        public string notification_confirm { get; set; }
        public int polling_option { get; set; }
    }

    public class ConferenceNotificationMessage
    {
        public string telephone_number { get; set; }
        public string access_code { get; set; }
    }

    public class AttachmentNotificationMessage
    {
        public string content_type { get; set; }
        public string id { get; set; }
        public string file_name { get; set; }
    }

    public class PollingNotificationMessage
    {
        public int index { get; set; }
        public string option_text { get; set; }

        /// <summary>
        /// Uses the template "{0}.{1}", with the index first and then the option text.
        /// </summary>
        public override string ToString()
        {
            return StringHelper.FormatEx("{0}.{1}", index, option_text);
        }
    }

    public class RootobjectNotificationConfirmed
    {
        public string notification_confirm { get; set; }
        public string status { get; set; }
    }

    public class RequestNotificationUpdate
    {
        public string notification_update { get; set; }
    }
}
