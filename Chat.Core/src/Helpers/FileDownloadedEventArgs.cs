/*
 * Event data carrying the path of a downloaded file.
 */
using System;

namespace Chat.Core.Helpers
{
    public class FileDownloadedEventArgs : EventArgs
    {
        public FileDownloadedEventArgs(string path)
        {
            Path = path;
        }

        public string Path { get; set; }
    }
}
