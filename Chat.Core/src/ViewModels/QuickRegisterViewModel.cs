/*
 * Finishes a registration started from a quick-registration link stored in
 * Settings.QuickRegistration. Init picks one path. With no stored attempt, it logs out. For an SSO
 * attempt, it fetches SSO start and end URLs and opens AuthSSOViewModel. Otherwise it trades the
 * link data for a token, verifies it, and loads the profile and security questions for the user to
 * complete. Bound properties edit the RegistrationProfile held in _profile, and SignUpCommand
 * sends it and publishes Authenticated. The stored attempt is cleared after the SSO lookup, a
 * failed token exchange, a successful sign-up, or logout.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Chat.Core.Exceptions;
using Chat.Core.Helpers;
using Chat.Core.Helpers.Telemetry;
using Chat.Core.Hints;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;
using Chat.Core.Resources;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Platform;
using Cirrious.CrossCore.UI;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;


namespace Chat.Core.ViewModels
{
    public class QuickRegisterViewModel : BaseAuthorizationViewModel, IChoosePictureViewModel
    {
        /// <summary>
        /// Server error code that selects the used-link message in GetTokenAsync instead of the
        /// generic server error.
        /// </summary>
        private const int UsedLinkCode = 99997;
        private bool _agreeWithTerms;
        private readonly IMvxPictureChooserTaskImproved _pictureChooserTask;
        private MvxCommand _pickImageFromCamera;
        private MvxCommand _pickImage;
        private MvxCommand _logout;

        /// <summary>
        /// Opts this screen out of the base class's quick-registration data check.
        /// </summary>
        protected override bool NeedToCheckQuickRegisterData
        {
            get { return false; }
        }

        private MvxCommand _signUpCommand { get; set; }

        public ICommand SignUpCommand
        {
            get
            {
                // The command can execute only while AgreeWithTerms is true; the AgreeWithTerms
                // setter raises CanExecuteChanged to keep that current.
                _signUpCommand = _signUpCommand ?? new MvxCommand(DoSignUpCommand, () => AgreeWithTerms);
                return _signUpCommand;
            }
        }

        public ICommand PickImageFromCamera
        {
            get
            {
                _pickImageFromCamera = _pickImageFromCamera ?? new MvxCommand(OnUploadProfilePictureFromCameraExecuted);
                return _pickImageFromCamera;
            }
        }

        public ICommand PickImage
        {
            get
            {
                _pickImage = _pickImage ?? new MvxCommand(OnUploadProfilePictureExecuted);
                return _pickImage;
            }
        }

        public RegistrationProfile Profile
        {
            // The constructor stores a RegistrationProfile in _profile, which this cast relies on.
            get { return (RegistrationProfile)_profile; }
            set { _profile = value; NotifyAboutProfileUpdate(); }
        }

        protected void NotifyAboutProfileUpdate()
        {
            // Raises change notifications for every profile-backed property in one
            // semicolon-separated list, so bindings refresh after the whole profile is replaced or
            // merged.
            RaiseChanges(
                    "Profile;Name;FirstName;LastName;Title;Location;Organization;CountryCode;CountryCodeName;PhoneDisplay;Phone;Email;" +
                    "SecurityQuestionKey;SecurityQuestionAnswer;SecurityQuestion;HasOrganization;IsSecurityQuestionWasEmpty;IsSecurityQuestionsLoadingWhenEmpty"
                    );
        }

        public string FirstName
        {
            get { return Profile.FirstName; }
            set
            {
                // Assigning through FirstNameWithValidation hands the value to the profile's
                // validating setter, and FirstNameError is refreshed along with the name.
                Profile.FirstNameWithValidation = value;
                RaiseChanges("Name;FirstName;FirstNameError");
            }
        }

        public string LastName
        {
            get { return Profile.LastName; }
            set
            {
                Profile.LastNameWithValidation = value;
                RaiseChanges("Name;LastName");
            }
        }

        public string Email
        {
            get { return Profile.EMail; }
        }


        public bool AgreeWithTerms
        {
            get { return _agreeWithTerms; }
            set
            {
                _agreeWithTerms = value;
                RaisePropertyChanged("AgreeWithTerms");
                // The command is created lazily, so before the view first reads SignUpCommand
                // there is nothing to notify.
                if (_signUpCommand != null) _signUpCommand.RaiseCanExecuteChanged();
            }
        }

        public string UserName
        {
            get { return Profile.UserName; }
            set
            {
                Profile.UserName = value;
                RaisePropertyChanged("UserName");
            }
        }

        public string Password
        {
            get { return Profile.Password; }
            set
            {
                Profile.Password = value;
                RaisePropertyChanged("Password");
            }
        }

        public string ConfirmedPassword
        {
            get { return Profile.ConfirmPassword; }
            set
            {
                Profile.ConfirmPassword = value;
                RaisePropertyChanged("ConfirmedPassword");
            }
        }

        public bool ProfileIsValid
        {
            get
            {
                // The single & operators evaluate every check even after one fails. Because &
                // binds tighter than &&, HasErrors is read only when all four checks pass.
                return Profile.IsUserNameValid()
                    & Profile.IsPasswordsValid()
                    & Profile.IsPhoneValid()
                    & IsChangedSecurityQuestionValid
                    && !Profile.HasErrors;
            }
        }

        public QuickRegisterViewModel(IMvxMessenger messenger, IDataService dataService, ISettingsService settings,
        INetService netService, IDeviceService deviceService, IVersioningService versioningService,
            IChatService chatService, IMvxPictureChooserTaskImproved pictureChooserTask)
            : base(chatService, versioningService, messenger, dataService, settings, deviceService)
        {
            _profile = new RegistrationProfile();
            _pictureChooserTask = pictureChooserTask;
            // Default phone prefix until the loaded profile supplies a country code.
            PhoneNoValidation = "+1";
        }


        public void Init()
        {
            // With no stored attempt there is nothing to register, so the screen stays busy while
            // the session is logged out.
            if (Settings.QuickRegistration == null)
            {
                InProgress = true;
                _chatService.LogOutAsync(LogoutReason.None).NoWarning();
            }
            else
            {
                if (Settings.QuickRegistration.IsSSO)
                {
                    GetSSOLink(Settings.QuickRegistration.SSOPhrase).NoWarning();
                }
                else
                {
                    GetTokenAsync(Settings.QuickRegistration).NoWarning();
                }
            }
        }

        private async Task GetSSOLink(string phrase)
        {
            InProgress = true;

            // On success the attempt is consumed and the SSO request is kept in settings. The
            // login type is set to SSOFromQuickRegisterLogin, and passing quickRegister true makes
            // AuthSSOViewModel.Init keep that type. The anonymous object's property names must
            // match that Init's parameters.
            var ssoRequestData = await _chatService.GetSSOLinkAsync(Settings.QuickRegistration.SSOPhrase);
            if (ssoRequestData != null)
            {
                Settings.QuickRegistration = null;
                Settings.Instance.SSORequest = ssoRequestData;
                Settings.LoginType = LoginScreenType.SSOFromQuickRegisterLogin;
                ShowViewModel<AuthSSOViewModel>(new
                {
                    authUrl = ssoRequestData.start,
                    authEnd = ssoRequestData.end,
                    backShouldDisableSSO = true,
                    quickRegister = true
                });
            }
            else
            {
                Settings.QuickRegistration = null;
                await Mvx.Resolve<IDialogService>().Show(LocalizedResources.Registration_Quick_Failed, "Information");
                await _chatService.LogOutAsync(LogoutReason.None);
            }
        }

        private async Task GetTokenAsync(QuickRegistrationAttempt atmpt)
        {
            InProgress = true;
            string errorMessage = string.Empty;
            var tokenResponse = await _chatService.GetQuickRegistrationTokenAsync(atmpt.OrgId, atmpt.ContactId, atmpt.Time, atmpt.Key);

            if (StringHelper.HasValue(tokenResponse.jwtToken))
            {
                var tokenVerified = await _chatService.VerifyTokenAsync(tokenResponse.jwtToken,_ctqContext);
                // The session is used only when no unrecoverable operation is running and the
                // token verified. Example: a verified token during an unrecoverable operation
                // leaves errorMessage empty, so the attempt is cleared and LoginViewModel opens
                // without a dialog.
                if (!Settings.UnrecoverableOperationInProgress & tokenVerified)
                {
                    Settings.LoginType = LoginScreenType.EBLogin;
                    await StartAsync();
                    await LoadSecurityQuestionsListAsync(true);
                    InProgress = false;
                    return;
                }
                else if (!tokenVerified)
                {
                    Mvx.TaggedTrace("[QRVM]", "Received token is invalid: {0}", tokenResponse);
                    errorMessage = LocalizedResources.Registration_Quick_Failed;
                }
            }
            else if(tokenResponse.error != null && tokenResponse.error.code == UsedLinkCode)
            {
                // Example: error code 99997 shows the used-link text; any other code, say 500,
                // shows the generic server message followed by ", ErrorCode:500".
                errorMessage = LocalizedResources.Registration_Quick_UsedLink;
            }
            else if (tokenResponse.error != null)
            {
                errorMessage =
                    String.Format("{0}, ErrorCode:{1}", LocalizedResources.Generic_ServerError_Message, tokenResponse.error.code);
            }

            // Every failure path ends here: the attempt is cleared and the user returns to the
            // login screen. A response with neither a token nor an error shows no dialog.
            Settings.QuickRegistration = null;
            
            if (errorMessage.HasValue())
            {
                await Mvx.Resolve<IDialogService>().Show(errorMessage, "Information");
            }
            
            ShowViewModel<LoginViewModel>(new
            {
                fromQuickRegister = true,
                showLogin = true
            });
        }

        protected override bool CheckPasscodeDuringActivation()
        {
            return false;
        }

        #region Images

        private void OnUploadProfilePictureExecuted()
        {
            // Both pickers crop to ChatConstants.AvatarImageSize with the same settings and hand
            // the result to OnPictureReceived.
            _pictureChooserTask.ChoosePictureFromLibraryWithCrop(Settings.GetImageId(), ChatConstants.AvatarImageSize, 95, OnPictureReceived, null);
        }

        private void OnUploadProfilePictureFromCameraExecuted()
        {
            _pictureChooserTask.TakePictureWithCrop(Settings.GetImageId(), ChatConstants.AvatarImageSize, 95, OnPictureReceived, null);
        }

        private void OnPictureReceived(string imageId, int width, int height, Byte[] thumbnail, long mediaSize)
        {
            // Queues the image upload for this profile's user and key, and records the image id as
            // the profile's picture URL at once.
            _chatService.EnqueueImageSend(imageId, Profile.UserId, Profile.SharedKey);
            Profile.Url = imageId;
        }

        #endregion

        #region Profile

        private async Task StartAsync()
        {
            // The e-mail comes from the locally stored profile and is copied before merging. The
            // server merge then calls back with an updated profile, restores the +1 prefix when no
            // country code is known, and refreshes all bindings.
            var localMyProfile = await _dataService.GetProfileAsync();
            Profile.EMail = localMyProfile.EMail;
            Profile.Update(Profile.MergeProfiles(localMyProfile));
            await ProfileExtensions.UpdateAndMergeProfile(_chatService, _dataService, () => Profile, profile =>
            {
                Profile.Update(profile);
                if (Profile.CountryCode.IsNullOrEmpty())
                {
                    PhoneNoValidation = "+1";
                }
                NotifyAboutProfileUpdate();
            });

            Mvx.TaggedTrace(MvxTraceLevel.Diagnostic, "[SVM]", "StartAsync Completed");

        }

        private async void DoSignUpCommand()
        {
            string error = string.Empty;
            Boolean success = false;
            // Sign-up needs a valid profile, accepted terms and no request already running.
            if (ProfileIsValid && AgreeWithTerms && !InProgress)
            {
                InProgress = true;
                _messenger.Publish(new ConnectionMessage(_messenger, "signing up...", "DoSignUpCommand"));

                var result = await _chatService.UpdateProfileAsync(Profile);
                // BusyDone is published right after the server call, before the result is
                // examined, so the busy indicator ends on both outcomes.
                _messenger.Publish(new ConnectionMessage(_messenger, ConnectionMessageType.BusyDone, "DoSignUpCommand"));
                if (result != null && result.error == null)
                {
                    // A successful update consumes the quick-registration attempt and publishes
                    // Authenticated with QuickRegisterCompleted set, as CompleteLoginForUser does
                    // for other logins.
                    Settings.QuickRegistration = null;
                    _messenger.Publish(new AuthenticationStateChangedMessage(this
                        , AuthenticationState.Authenticated, false, _ctqContext.GetContextId()
                    ) { QuickRegisterCompleted = true });

                    Mvx.Resolve<ISenderService>().Load();
                    _versioningService.CompleteFirstLaunch();
                    success = true;
                }
                else
                {
                    // Prefers the server's own error text; a null result falls back to the generic
                    // quick-registration failure text.
                    error = result != null && result.error != null ? result.error.msg : Chat.Core.Resources.LocalizedResources.Registration_Quick_Failed;
                }
            }
            else
            {
                error = Profile.Errors.GetFirstErrorMessage();
            }
            InProgress = false;
            if (!success)
            {
                await Mvx.Resolve<IDialogService>().Show(error, LocalizedResources.Generic_Error_Label); 
            }
        }

        #endregion

        public ICommand Logout
        {
            get
            {
                _logout = _logout ?? new MvxCommand(OnLogoutExecuted);
                return _logout;
            }
        }

        private void OnLogoutExecuted()
        {
            // The stored attempt is cleared first, so a later Init takes the logout path instead
            // of reusing it; the logout task is not awaited.
            Settings.QuickRegistration = null;
            _chatService.LogOutAsync(Model.LogoutReason.None);
        }
    }
}
