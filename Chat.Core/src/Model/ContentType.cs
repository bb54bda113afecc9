namespace Chat.Core.Model
{ 
    /// <summary>
    /// This enum represent the current type of content within a string message that the user send or receive 
    /// </summary>
    public enum ContentType
    {
        /// <summary>
        /// Implicit values from zero; the Ex variants follow the older kinds, so append new kinds
        /// at the end to keep stored values.
        /// </summary>
        Audio,
        Image,
        Text,
        CallVideo,
        CallAudio,
        Unknown,
        System,
        NotificationStandard,
        NotificationPolling,
        NotificationConference,
        Video,
        Away,
        AudioEx,
        ImageEx,
        CallVideoEx,
        CallAudioEx
    }

    /// <summary>
    /// Unknown is last (value 4), so a new type placed before it shifts its value.
    /// </summary>
    public enum AttachmentType : int
    {
        Audio,
        Image,
        Pdf,
        VoiceRecording,
        Unknown
    }
}
