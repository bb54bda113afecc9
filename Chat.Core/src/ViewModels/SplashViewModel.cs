/*
 * Splash view model shown at startup or after logout. Init picks a telemetry context from the
 * logout reason, Start records a stage on it, and if the app is already initialized Start clears
 * the back stack and republishes the current authentication state so listeners can decide where to
 * go next.
 */
using Cirrious.CrossCore;

using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Plugins.Messenger;

using Chat.Core.Interfaces;
using Chat.Core.Hints;
using Chat.Core.Messages;
using Chat.Core.Helpers;
using Chat.Core.Services;
using Chat.Core.Model;
using Chat.Core.Helpers.Telemetry;

namespace Chat.Core.ViewModels
{
	public class SplashViewModel
		: BaseViewModel
	{
		readonly IAuthenticationService _authenticationService;
		CTQContext _ctqContext;

		public SplashViewModel(
			IMvxMessenger messenger
			, IDataService dataService
			, ISettingsService settings
			, IAuthenticationService authenticationService
			, IDeviceService deviceService) 
			: base(messenger, dataService, settings, deviceService)
		{
			_authenticationService = authenticationService;
		}

		/// <summary>
		/// For LogoutReason.Home the context is the latest Push scenario context, falling back to
		/// the Boot one; every other reason leaves it null.
		/// </summary>
		public void Init(LogoutReason reason)
		{
            Helpers.AgoraDynamicKey.TestKeyCreation();

			// Init the CTQ context from a CTQ scenario.
			switch(reason)
			{
			case LogoutReason.Home:
				_ctqContext = CTQ.FindLatestContext(CTQ.Scenarios.Push) ?? CTQ.FindLatestContext(CTQ.Scenarios.Boot);
				break;
            case LogoutReason.PasswordExpired:
			default:
				_ctqContext = null;
				break;
			}
		}
		
		public override void Start()
		{
			_ctqContext.AddCTQStage(GetType().Name, "Start");

			base.Start();

			// Clears AppStartedInBackground before any navigation is triggered.
			Settings.AppStartedInBackground = false;

			if (Settings.AppIsInitialized)
			{
				// Clearing the back stack first means whatever screen the republished state leads
				// to cannot be backed out of into the splash.
				ChangePresentation(new ClearBackEntryPresentationHint());
				_messenger.Publish(new AuthenticationStateChangedMessage(this, _authenticationService.AuthenticationState, false));
			}
		}

		/// <summary>
		/// Overrides the base property so this view model opts out of the quick register data
		/// check.
		/// </summary>
		protected override bool NeedToCheckQuickRegisterData 
		{ 
			get
			{
				return false;
			}
		}
	}
}
