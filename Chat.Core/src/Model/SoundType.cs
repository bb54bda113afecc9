namespace Chat.Core.Model
{
    /// <summary>
    /// This enum represents the type of sound that was played given an event.
    /// </summary>
    public enum SoundType
    {
        /// <summary>
        /// OutgoingCall is zero and is therefore the default.
        /// </summary>
        OutgoingCall,
        IncomingCall,
        SentMessage,
        ReceivedMessage
    }
}
