using System.Diagnostics;
using System.Threading;
using Cirrious.CrossCore;

namespace Chat.Core.Helpers
{
    /// <summary>
    /// Assertions that log a failure with its stack instead of stopping the app. The main
    /// thread is told apart from workers by not being a thread-pool thread.
    /// </summary>
    public static class DebugEx
    {
        public static void Assert(bool condition)
        {
            if (!condition)
            {
                Mvx.TaggedError("[DBG]", "Assertion failed at {0}", new StackTrace(1, true));
            }
        }

        public static void AssertIsMainThread()
        {
            Assert(!Thread.CurrentThread.IsThreadPoolThread);
        }

        public static void AssertIsNotMainThread()
        {
            Assert(Thread.CurrentThread.IsThreadPoolThread);
        }
    }
}
