/*
 * None is 0, and the other four values follow as 1 to 4.
 */
namespace Chat.Core.Helpers
{
    public enum WhatToClearOnBackStack
    {
        None = 0,
        Previous,
        FromEscalation,
        FromDirectoryProfile,
        FromGroupInfo,
    }
}
