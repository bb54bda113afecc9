// Starts the chat core on the console, as the phone's platform did, and reads the user's lines.
using System;
using System.Diagnostics;

namespace Chat.Host
{
    public static class Program
    {
        // Exit code that asks start.sh to start the program again with the server kept running.
        private const int RestartCode = 75;

        public static int Main(string[] args)
        {
            // Absolute, as a phone's app folder is: the core joins the database's own path to the file store's root.
            var dataFolder = System.IO.Path.GetFullPath(args.Length > 0 ? args[0] : ChatHost.DefaultDataFolder());
            if (Environment.GetEnvironmentVariable("CHAT_HOST_TRACE") != null)
                Trace.Listeners.Add(new TextWriterTraceListener(Console.Error));
            var terminal = new Terminal(Console.Out);
            terminal.WriteLine("data folder: " + dataFolder + "; type 'help' for the commands");
            // An invitation link after the data folder, as the platform passed the link that opened the app.
            if (args.Length > 1)
                Chat.Core.Helpers.Settings.QuickRegistration = QuickRegistrationLink.Parse(args[1]);
            var host = new ChatHost(dataFolder, terminal);
            host.Start();
            // As the phone's platform did, an exception that ends the process is kept as the last crash, which "upload log" sends.
            AppDomain.CurrentDomain.UnhandledException += (sender, e) => Cirrious.CrossCore.Mvx.Resolve<Chat.Core.Interfaces.IDataService>().SaveLastCrashData(e.ExceptionObject.ToString());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var word = line.Trim();
                if (word == "quit" || word == "restart")
                {
                    host.Stop();
                    return word == "quit" ? 0 : RestartCode;
                }
                host.Enter(line);
            }
            host.Stop();
            return 0;
        }
    }
}
