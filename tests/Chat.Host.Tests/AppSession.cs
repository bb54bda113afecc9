using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Chat.Core.ViewModels;
using Cirrious.MvvmCross.ViewModels;
using Xunit;

namespace Chat.Host.Tests
{
    // One start of Chat.Host against the server on the given port, recording the screens shown and the lines printed.
    public sealed class AppSession : IDisposable
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);
        private readonly List<IMvxViewModel> _shown = new List<IMvxViewModel>();
        private readonly List<string> _lines = new List<string>();

        public AppSession(string dataFolder, int port)
        {
            Environment.SetEnvironmentVariable("CHAT_SERVER", "127.0.0.1:" + port);
            var terminal = new Terminal(TextWriter.Null);
            terminal.LineWritten += line => { lock (_lines) _lines.Add(line); };
            Host = new ChatHost(dataFolder, terminal);
            Host.Presenter.Shown += vm => { lock (_shown) _shown.Add(vm); };
            Host.Start();
        }

        public ChatHost Host { get; private set; }

        public List<string> Screens
        {
            get { lock (_shown) return _shown.Select(vm => vm.GetType().Name).ToList(); }
        }

        // Waits until a screen of type T has been shown (since the start), and returns the latest one.
        public T WaitFor<T>() where T : class, IMvxViewModel
        {
            T found = null;
            while (true)
            {
                Until(() => (found = _shown.Where(vm => vm is T).Cast<T>().LastOrDefault()) != null || PushPrompt<T>(), "screen " + typeof(T).Name);
                if (found != null)
                    return found;
                Type("run YesCommand");
            }
        }

        // A chat screen asks once per data folder for the push permission (Jobs.PushPrompt tests it); the other jobs answer Yes on the way.
        public bool PushPrompt<T>()
        {
            return typeof(T) != typeof(PermissionRequestViewModel) && Host.Presenter.Current is PermissionRequestViewModel;
        }

        // Waits for a screen by name; with a limit, gives null when it was not shown by then.
        public IMvxViewModel WaitFor(string screen, TimeSpan? limit = null)
        {
            IMvxViewModel found = null;
            try
            {
                Until(() => (found = _shown.LastOrDefault(vm => vm.GetType().Name == screen)) != null, "screen " + screen, limit);
            }
            catch (TimeoutException) when (limit != null)
            {
            }
            return found;
        }

        public string WaitForLine(string part)
        {
            string found = null;
            Until(() => (found = _lines.FirstOrDefault(l => l.Contains(part))) != null, "line '" + part + "'");
            return found;
        }

        // Types lines as the user would, one after the other on the app's main thread.
        public void Type(params string[] lines)
        {
            foreach (var line in lines)
                Host.Enter(line);
            var done = new ManualResetEventSlim();
            Mvx.Resolve<IMvxMainThreadDispatcher>().RequestMainThreadAction(done.Set);
            Assert.True(done.Wait(Timeout));
        }

        public void Until(Func<bool> condition, string what, TimeSpan? limit = null)
        {
            var watch = Stopwatch.StartNew();
            while (true)
            {
                try
                {
                    lock (_shown)
                    lock (_lines)
                        if (condition())
                            return;
                }
                catch (InvalidOperationException)
                {
                    // A list the app's main thread was changing meanwhile: looked at again below.
                }
                if (watch.Elapsed > (limit ?? Timeout))
                    throw new TimeoutException("no " + what + "; screens: " + string.Join(", ", Screens) + "; lines: " + string.Join(" | ", _lines));
                Thread.Sleep(50);
            }
        }

        // Closes the app as the phone would, and lets its last writes finish.
        public void Dispose()
        {
            Host.Stop();
            Type();
            Thread.Sleep(500);
        }
    }
}
