// Stands in for MvvmCross 3 Cirrious.CrossCore.Core: the main-thread dispatcher and the objects that dispatch to it.
using System;
using System.Collections.Concurrent;
using System.Threading;
using Cirrious.CrossCore.Platform;

namespace Cirrious.CrossCore.Core
{
    public interface IMvxMainThreadDispatcher
    {
        bool RequestMainThreadAction(Action action);
    }

    // Runs actions one at a time on its own "main" thread; a call made on that thread runs inline.
    public class MvxMainThreadDispatcher : IMvxMainThreadDispatcher
    {
        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        private readonly Thread _thread;

        public MvxMainThreadDispatcher()
        {
            _thread = new Thread(Run) { IsBackground = true, Name = "Main" };
            _thread.Start();
        }

        public bool RequestMainThreadAction(Action action)
        {
            if (Thread.CurrentThread == _thread)
                RunMasked(action);
            else
                _queue.Add(action);
            return true;
        }

        private void Run()
        {
            // As on the phone's UI thread, an await on the main thread resumes on it.
            SynchronizationContext.SetSynchronizationContext(new MainContext(this));
            foreach (var action in _queue.GetConsumingEnumerable())
                RunMasked(action);
        }

        private class MainContext : SynchronizationContext
        {
            private readonly MvxMainThreadDispatcher _dispatcher;

            public MainContext(MvxMainThreadDispatcher dispatcher)
            {
                _dispatcher = dispatcher;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                _dispatcher._queue.Add(() => d(state));
            }
        }

        private static void RunMasked(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                MvxTrace.TaggedTrace(MvxTraceLevel.Error, "[Main]", "Exception masked {0}", ex);
            }
        }
    }

    public abstract class MvxMainThreadDispatchingObject
    {
        // Goes through the registered dispatcher, or runs inline when none is registered.
        protected void InvokeOnMainThread(Action action)
        {
            IMvxMainThreadDispatcher dispatcher;
            if (Mvx.TryResolve(out dispatcher))
                dispatcher.RequestMainThreadAction(action);
            else
                action();
        }
    }

    public abstract class MvxAllThreadDispatchingObject : MvxMainThreadDispatchingObject
    {
    }
}
