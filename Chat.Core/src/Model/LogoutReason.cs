/*
 * Codes for a logout reason, each numbered explicitly from 0 to 10, with None as the default 0.
 */
namespace Chat.Core.Model
{
    public enum LogoutReason
    {
        None = 0,
        
        NoThreads = 1,
        NoDatabase = 2, 
        CantConnect = 3,
        BadToken = 4,
        Wipe = 5,
        Lock = 6,
        ClosedNetwork = 7,
        Unknown = 8,
        Home = 9,
        PasswordExpired = 10
    }
}
