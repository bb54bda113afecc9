/*
 * Shared base for the login screens. Back navigation returns to LoginViewModel, and activation
 * clears the back stack. CompleteLoginForUser turns a received token into a logged-in session: it
 * verifies the token and, if an Auth0 token is given, checks for a fresh registration. It then
 * publishes the Authenticated state with signup and quick-register flags; on failure it shows an
 * error and logs out. Derived screens set _fromQuickRegister before calling it.
 */
using System;
using System.Threading.Tasks;
using Chat.Core.Helpers;
using Chat.Core.Helpers.Telemetry;
using Chat.Core.Hints;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;
using Chat.Core.Resources;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;

namespace Chat.Core.ViewModels
{
    public class BaseAuthorizationViewModel : BaseProfileViewModel
    {
        protected readonly IVersioningService _versioningService;
        /// <summary>
        /// Set by derived screens and forwarded as QuickRegisterCompleted in the authentication
        /// message.
        /// </summary>
        protected bool _fromQuickRegister;
        
        protected BaseAuthorizationViewModel(IChatService chatService, IVersioningService versioningService, IMvxMessenger messenger, IDataService dataService, ISettingsService settings, IDeviceService deviceService)
            : base(chatService, messenger, dataService, settings, deviceService)
        {
            _versioningService = versioningService;
        }

        protected override void OnNavigateBackExecuted()
        {
            ShowViewModel<LoginViewModel>();
        }

        public override void OnActivated()
        {
            base.OnActivated();
            ChangePresentation(new ClearBackEntryPresentationHint());
        }

        /// <summary>
        /// Returns true only when the token is verified and no unrecoverable operation is running.
        /// A null token skips the server call and takes the failure path: retry notice, half-second
        /// pause, dialog, logout. If an unrecoverable operation is in progress after verification,
        /// it returns false with no dialog. The finally block publishes BusyDone on every exit,
        /// including exceptions.
        /// </summary>
        protected async Task<bool> CompleteLoginForUser(string token, string auth0Token = null)
        {
            var success = false;
            try
            {
                _ctqContext.AddCTQStage(GetType().Name, "CompleteLoginForUser");
                CTQ.Resume(CTQ.Scenarios.Boot | CTQ.Scenarios.Push, CTQ.Partials.Authentication);
                _messenger.Publish(new ConnectionMessage(_messenger, "validating...", "CompleteLoginForUser"));
                var tokenVerified = token != null && await _chatService.VerifyTokenAsync(token,_ctqContext);
                if (Settings.UnrecoverableOperationInProgress)
                {
                    return false;
                }
                if (tokenVerified)
                {
                    bool justRegistered = false;
                    if (auth0Token != null)
                    {
                        var a0 = await _chatService.GetAuth0DetailsAsync(auth0Token);
                        justRegistered = a0 != null && a0.justRegistered;
                    }
                    var profile = _dataService.GetProfile(_ctqContext);
                    // Signup is requested when Auth0 reports a fresh registration or the stored
                    // profile itself needs signup; a null Auth0 result counts as not just
                    // registered.
                    var shouldGoToSignup = justRegistered || profile.ShouldGoToSignup();
                    _messenger.Publish(new AuthenticationStateChangedMessage(this, AuthenticationState.Authenticated, false, _ctqContext.GetContextId())
                    {
                        JustRegistered = shouldGoToSignup,
                        QuickRegisterCompleted = _fromQuickRegister,
                    });
                    success = true;
                    Mvx.Resolve<ISenderService>().Load();
                    _versioningService.CompleteFirstLaunch();
                }
                else
                {
                    _messenger.Publish(new ConnectionMessage(_messenger, "could not log you in, retrying...", "CompleteLoginForUser"));
                    await TaskEx.Delay(500);
                    await Mvx.Resolve<IDialogService>().Show(LocalizedResources.Login_Error_TokenFailed, LocalizedResources.Generic_Error_Label);
                    await _chatService.LogOutAsync(LogoutReason.None);
                }

            }
            finally
            {
                _messenger.Publish(new ConnectionMessage(_messenger, ConnectionMessageType.BusyDone, "CompleteLoginForUser"));
            }
            return success;
        }

        public ChatColor LoginMainColor
        {
            get { return BrandingStrings.ApplicationMainColor; }
        }
    }
}
