namespace Chat.Core.Messages
{
    /// <summary>
    /// This enum represent the operation status of a send media aggergation 
    /// </summary>
    public enum PermissionResult : int
    {
        /// <summary>
        /// Yes, No and Canceled take 0, 1 and 2; keep this order where values are stored as
        /// integers.
        /// </summary>
        Yes,
        No,
        Canceled
    }

    /// <summary>
    /// This enum represent the current type of messages that the server is sending 
    /// </summary>
    public enum ConnectionMessageType : int
    {
        /// <summary>
        /// Values follow declaration order from zero, so new members belong at the end.
        /// </summary>
        Connecting,
        ConnectingToChat,
        ConnectedToServer,
        ConnectedToChat,
        TryingReconnect,
        ConnectionFinished,
        Busy,
        BusyDone,
        Error,
        FreeFormText,
        LeavingGroup
    }

    /// <summary>
    /// This enum represent the current type of viewmodel that the message table handles 
    /// </summary> 
    public enum ViewModelMessageType : int
    {
        ThreadsChanged,
        GroupChanged,
        GroupDeleted,
        PasscodeEnforcedUpdate,
        ActivateCallWindow
    }

    /// <summary>
    /// Members have implicit values from zero in declared order, so inserting or reordering changes
    /// any stored or compared integer.
    /// </summary>
    public enum CallResponseType : int
    {
        StartIncoming,
        ReceiveMessageId,
        Accept,
        Decline
    }
}
