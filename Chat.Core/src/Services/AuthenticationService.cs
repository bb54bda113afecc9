/*
 * Tracks whether the user is signed in, and drives navigation and service start-up or shutdown as
 * that state and the app's lifecycle change. The constructor subscribes to three messenger
 * messages on thread-pool threads and hooks the platform lifetime event. Foreground and background
 * messages are routed into the same OnLifetimeChanged handler that real lifetime events use.
 * Authenticate decides the state from stored credentials by opening the local database and loading
 * the profile, or else falls back to a server token check. AuthenticationStateChangedMessage then
 * stores the new state and picks the next screen, and the static SaveCurrentThreadGroupId carries
 * a thread group id across deactivation.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using Chat.Core.Helpers;
using Chat.Core.Helpers.Telemetry;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;
using Chat.Core.ViewModels;
using Chat.Core.Hints;
using Cirrious.MvvmCross.Platform;
using Cirrious.CrossCore;

namespace Chat.Core.Services
{
    public class AuthenticationService : MvxNavigatingObject, IAuthenticationService
    {
        /// <summary>
        /// MvvmCross messenger subscriptions are weak by default, so the three tokens are held in
        /// fields to keep the handlers subscribed while this service lives.
        /// </summary>
        private readonly MvxSubscriptionToken _authenticationStateChangedMessageToken;
        private readonly MvxSubscriptionToken _appInBackgroundMessage;
        private readonly MvxSubscriptionToken _appInForegroundMessage;
        private readonly IChatService _chatService;
        private readonly IDataService _dataService;
        private readonly ISenderService _senderService;
        private readonly IDownloadService _downloadService;
        private readonly IActivationService _activationService;
        private readonly IPolicyManagerService _policyService;

        public AuthenticationService(IMvxMessenger messenger, IDataService dataService, IMvxLifetime lifetime, ISenderService senderService,
            IDownloadService downloadService, IChatService chatService, IActivationService activationService, IPolicyManagerService policyService)
        {
            _chatService = chatService;
            _activationService = activationService;
            _dataService = dataService;
            _senderService = senderService;
            _downloadService = downloadService;
            _policyService = policyService;

            // All three handlers run on thread-pool threads, so they can overlap each other and
            // the lifetime callback, and all of them write AuthenticationState.
            _authenticationStateChangedMessageToken = messenger.SubscribeOnThreadPoolThread<AuthenticationStateChangedMessage>(OnAuthenticationStateChangedMessage);
            _appInForegroundMessage = messenger.SubscribeOnThreadPoolThread<AppInForegroundMessage>(OnAppInForegroundMessage);
            _appInBackgroundMessage = messenger.SubscribeOnThreadPoolThread<AppInBackgroundMessage>(OnAppInBackgroundMessage);

            Mvx.TaggedTrace("[AS]", "AuthenticationService: AppIsStartedInBackground {0}", Settings.AppIsStartedInBackground);
            // The app counts as active unless it was launched in the background; the deactivation
            // branch only saves passcode state when this flag is still true.
            Settings.AppIsActive = !Settings.AppIsStartedInBackground;

            // Stays NotAuthenticated until Authenticate, a state-change message or an activation
            // with stored credentials changes it.
            AuthenticationState = AuthenticationState.NotAuthenticated;
            // Created non-signaled, so any WaitOne on it blocks until something calls Set.
            MreWaitPushActivation = new System.Threading.ManualResetEvent(false);

            lifetime.LifetimeChanged += OnLifetimeChanged;
        }

        /// <summary>
        /// Returns true only when AuthenticationState ends as Authenticated, and never throws
        /// because every exception maps to NotAuthenticated. Example: stored token, key and Me = 7
        /// with a profile in the database gives true; the same credentials with no profile give
        /// false.
        /// </summary>
        public async Task<bool> Authenticate(CTQContext ctqContext = null)
        {
            Mvx.TaggedTrace("[AS]", "AuthenticationService.Authenticate()");
            // ctqContext defaults to null, in which case no stage is recorded here.
            ctqContext.AddCTQStage("", "Authenticate");
            try
            {
                // Non-blank token and private key plus a positive user id mean a previous login
                // was persisted. OnLifetimeChanged repeats the same test.
                if (!string.IsNullOrWhiteSpace(Settings.Token) && !string.IsNullOrWhiteSpace(Settings.PrivateKey) && Settings.Me > 0)
                {
                    // Set to Authenticated before the database work; it is reverted if no profile
                    // is found, or by the catch block if opening the database or reading the
                    // profile throws.
                    AuthenticationState = AuthenticationState.Authenticated;
                    // The database is keyed by the user id and opened with the private key, and
                    // only when it is not already open for that user, so repeated calls reuse it.
                    if (!_dataService.ValidDatabaseOpen(Settings.Me))
                    {
                        Mvx.TaggedTrace("[AS]", "AuthenticationService.Authenticate: CreateOpenDb");
                        _dataService.CreateOpenDb(Settings.Me, Settings.PrivateKey);
                    }
                    var profile = _dataService.GetProfile(ctqContext);
                    if (profile != null)
                    {
                        // Organization policy is applied to the profile before that profile
                        // becomes Settings.LoggedUser.
                        _policyService.EnforceOrganizationSettings(profile);
                        Settings.LoggedUser = profile;
                        Mvx.TaggedTrace("[AS]", "AuthenticationService.Authenticate: returned from CreateOpenDb");
                    }
                    else
                    {
                        AuthenticationState = AuthenticationState.NotAuthenticated;
                        Mvx.TaggedTrace("[AS]", "AuthenticationService.Authenticate: not valid, no profile");
                    }
                }
                else
                {
                    // Without complete local credentials the server decides. Example: the token is
                    // present but Me is 0, so VerifyTokenAsync runs with that token and its result
                    // sets the state.
                    AuthenticationState = AuthenticationState.NotAuthenticated;

                    if (await _chatService.VerifyTokenAsync(Settings.Token, ctqContext))
                    {
                        AuthenticationState = AuthenticationState.Authenticated;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from VerifyTokenAsync, ends here, so the method
                // returns false instead of propagating the exception.
                Mvx.TaggedTrace("[AS]", "AuthenticationService.Authenticate: error {0}", ex);
                AuthenticationState = AuthenticationState.NotAuthenticated;
            }

            return AuthenticationState == AuthenticationState.Authenticated;
        }

        /// <summary>
        /// Applies a pushed authentication state and navigates to the screen that matches it,
        /// unless the app was started in the background.
        /// </summary>
        private void OnAuthenticationStateChangedMessage(AuthenticationStateChangedMessage args)
        {
            // Marked initialized before the background check, so this still takes effect when
            // navigation is skipped.
            if (args.SetInitialized)
            {
                Settings.AppIsInitialized = true;
            }

            Mvx.TaggedTrace("[AS]", $"AuthenticationService.OnAuthenticationStateChangedMessage({args.AuthenticationState})");

            // The state is stored even when the message is then ignored for navigation.
            AuthenticationState = args.AuthenticationState;

            if (Settings.AppStartedInBackground)
            {
                Mvx.TaggedTrace("[AS]", $"AuthenticationService.OnAuthenticationStateChangedMessage({args.AuthenticationState}) ignored, app in BG");
                return;
            }

            // The context id travels in the message, so the stages recorded here join the scenario
            // that raised it.
            var ctqContext = CTQ.GetContext(args.CtqContextId);
            ctqContext.AddCTQStage("", "OnAuthenticationStateChangedMessage");

            if (args.AuthenticationState == AuthenticationState.Authenticated)
            {
                // Authenticated with a quick registration still pending: a completed one is
                // cleared, otherwise a logout is started without awaiting it.
                if (Settings.QuickRegistration != null)
                {
                    if (args.QuickRegisterCompleted)
                    {
                        Settings.QuickRegistration = null;
                    }
                    else
                    {
                        _chatService.LogOutAsync(LogoutReason.None, "").NoWarning();
                    }
                }
                else
                {
                    // A null pending chat becomes 0 for CompleteLoginAsync.
                    int activationId = _activationService.PendingChatToActivate ?? 0;
                    // Not awaited, so navigation below proceeds while login completion runs.
                    _chatService.CompleteLoginAsync(true, activationId, ctqContext).NoWarning();

                    var loggedUser = Settings.LoggedUser;
                    // Example: JustRegistered is true and QuickRegisterCompleted is false, so
                    // signup is shown. With QuickRegisterCompleted true, signup is shown only when
                    // LoginType is SSOFromQuickRegisterLogin. ShouldGoToSignup is called only when
                    // JustRegistered is false.
                    bool shouldGoToSignup = 
                        (args.JustRegistered || loggedUser.ShouldGoToSignup())
                        && (!args.QuickRegisterCompleted || 
                            (args.QuickRegisterCompleted && Settings.LoginType == LoginScreenType.SSOFromQuickRegisterLogin));
                    if (shouldGoToSignup)
                    {
                        ShowViewModel<SignupViewModel>(new { ctqContextId = ctqContext.GetContextId()});
                    }
                    else
                    {
                        ShowViewModel<MainViewModel>(new {from_notification = true, ctqContextId = ctqContext.GetContextId(), afterQuickRegistration = args.QuickRegisterCompleted});
                        ChangePresentation(new ClearBackEntryPresentationHint());
                    }
                }
            }
            else
            {
                // On every platform except Droid, the hint is sent before the signed-out screen is
                // chosen.
                if (Mvx.Resolve<IDeviceService>().GetPlatform() != PlatformType.Droid)
                {
                    ChangePresentation(new ClearBackEntryPresentationHint());
                }

                // With no logout reason the user lands on a sign-in screen; any other reason opens
                // the splash screen with that reason.
                if (args.LogoutReason == LogoutReason.None)
                {
                    if (Settings.QuickRegistration != null)
                    {
                        ShowViewModel<QuickRegisterViewModel>();
                    }
                    else if ((Settings.LoginType & LoginScreenType.SSOLoginPages) != 0 && Settings.LoginType != LoginScreenType.JustPassword && Settings.Instance.SSORequest != null)
                    {
                        // Reached only when LoginType shares a bit with SSOLoginPages, is not
                        // exactly JustPassword, and an SSO request exists; its start and end
                        // values become the auth URL and end marker.
                        ShowViewModel<AuthSSOViewModel>(new { authUrl = Settings.Instance.SSORequest.start, authEnd = Settings.Instance.SSORequest.end, usingExternalBrowser = true, forceToContinueAfterSso = false });
                    }
                    else
                    {
                        ShowViewModel<LoginViewModel>(new {allowAutomaticNavigation = false, justLoggedOut = true, ctqId = ctqContext.GetContextId()});
                    }
                }
                else
                {
                    ShowViewModel<SplashViewModel>(new {reason = args.LogoutReason});
                }
            }
        }

        public AuthenticationState AuthenticationState { get; set; }
        /// <summary>
        /// Static, so it outlives any instance; each activation reads it and then resets it to 0.
        /// </summary>
        public static int SaveCurrentThreadGroupId { get; set; }

        /// <summary>
        /// Activation restores the thread group, reloads data and resumes login when credentials
        /// exist; deactivation pauses telemetry, saves passcode state once and stops the web
        /// socket.
        /// </summary>
        private void OnLifetimeChanged(object sender, MvxLifetimeEventArgs e)
        {
            Mvx.TaggedTrace("[AS]", "OnLifetimeChanged: {0}", e.LifetimeEvent);

            switch (e.LifetimeEvent)
            {
                case MvxLifetimeEvent.ActivatedFromMemory:
                case MvxLifetimeEvent.ActivatedFromDisk:
                    {
                        // A fresh AppActivation context is started for each activation and handed
                        // to CompleteLoginAsync below.
                        var ctqContext = CTQ.Start(CTQ.Scenarios.AppActivation, trackDuration: true);

                        // Resumes the background partials that the deactivation branch paused.
                        CTQ.ResumeAll(CTQ.Partials.AppInBackground);
                        Mvx.TaggedTrace("[AS]", "OnLifetimeChanged: {0} has set IsActive to TRUE", e.LifetimeEvent);
                        Settings.AppIsActive = true;
                        Mvx.TaggedTrace("[AS]", "OnLifetimeChanged: CurrentThreadGroupId {0}, SaveCurrentThreadGroupId {1}", Settings.CurrentThreadGroupId, SaveCurrentThreadGroupId);
                        // Example: a saved value of 42 restores CurrentThreadGroupId to 42, while
                        // 0 or a negative value clears it to null. The reset below stops a later
                        // activation from restoring it again.
                        if (SaveCurrentThreadGroupId > 0)
                        {
                            Settings.CurrentThreadGroupId = SaveCurrentThreadGroupId;
                        }
                        else
                        {
                            Settings.CurrentThreadGroupId = null;
                        }
                        SaveCurrentThreadGroupId = 0;
                        // Stored credentials can only promote the state here; when they are
                        // missing the previous state is kept.
                        if (!string.IsNullOrWhiteSpace(Settings.Token) && !string.IsNullOrWhiteSpace(Settings.PrivateKey) && Settings.Me > 0)
                        {
                            AuthenticationState = AuthenticationState.Authenticated;
                        }
                        // Local data and the sender and download services are reloaded before
                        // login completes. The call is not awaited and passes false with
                        // activation id 0.
                        if (AuthenticationState == AuthenticationState.Authenticated)
                        {
                            _dataService.Reload();
                            _senderService.Load();
                            _downloadService.Load();
                            Mvx.Resolve<ICallAgService>().AppActivated();
                            _chatService.CompleteLoginAsync(false, 0, ctqContext).NoWarning();
                        }
                        break;
                    }
                case MvxLifetimeEvent.Deactivated:
                case MvxLifetimeEvent.Closing:
                    {
                        // Paused on every deactivation or close; activation resumes the same
                        // partials.
                        CTQ.PauseAll(CTQ.Partials.AppInBackground);

                        // Deactivated followed by Closing saves the passcode state only once,
                        // because the first pass clears AppIsActive.
                        if (Settings.AppIsActive)
                        {
                            Settings.AppIsActive = false;
                            Mvx.Resolve<IPasscodeProvider>().SaveDeactivationState();
                        }

                        // These two calls run on every deactivation, whether or not the app was
                        // active.
                        Mvx.Resolve<ICallAgService>().AppDeactivated();
                        _senderService.StopWebSocket();
                        break;
                    }
            }
        }

        public System.Threading.ManualResetEvent MreWaitPushActivation { get; private set; }

        /// <summary>
        /// A foreground message is handled exactly like an ActivatedFromDisk lifetime event.
        /// </summary>
        private void OnAppInForegroundMessage(AppInForegroundMessage appInForegroundMessage)
        {
            OnLifetimeChanged(appInForegroundMessage.Sender, new MvxLifetimeEventArgs(MvxLifetimeEvent.ActivatedFromDisk));
        }

        /// <summary>
        /// A background message is handled exactly like a Deactivated lifetime event.
        /// </summary>
        private void OnAppInBackgroundMessage(AppInBackgroundMessage appInBackgroundMessage)
        {
            OnLifetimeChanged(appInBackgroundMessage.Sender, new MvxLifetimeEventArgs(MvxLifetimeEvent.Deactivated));
        }
    }
}
