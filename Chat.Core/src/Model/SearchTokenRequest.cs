/*
 * Immutable pair of a key and a silent flag; the flag defaults to false when omitted.
 */
namespace Chat.Core.Model
{
    public class SearchTokenRequest
    {
        private readonly string _key;
        private readonly bool _silent;

        public SearchTokenRequest(string key, bool silent = false)
        {
            _key = key;
            _silent = silent;
        }

        public string Key { get { return _key; } }

        public bool SilentAnswer { get { return _silent; } }
    }
}
