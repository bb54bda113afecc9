/*
 * Defines a group's open or locked status and a GroupCreateExecuteOperation of none, audio call or
 * video call.
 */
namespace Chat.Core.Model
{
    public enum GroupStatus
    {
        Open,
        Locked
    }

    public enum GroupCreateExecuteOperation
    {
        None,
        AudioCall,
        VideoCall
    }
}
