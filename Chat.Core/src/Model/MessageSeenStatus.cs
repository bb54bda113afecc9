/*
 * Lists a message's seen states, from Unknown through SeenByEveryone.
 */
namespace Chat.Core.Model
{
    public enum MessageSeenStatus
    {
        Unknown,
        ReceivedByMe,
        SentByMe,
        DeliveredToAtLeastOneMember,
        DeliveredToEveryone,
        SeenByAtLeastOneMember,
        SeenByEveryone
    }
}
