/*
 * Classifies a thread as public, private, notification or unknown.
 */
namespace Chat.Core.Model
{
    public enum ThreadType
    {
        Public,
        Private,
        Notification,
        Unknown
    }
}
