namespace Chat.Core.Helpers
{
    public static class DebuggingHelper
    {
        /// <summary>
        /// File name of a [CallerFilePath] value, built with either slash kind.
        /// </summary>
        public static string GetFileNameFromPath(string path)
        {
            return path.Substring(path.LastIndexOfAny(new[] { '/', '\\' }) + 1);
        }
    }
}
