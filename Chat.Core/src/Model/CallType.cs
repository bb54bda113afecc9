namespace Chat.Core.Model
{
    /// <summary>
    /// This enum represent the call type of a message
    /// </summary>
    public enum CallType
    {
        /// <summary>
        /// None is zero, so a message with no call reads as None.
        /// </summary>
        None,
        Video,
        Audio
    }
}
