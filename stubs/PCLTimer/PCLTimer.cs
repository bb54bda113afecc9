// Stands in for the PCL timer shim package (System.Threading.PCLTimer), handing on to System.Threading.Timer.
using System;

namespace System.Threading
{
    public sealed class PCLTimer : IDisposable
    {
        private readonly Timer _timer;

        public PCLTimer(Action<object> callback, object state, int dueTime, int period)
        {
            _timer = new Timer(s => callback(s), state, dueTime, period);
        }

        public PCLTimer(Action<object> callback, object state, TimeSpan dueTime, TimeSpan period)
        {
            _timer = new Timer(s => callback(s), state, dueTime, period);
        }

        public bool Change(int dueTime, int period)
        {
            return _timer.Change(dueTime, period);
        }

        public bool Change(TimeSpan dueTime, TimeSpan period)
        {
            return _timer.Change(dueTime, period);
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
