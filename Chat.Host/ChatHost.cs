// Sets the core going as the phone's platform layer did: the MvvmCross stand-in, the platform services, App.Initialize, the core setup, the app start.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Chat.Core;
using Chat.Core.Interfaces;
using Chat.Core.Services;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Community.Plugins.Sqlite;
using Cirrious.MvvmCross.Platform;
using Cirrious.MvvmCross.Plugins.File;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using Settings = Chat.Core.Helpers.Settings;

namespace Chat.Host
{
    public class ChatHost
    {
        public ChatHost(string dataFolder, Terminal terminal)
        {
            DataFolder = dataFolder;
            Terminal = terminal;
            Presenter = new ConsolePresenter(terminal);
            Presenter.Shown += shown => CallConsole.AutoCancel(shown, Presenter);
            Lifetime = new MvxLifetime();
        }

        public string DataFolder { get; private set; }

        public Terminal Terminal { get; private set; }

        public ConsolePresenter Presenter { get; private set; }

        public MvxLifetime Lifetime { get; private set; }

        // The data folder is CHAT_HOST_DATA, or ~/.chat-host.
        public static string DefaultDataFolder()
        {
            return Environment.GetEnvironmentVariable("CHAT_HOST_DATA")
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".chat-host");
        }

        public void Start()
        {
            Directory.CreateDirectory(DataFolder);
            // The core's sender, download and transfer loops each hold a pool thread for good.
            ThreadPool.SetMinThreads(Math.Max(256, Environment.ProcessorCount), Math.Max(256, Environment.ProcessorCount));

            Mvx.RegisterSingleton<IMvxMainThreadDispatcher>(new MvxMainThreadDispatcher());
            Mvx.RegisterSingleton<IMvxLifetime>(Lifetime);
            Mvx.RegisterSingleton<IMvxFileStore>(new MvxFileStore(DataFolder));
            Mvx.RegisterSingleton<ISQLiteConnectionFactory>(new MvxSqliteConnectionFactory(DataFolder));
            Mvx.RegisterSingleton<IMvxViewPresenter>(Presenter);
            Mvx.RegisterSingleton<IDialogService>(new DialogService(Terminal));
            Mvx.RegisterSingleton<IDeviceService>(new DeviceService(Terminal, DataFolder));
            Mvx.RegisterSingleton<IWebSocketService>(() => new WebSocketService());
            Mvx.RegisterSingleton<IMvxPictureChooserTaskImproved>(new PictureChooserTask(Terminal));
            Mvx.RegisterSingleton<IComposeEmailService>(new ComposeEmailService(Terminal));
            Mvx.RegisterSingleton<IComposeSmsService>(new ComposeSmsService(Terminal));
            Mvx.RegisterSingleton<BaseContactInviteService>(new ContactInviteService());
            Mvx.RegisterSingleton<ISoundService>(new SoundService(Terminal));
            Mvx.RegisterSingleton<IProximitySensorService>(new ProximitySensorService());
            Mvx.RegisterSingleton<ICallStreamingAgService>(new AgoraCallStreamingService());
            Mvx.RegisterSingleton<ICallStreamingService>(() => new SytaliaCallStreamingService());

            new App().Initialize();
            // Built before the setup, so it hears the setup's OrganizationSettingsMessage.
            Mvx.RegisterSingleton<IPasscodeProvider>(new MobilePasscodeProvider(Mvx.Resolve<IDataService>(), Mvx.Resolve<IMvxMessenger>(), Mvx.Resolve<IAirWatchService>()));
            Mvx.RegisterSingleton<INativeCallCenterService>(new NativeCallCenterService());
            Mvx.RegisterSingleton<IVersioningService>(new VersioningService(Mvx.Resolve<IDeviceService>(), Mvx.Resolve<IMvxMessenger>(), DataFolder));

            // Splash navigates only once the setup's state message has marked the app initialized.
            Settings.LaunchCoreSetup("Chat.Host").Wait();
            var waited = Stopwatch.StartNew();
            while (!Settings.AppIsInitialized && waited.Elapsed < TimeSpan.FromSeconds(30))
                Thread.Sleep(20);

            Mvx.Resolve<IMvxMainThreadDispatcher>().RequestMainThreadAction(() => Mvx.Resolve<IMvxAppStart>().Start());
        }

        // A typed line answers a pending question, edits the address book ("addressbook …"), or goes to the screen on top.
        public void Enter(string line)
        {
            if (Terminal.TryAnswer(line))
                return;
            if (CallConsole.TryRun(line, Presenter, Terminal))
                return;
            if (line.TrimStart().StartsWith("addressbook"))
                ((DeviceService)Mvx.Resolve<IDeviceService>()).AddressBookCommand(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            else
                Presenter.Execute(line);
        }

        // The app closes as on the phone: the passcode time is kept and the socket stops.
        public void Stop()
        {
            Lifetime.FireLifetimeChanged(MvxLifetimeEvent.Closing);
        }
    }
}
