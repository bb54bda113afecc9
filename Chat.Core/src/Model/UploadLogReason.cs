namespace Chat.Core.Model
{
    /// <summary>
    /// This enum represent the upload reason of some logs 
    /// </summary>
    public enum UploadLogReason
    {
        /// <summary>
        /// None is zero, the default reason.
        /// </summary>
        None,
        AudioRecording,
        CTQThreshold,
        Manual,
        Sytalia,
        UnrecoverableError
    }
}
