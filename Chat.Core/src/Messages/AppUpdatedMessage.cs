/*
 * Carries the new device id given by its sender, and cannot be changed after construction.
 * AllowWhenLoggedOut returns true, so the message is marked as allowed while no user is logged in.
 */
namespace Chat.Core.Messages
{
    public class AppUpdatedMessage : BaseMessage
    {
        public string DeviceId { get; private set; }

        public AppUpdatedMessage(object sender, string newDeviceId) : base(sender)
        {
            this.DeviceId = newDeviceId;
        }

        public override bool AllowWhenLoggedOut()
        {
            return true;
        }
    }
}
