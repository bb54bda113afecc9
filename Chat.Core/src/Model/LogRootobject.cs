/*
 * Wraps a batch of log lines as one string array named logs.
 */
namespace Chat.Core.Model
{
    public class LogRootobject
    {
        public string[] logs { get; set; }
    }
}
