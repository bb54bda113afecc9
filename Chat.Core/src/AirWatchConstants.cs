/*
 * Two string constants naming the username and passcode timeout entries.
 */
namespace Chat.Core
{
    public static class AirWatchConstants
    {
        public const string Username = "username";
        public const string PasscodeTimeout = "passcode_timeout";
    }
}
