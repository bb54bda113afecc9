/*
 * Wraps a PCLTimer so a supplied action runs after a due time, optionally repeating on a period,
 * and can be cancelled for good. After Clear runs, the _cleared flag makes later ticks skip the
 * action and makes Change return false without touching the disposed timer.
 */
using System;
using System.Threading;

namespace Chat.Core.Helpers
{
    public class DispatcherTimerEx
    {
        private readonly PCLTimer _timer;
        private readonly Action _action;

        private bool _cleared;

        /// <summary>
        /// The one-shot form passes a period of -1 ms, the same value Clear passes when halting the
        /// timer.
        /// </summary>
        public DispatcherTimerEx(Action action, TimeSpan dueTime)
            : this(action, dueTime, TimeSpan.FromMilliseconds(-1))
        {
        }

        public DispatcherTimerEx(Action action, TimeSpan dueTime, TimeSpan period)
        {
            _cleared = false;
            _action = action;
            _timer = new PCLTimer(DispactherTimerCallback, null, dueTime, period);
        }

        private void DispactherTimerCallback(object state)
        {
            if (!_cleared)
                _action();
        }

        public bool Change(TimeSpan dueTime)
        {
            return Change(dueTime, TimeSpan.FromMilliseconds(-1));
        }

        public bool Change(TimeSpan dueTime, TimeSpan period)
        {
            if (_cleared)
                return false;
            return _timer.Change(dueTime, period);
        }

        public void Clear()
        {
            _cleared = true;
            _timer.Change(TimeSpan.FromMilliseconds(-1), TimeSpan.FromMilliseconds(-1));
            _timer.Dispose();
        }
    }
}
