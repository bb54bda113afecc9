/*
 * Typing notices. The sent body names only the group, while the received one also names the user
 * who is typing.
 */
namespace Chat.Core.Model
{
    public class TypingIndicatorRootObject
    {
        public TypingIndicator typing { get; set; }
    }

    public class TypingIndicator
    {
        public int group_id { get; set; }
    }

    public class TypingIndicatorReceivedRootObject
    {
        public TypingIndicatorReceived typing { get; set; }
    }

    public class TypingIndicatorReceived
    {
        public int group_id { get; set; }
        public int user_id { get; set; }
    }
}
