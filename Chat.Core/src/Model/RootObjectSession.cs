/*
 * Wraps a Session under a session key.
 */
namespace Chat.Core.Model
{
    public class RootObjectSession
    {
        public Session session { get; set; }
    }
}
