// Stands in for the phone's SMS composer: prints the text it would send.
using Chat.Core.Interfaces;

namespace Chat.Host
{
    public class ComposeSmsService : IComposeSmsService
    {
        private readonly Terminal _terminal;

        public ComposeSmsService(Terminal terminal)
        {
            _terminal = terminal;
        }

        public void ComposeSms(string body, string[] to)
        {
            _terminal.WriteLine(string.Format("[would send SMS] to {0}: {1}", string.Join(", ", to ?? new string[0]), body));
        }
    }
}
