using System;

namespace Chat.Core.Helpers
{
    /// <summary>
    /// Re-entrant lock that runs each protected body while holding one shared monitor.
    /// </summary>
    public class LockEx
    {
        private readonly object _sync = new object();

        public void Protect(Action action)
        {
            lock (_sync)
            {
                action();
            }
        }

        public T Protect<T>(Func<T> func)
        {
            lock (_sync)
            {
                return func();
            }
        }
    }
}
