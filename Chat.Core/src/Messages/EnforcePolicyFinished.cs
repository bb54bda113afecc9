namespace Chat.Core.Messages
{
    /// <summary>
    /// Message fired when server policies were enforced on the client app.
    /// </summary>
    public class EnforcePolicyFinished : BaseMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Chat.Core.Messages.EnforcePolicyFinished"/> class.
        /// </summary>
        public EnforcePolicyFinished(object sender)
            : base(sender)
        {
        }
    }
}
