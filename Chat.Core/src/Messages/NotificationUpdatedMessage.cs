namespace Chat.Core.Messages
{
    /// <summary>
    /// Message fires when before a new notification is processed.
    /// Part of this message is the group id for which the update is for.
    /// </summary>
    /// <remarks>
    /// A message could trigger a group update in the chat page 
    /// to load the last message group from the local database and 
    /// prepare it for the ui to display.
    /// </remarks>
    public class NotificationUpdatedMessage : BaseMessage
    {
        /// <summary>
        /// Gets or sets identifier of the group for which the update should be.. in general
        /// there are two kinds of notifications, the simple count updates and the message
        /// updates. For this message, its only fire in case of the message update notification
        /// from the server.
        /// </summary>
        public int GroupId { get; set; }

        /// <summary>
        /// Id of the message that the update is for.
        /// </summary>
        public string MessageId { get; set; }

        /// <summary>
        /// Confirmation time from the server notification; its unit is not fixed by this class.
        /// </summary>
        public double ConfirmedAt { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Chat.Core.Messages.NotificationUpdatedMessage"/> class.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="groupId">Group identifier.</param>
        public NotificationUpdatedMessage(object sender, int groupId, string messageId, double confirmedAt)
            : base(sender)
        {
            this.GroupId = groupId;
            this.MessageId = messageId;
            this.ConfirmedAt = confirmedAt;
        }
    }
}
