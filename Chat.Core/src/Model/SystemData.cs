/*
 * System message with a nested session flag saying whether it is authorized.
 */
namespace Chat.Core.Model
{
    public class RootobjectSystem
    {
        public string system { get; set; }
        public SessionData session { get; set; }
    }

    public class SessionData
    {
        public bool authorized { get; set; }
    }

}
