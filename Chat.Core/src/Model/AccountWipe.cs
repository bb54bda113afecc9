/*
 * Response wrapper naming the identifier of a wiped client.
 */
namespace Chat.Core.Model
{
    public class RootobjectWipe
    {
        public Wipe client_wiped { get; set; }
    }

    public class Wipe
    {
        public string identifier { get; set; }
    }
}
