using System.Threading.Tasks;
using Cirrious.CrossCore;
using Cirrious.CrossCore.IoC;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;
using Chat.Core.Services;
using Chat.Core.ViewModels;
using Chat.Core.Helpers.Telemetry;

namespace Chat.Core
{
    using Settings = Chat.Core.Helpers.Settings;

    /// <summary>
    /// App is the callback for Mvvmcross init, so we can call some MVMX specific stuff
    /// without messing around too much
    /// </summary>
    public class App : MvxApplication
    {
        public override void Initialize()
        {
            // Records the Initialize stage against the most recent boot context for startup
            // telemetry.
            CTQContext bootContext = CTQ.FindLatestContext(CTQ.Scenarios.Boot);
            

            bootContext.AddCTQStage(GetType().Name, "Initialize");

            // Load the preferred culture or location default
            LocalizationHelper.SetDefaultCulture();

            // Registered before the "Service" types so that services resolving the messenger get
            // this hub.
            Mvx.RegisterSingleton<IMvxMessenger>(() => new ImprovedMvxMessengerHub());

            // Register all services
            this.CreatableTypes().EndingWith("Service").AsInterfaces().RegisterAsLazySingleton();

            Mvx.TaggedTrace("[APP]", "starting services - registering types");

            this.RegisterAppStart(new AppStart<SplashViewModel>(new { reason = LogoutReason.None }));

            // RegisterType gives a new instance on every resolve, unlike the singleton
            // registrations around it.
            Mvx.RegisterType<IAirWatchService, DefaultAirWatchService>();
            Mvx.RegisterType<IHttpMessageHandlerHelper, DefaultHttpMessageHandlerHelper>();
            Mvx.RegisterSingleton<IPasscodeProvider>(() => new DefaultPasscodeProvider());

            Mvx.TaggedTrace("[APP]", "starting services - db");
            // The data service is resolved and initialized before settings are loaded, so storage
            // exists when settings read it.
            IDataService dataService = Mvx.Resolve<IDataService>();
            
            // Make sure SQLite and the data folder are setup
            dataService.Initialize();

            Mvx.TaggedTrace("[APP]", "starting services - settings");
            // Settings.Instance must be set before Load and before the external URLs are set up.
            Settings.Instance = Mvx.Resolve<ISettingsService>();
            Settings.Instance.Load(false);

            Mvx.TaggedTrace("[APP]", "starting services - url");
            ChatConstants.SetupExternalUrls();

            // The default contact and group pictures are copied in the background, so Initialize
            // returns before the copy ends. A failure is only logged and never stops startup.
            Task.Run(() =>
            {
                try
                {
                    Settings.CopyFromBundleToStorage(ChatConstants.ContactWithNoPictureImageBundle,
                        ChatConstants.ContactWithNoPictureImageKey);

                    Settings.CopyFromBundleToStorage(ChatConstants.GroupWithNoPictureImageBundle,
                        ChatConstants.GroupWithNoPictureImageKey);

                }
                catch (System.Exception ex)
                {
                    Mvx.TaggedError("[APP]", "Starting services - fail to create folders, '{0}'", ex.Message);
                }
            });

            Mvx.TaggedTrace("[APP]", "starting services - returning");
        }
    }
}
