/*
 * Defines a call lifecycle enum and a flags enum whose InProgress value (5) combines the Started
 * and JoinedChannel bits.
 */
using System;
namespace Chat.Core.Model
{
    public enum CallState
    {
        None = 0,
        OutgoingCall,
        IncomingCall,
        CallInProgress,
        CallEnded
    }

    [Flags]
    public enum CallAgState
    {
        None = 0,
        Started = 1 << 0,
        Accepted = 1 << 1,
        JoinedChannel = 1 << 2,
        Declined = 1 << 3,
        Ended = 1 << 4,
        InProgress = 1 << 0 | 1 << 2,
    }
}
