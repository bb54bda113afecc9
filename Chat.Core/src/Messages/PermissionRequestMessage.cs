/*
 * Carries a PermissionResult from its sender; Result cannot be replaced after construction.
 */
namespace Chat.Core.Messages
{
    public class PermissionRequestMessage : BaseMessage
    {
        public PermissionRequestMessage(object sender, PermissionResult result) : base(sender)
        {
            this.Result = result;
        }

        public PermissionResult Result { get; private set; }
    }
}
