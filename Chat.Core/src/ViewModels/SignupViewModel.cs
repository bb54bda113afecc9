/*
 * Drives the sign-up profile screen. Init must supply the CTQ context before Start or Save and
 * Continue, both of which record stages on it. Start loads the local profile in the background and
 * merges it with the server profile through ChatService. The bound properties then edit the shared
 * Profile and raise change notifications. Save and Continue validates the profile, merges it with
 * a fresh copy, sends it to the server, stores the reply locally and opens MainViewModel. A chosen
 * picture is queued for upload, and a FetchTaskFinished message for that file syncs the profile
 * again.
 */
namespace Chat.Core.ViewModels
{
    using Chat.Core.Helpers;
    using Chat.Core.Helpers.Telemetry;
    using Chat.Core.Hints;
    using Chat.Core.Interfaces;
    using Chat.Core.Messages;
    using Chat.Core.Model;
    using Cirrious.CrossCore;
    using Cirrious.CrossCore.Platform;
    using Cirrious.MvvmCross.Plugins.Messenger;
    using Cirrious.MvvmCross.ViewModels;
    using System;
    using System.Threading.Tasks;
    using System.Windows.Input;

    public class SignupViewModel : BaseProfileViewModel, IChoosePictureViewModel
    {
        private readonly IPolicyManagerService _policyService;
        private readonly IMvxPictureChooserTaskImproved _pictureChooserTask;
        private MvxSubscriptionToken _fetchTaskFinishedToken;
        private MvxCommand _pickImageFromCamera;
        private MvxCommand _pickImage;
        private MvxCommand _logout;
        private MvxCommand _saveAndContinue;
        private CTQContext ctq;

        public SignupViewModel(IChatService chatService, IVersioningService versioningService, IMvxMessenger messenger, IDataService dataService, ISettingsService settings, IMvxPictureChooserTaskImproved pictureChooserTask, IDeviceService deviceService, IPolicyManagerService policyService)
            : base(chatService, messenger, dataService, settings, deviceService)
        {
            // Starts with an empty profile; StartAsync fills it from stored and server data.
            _profile = new Profile();
            _pictureChooserTask = pictureChooserTask;
            _policyService = policyService;
            PhoneNoValidation = "+1";
            // The handler runs on a thread-pool thread. The token is kept in a field because
            // MvvmCross messenger subscriptions last only while their token is referenced.
            _fetchTaskFinishedToken = messenger.SubscribeOnThreadPoolThread<FetchTaskFinished>(OnFetchTaskFinishedMessage);
        }

        public ICommand PickImageFromCamera
        {
            get
            {
                // Each command is created on first access and reused afterwards.
                _pickImageFromCamera = _pickImageFromCamera ?? new MvxCommand(() => OnUploadProfilePictureFromCameraExecuted());
                return _pickImageFromCamera;
            }
        }

        public ICommand PickImage
        {
            get
            {
                _pickImage = _pickImage ?? new MvxCommand(() => OnUploadProfilePictureExecuted());
                return _pickImage;
            }
        }

        public ICommand Logout
        {
            get
            {
                _logout = _logout ?? new MvxCommand(() => OnLogoutExecuted());
                return _logout;
            }
        }

        public ICommand SaveAndContinue
        {
            get
            {
                _saveAndContinue = _saveAndContinue ??
                    new MvxCommand(async () => { await OnSaveAndContinueExecuted(); });
                return _saveAndContinue;
            }
        }

        public Profile Profile
        {
            get
            {
                return _profile;
            }

            set
            {
                _profile = value;
                NotifyAboutProfileUpdate();
            }
        }

        protected void NotifyAboutProfileUpdate()
        {
            // Every profile-backed property is notified at once, because a replaced or merged
            // profile can change any of them.
            RaiseChanges(
                "Profile;Name;FirstName;LastName;Title;Location;Organization;HasOrganization;CountryCode;CountryCodeName;"
                + "PhoneDisplay;Phone;Email;SecurityQuestionKey;SecurityQuestionAnswer;SecurityQuestion;IsSecurityQuestionWasEmpty;"
                + "IsSecurityQuestionsLoadingWhenEmpty");
        }

        public string FirstName
        {
            get
            {
                return Profile.FirstName;
            }

            set
            {
                // Assigning through the validating setter updates Profile's error state, so
                // FirstNameError is notified along with the name.
                Profile.FirstNameWithValidation = value;

                // XamarinCheck: x:trick: Name depends on FirstName 
                RaiseChanges("Name;FirstName;FirstNameError");
            }
        }

        public string LastName
        {
            get
            {
                return Profile.LastName;
            }

            set
            {
                Profile.LastNameWithValidation = value;
                RaiseChanges("Name;LastName"); // XamarinCheck: x:trick: Name depends on LastName
            }
        }

        public string Email
        {
            get
            {
                return Profile.EMail;
            }
        }

        public bool ProfileIsValid
        {
            get
            {
                // Requires valid first and last names, a valid changed security question, a valid
                // phone and no errors left on Profile.
                return Profile.IsFirstAndLastNameValid() & IsChangedSecurityQuestionValid
                & Profile.IsPhoneValid() && !Profile.HasErrors;
            }
        }

        protected override bool SSOAlowSecurity
        {
            // True when the stored login type is not among the SSOLoginPages flags and is not
            // NoSSO.
            get { return !LoginScreenType.SSOLoginPages.HasFlag(Settings.LoginType) && Settings.LoginType != LoginScreenType.NoSSO; }
        }

        public override void Start()
        {
            ctq.AddCTQStage(GetType().Name, "Start");
            // Runs on the thread pool without awaiting, so Start returns at once; exceptions
            // from StartAsync are traced here and clear InProgress.
            var startTask = Task.Run(async () =>
            {
                try
                {
                    await StartAsync();
                }
                catch (Exception ex)
                {
                    Mvx.TaggedTrace(MvxTraceLevel.Error, "[SVM]", "StartAsync failed: {0}", ex.ToString());
                    InProgress = false;
                }
            });
        }

        /// <summary>
        /// Obtaining the CTQ instance
        /// </summary>
        public void Init(int ctqContextId)
        {
            // Stored for the stage records and passed on to MainViewModel through its context id.
            ctq = CTQ.GetContext(ctqContextId);
        }

        private void OnLogoutExecuted()
        {
             _chatService.LogOutAsync(LogoutReason.None);
        }

        private async Task OnSaveAndContinueExecuted()
        {
            try
            {
                ctq.AddCTQStage(string.Empty, "OnSaveAndContinueExecuted");
                InProgress = true;

                if (ProfileIsValid)
                {
                    // Navigation happens only after the server accepted the profile. The
                    // presentation hint then clears the back entry.
                    if (await UpdateServerAndViewModels(true))
                    {
                        ShowViewModel<MainViewModel>(new { added = true, ctqContextId = ctq.GetContextId(), waitForSync = false });
                        ChangePresentation(new ClearBackEntryPresentationHint());
                    }
                }
                else
                {
                    // An invalid profile is not sent; Profile reports the reasons instead.
                    Profile.ShowWhyCannotSaveProfile();
                }
            }
            finally
            {
                // Runs on success, rejection and exceptions alike, so the screen never stays in
                // progress.
                InProgress = false;
            }
        }

        protected override bool CheckPasscodeDuringActivation()
        {
            return false;
        }

        private void OnUploadProfilePictureExecuted()
        {
            // The image id comes from Settings.GetImageId, and OnPictureReceived receives the
            // cropped result.
            _pictureChooserTask.ChoosePictureFromLibraryWithCrop(Settings.GetImageId(), ChatConstants.AvatarImageSize, 95, OnPictureReceived);
        }

        private void OnUploadProfilePictureFromCameraExecuted()
        {
            _pictureChooserTask.TakePictureWithCrop(Settings.GetImageId(), ChatConstants.AvatarImageSize, 95, OnPictureReceived);
        }

        private void OnPictureReceived(string imageId, int width, int height, byte[] thumbnail, long mediaSize)
        {
            // Queues the upload with the user's id and shared key. Url then holds the image id,
            // which OnFetchTaskFinishedMessage matches against.
            _chatService.EnqueueImageSend(imageId, Profile.UserId, Profile.SharedKey);
            Profile.Url = imageId;
        }

        private async Task<bool> UpdateServerAndViewModels(bool profileSaving = false)
        {
            try
            {
                _messenger.Publish(new ConnectionMessage(_messenger, "updating signup information...", nameof(UpdateServerAndViewModels)));

                // A fresh server copy is read each time, so the merge uses current server values.
                var serverProfile = await _dataService.GetProfileAsync();

                // Saving calls MergeProfiles on the server copy with the edited Profile. Other
                // syncs call it on the edited Profile with the server copy, reversing which object
                // drives the merge.
                var mergedProfile = profileSaving ?
                    serverProfile.MergeProfiles(Profile) : Profile.MergeProfiles(serverProfile);

                var newProfileData = await _chatService.UpdateProfileAsync(mergedProfile);
                // No data back from the server means failure. Nothing is stored locally, and the
                // finally block still ends the busy message.
                if (!newProfileData.HasValue())
                {
                    return false;
                }

                var profile = await _dataService.UpdateProfileAsync(newProfileData);
                NotifyAboutProfileUpdate();

                // Organization settings are enforced on the stored profile before it becomes the
                // logged user.
                _policyService.EnforceOrganizationSettings(profile);

                Settings.LoggedUser = profile;
            }
            finally
            {
                // Always publishes BusyDone to close the busy message published at the start,
                // including when returning false or throwing.
                _messenger.Publish(new ConnectionMessage(
                    _messenger, ConnectionMessageType.BusyDone, nameof(UpdateServerAndViewModels)));
            }            

            // Reached only after the server update and local store both succeed; exceptions
            // propagate to the caller after the finally block.
            return true;
        }

        private async Task StartAsync()
        {
            InProgress = true;

            var currentProfile = await _dataService.GetProfileAsync();
            // Email is copied before the merge so the stored value replaces the one on the empty
            // initial profile.
            Profile.EMail = currentProfile.EMail; // SSO username may have changed Email

            Profile.Update(Profile.MergeProfiles(currentProfile));

            // The callback applies the merged result to the shared Profile and restores the "+1"
            // default when no country code came back.
            await _chatService.UpdateAndMergeProfile(
                _dataService,
                () => Profile,
                p =>
                {
                    Profile.UpdateProfile(p);
                    if (Profile.CountryCode.IsNullOrEmpty())
                    {
                        // set default country code
                        PhoneNoValidation = "+1";
                    }
                    NotifyAboutProfileUpdate();
                });

            // The question list is loaded only when security questions are enabled for this
            // profile.
            if (Profile.IsSecurityQuestionEnabled)
            {
                await LoadSecurityQuestionsListAsync(false);
            }
            Mvx.TaggedTrace(MvxTraceLevel.Diagnostic, "[SVM]", "StartAsync Completed");
            // InProgress is cleared here only at the end; on an exception above it is cleared
            // by the handler in Start.
            InProgress = false;
        }

        private async void OnFetchTaskFinishedMessage(FetchTaskFinished msg)
        {
            // Reacts only to the fetch of the current avatar file; other finished fetches are
            // ignored.
            if (msg.Task.FilePath == Profile.Url)
            {
                RaisePropertyChanged(() => Profile);
                // Syncs without the saving flag, so the merge is driven by the edited Profile, not
                // the server copy.
                await UpdateServerAndViewModels(false);
            }
        }
    }
}
