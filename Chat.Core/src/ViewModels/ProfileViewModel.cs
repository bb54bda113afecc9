/*
 * Lets the user edit their own profile on a private copy of the logged-in user and saves changes
 * to the server. Start copies Settings.LoggedUser into Profile, keeps phone and names in
 * _initialProfile, and starts a background merge with the server profile. OnActivated repeats that
 * work, except on the first activation after Start. Property setters write to Profile and mark it
 * changed; SaveProfileCommand validates, then UpdateProfile sends the profile, stores the result
 * and publishes it as the logged user, while a failed save restores the kept fields. A chosen
 * picture is queued for upload, and when its fetch task finishes the new URL is saved through
 * UpdateServerAndViewModels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using Chat.Core.Exceptions;
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;
using Newtonsoft.Json;
using Chat.Core.Services;

namespace Chat.Core.ViewModels
{
    public class ProfileViewModel : BaseProfileViewModel
    {
        readonly IMvxPictureChooserTaskImproved _pictureChooserTask;
        private readonly ISettingsService _settingsService;
		/// <summary>
		/// Set once the first background merge ends, whether it succeeded or failed; nothing here
		/// clears it, so the merge runs at most once per instance.
		/// </summary>
		bool _gotProfileFromServer;
        /// <summary>
        /// True while a merge is running; both flags are only read and written under _lockServer.
        /// </summary>
        bool _gettingProfileFromServer;
        /// <summary>
        /// Lets the first OnActivated after Start skip the work Start has just done.
        /// </summary>
        bool _doingFirstTimeFromStart;
		bool _uploadingProfilePicture;
        readonly object _lockServer;
        /// <summary>
        /// Holds only phone, first name and last name, the fields OnUnsuccessfullEdit puts back.
        /// </summary>
        Profile _initialProfile;
        /// <summary>
        /// Static, so every instance shares it; it names the picture whose upload this view model
        /// is waiting for.
        /// </summary>
        static string _newPictureId;
        /// <summary>
        /// Kept in a field because an MvvmCross messenger subscription lasts only while its token
        /// is referenced.
        /// </summary>
        MvxSubscriptionToken _fetchTaskFinishedToken;
		string _version;

        public ProfileViewModel(IChatService chatService, IMvxMessenger messenger, IDataService dataService, ISettingsService settings, IDeviceService deviceService, IMvxPictureChooserTaskImproved pictureChooserTask)
            : base(chatService, messenger, dataService, settings, deviceService)
        {
            _pictureChooserTask = pictureChooserTask;
            _settingsService = settings;
            _lockServer = new object();
            // Thread-pool delivery means OnFetchTaskFinishedMessage runs off the UI thread.
            _fetchTaskFinishedToken = messenger.SubscribeOnThreadPoolThread<FetchTaskFinished>(OnFetchTaskFinishedMessage);
            // Wrapped in a lambda so the optional canStopBack parameter takes its default of
            // false.
            SaveProfileCommand = new MvxCommand(() => DoSaveProfileCommand());
            ShowWhyCannotSaveProfileCommand = new MvxCommand(DoShowWhyCannotSaveProfileCommand);
            ChooseProfilePictureFromCameraCommand = new MvxCommand(DoChooseProfilePictureFromCameraCommand);
            LogoutCommand = new MvxCommand(DoLogOutCommand);
        }

		public override void Start ()
		{
			base.Start ();

			_version = _deviceService.GetAppVersion().ToString();
            // Edits change a deep copy; Settings.LoggedUser is replaced only after a successful
            // UpdateProfile.
            Profile = Settings.LoggedUser.DeepCopy();
            OnLoadedEditableValues();

            // Set after the snapshot and fetch, so the first OnActivated returns without repeating
            // them.
            _doingFirstTimeFromStart = true;
            StartInitRequiredDataOnBackground();
		}

        public override void OnActivated()
        {
            base.OnActivated();

            if (_doingFirstTimeFromStart)
            {
                _doingFirstTimeFromStart = false;
                return;
            }

            OnLoadedEditableValues();
            StartInitRequiredDataOnBackground();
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
                // Assigning a whole profile counts as clean, so saving a freshly loaded or
                // server-returned profile does nothing until the user edits it again.
                IsProfileChanged = false;
                // Passes RaiseChanges a semicolon-separated list of every property that reads from
                // the profile, since all of them may have changed.
                RaiseChanges("Profile;Name;FirstName;LastName;Title;Location;Organization;HasOrganization;CountryCode;CountryCodeName;PhoneDisplay;Phone;EMail;SecurityQuestionKey;SelectedSecurityQuestion;SecurityQuestionText;SecurityQuestionEnabled;IsPasswordChangeEnabled");
            }
        }

        public string FirstName
        {
            get
            {
                return Profile == null ? string.Empty : Profile.FirstName;
            }
            set
            {
                // Names go through the validating setter, while the getter reads plain FirstName;
                // marking the profile changed lets DoSaveProfileCommand go on to validate and
                // send.
                Profile.FirstNameWithValidation = value;
                IsProfileChanged = true;
                RaiseChanges("Name;FirstName");
            }
        }

        public string LastName
        {
            get 
            {
                return Profile == null ? string.Empty : Profile.LastName;
            }
            set
            {
                Profile.LastNameWithValidation = value;
                IsProfileChanged = true;
                RaiseChanges("Name;LastName");
            }
        }

        public string Password
        {
            get
            {
                return Profile == null ? string.Empty : Profile.Password;            
            }
            set
            {               
                // IsPasswordValid compares this with ConfirmPassword only when Profile reports the
                // password as changed.
                Profile.Password = value;
                IsProfileChanged = true;
                RaiseChanges("Password");
            }
        }

        public string ConfirmPassword
        {
            get
            {
                return Profile == null ? string.Empty : Profile.ConfirmPassword;
            }
            set
            {
                Profile.ConfirmPassword = value;
                IsProfileChanged = true;
                RaiseChanges("ConfirmPassword");
            }
        }

        public string EMail
        {
            get
            {
                return Profile == null ? string.Empty : Profile.EMail;
            }
            set
            {
                Profile.EMail = value;
                IsProfileChanged = true;
                RaisePropertyChanged(() => EMail);
            }
        }

        public string Title
        {
            get
            {
                return Profile == null ? string.Empty : Profile.Title;
            }
            set
            {
                Profile.Title = value;
                IsProfileChanged = true;
                RaisePropertyChanged("Title");
            }
        }

        public string Location
        {
            get
            {
                return Profile == null ? string.Empty : Profile.Location;
            }
            set
            {
                Profile.Location = value;
                IsProfileChanged = true;
                RaisePropertyChanged("Location");
            }
        }

		public string Version
		{
			get 
			{
				return _version;
			}
		}

		public ICommand SaveProfileCommand 
		{ 
			get; 
			set; 
		}
		
		public ICommand ShowWhyCannotSaveProfileCommand 
		{ 
			get; 
			set; 
		}
		
		public ICommand ChooseProfilePictureFromCameraCommand 
		{ 
			get; 
			set; 
		}

        MvxCommand _chooseProfilePicture;
		public ICommand ChooseProfilePicture 
		{ 
			get 
			{ 
                // Created on the first read and reused after that.
                _chooseProfilePicture = _chooseProfilePicture ?? new MvxCommand(DoChooseProfilePicture);
				return _chooseProfilePicture;
			} 
		}

		public MvxCommand LogoutCommand 
		{ 
			get; 
			set; 
		}

		public ObservableCollection<string> MemoryLog 
		{
			get 
			{
				// Each read returns a new empty collection, so anything a caller adds is not kept.
				return new ObservableCollection<string>();
			}
		}

        public bool IsPasswordValid
        {
            get
            {
                // An unchanged password always counts as valid, whatever the confirm field holds.
                if (!Profile.IsPasswordChanged)
                    return true;
                
                return Profile.IsPasswordsValid();
            }
        }

        public bool ProfileIsValid 
        { 
            get
            {
                // The non-short-circuit & evaluates the name, password, phone and
                // security-question checks together; only the final HasErrors read is skipped once
                // one of them has failed.
                return Profile.IsFirstAndLastNameValid() & IsPasswordValid & Profile.IsPhoneValid() & IsChangedSecurityQuestionValid && !Profile.HasErrors;
            } 
        }

        protected override bool SSOAlowSecurity
        {  
            get
            { 
                // With LoginType Open, or any type that shares a bit with SSOLoginPages, this is
                // false; every other login type allows it.
                return (Settings.LoginType & LoginScreenType.SSOLoginPages) == 0 && Settings.LoginType != LoginScreenType.Open;    
            } 
        }

        public bool UploadingProfilePicture
        {
            get
            {
                return _uploadingProfilePicture;
            }
            set
            {
                _uploadingProfilePicture = value;
                RaisePropertyChanged("UploadingProfilePicture");
            }
        }
#region Button Commands' methods
        private void DoShowWhyCannotSaveProfileCommand()
        {
            // The callback reverts phone and names and navigates back, and it does this on the
            // main thread because it is handed to Profile and may be invoked from elsewhere.
            Profile.ShowWhyCannotSaveProfile(true, () => InvokeOnMainThread(() =>
                {
                    OnUnsuccessfullEdit();
                    NavigateBack.Execute(null);
                }));
        }

        private void DoSaveProfileCommand(bool canStopBack = false)
        {
            // An unchanged profile does nothing at all and shows no message.
            if (!IsProfileChanged)
                return;
            
            // Being offline is treated like invalid input: the edit is reverted unless canStopBack
            // is true, and the reason is shown.
            if (!ProfileIsValid || !HasNetworkConnection)
            {
                if (!canStopBack)
                    InvokeOnMainThread(OnUnsuccessfullEdit);
                
                Profile.ShowWhyCannotSaveProfile(false);
                return;
            }

            // Fire-and-forget; UpdateProfile catches nothing, but it reports success or failure
            // through messages and a revert.
            UpdateProfile().NoWarning();
        }

		private void DoChooseProfilePicture()
		{
            _pictureChooserTask.ChoosePictureFromLibraryWithCrop (Settings.GetImageId(), ChatConstants.AvatarImageSize, 95, OnPictureReceived, null);
		}

		private void DoChooseProfilePictureFromCameraCommand()
		{
            _pictureChooserTask.TakePictureWithCrop (Settings.GetImageId(), ChatConstants.AvatarImageSize, 95, OnPictureReceived, null);
		}

        private async void DoLogOutCommand()
        {
            await _chatService.LogOutAsync(LogoutReason.None);
        }

        private void OnUnsuccessfullEdit()
        {
            // Before any snapshot exists there is nothing to restore.
            if (_initialProfile == null)
                return;
            
            // Only these three fields are restored; edits to Title, Location or EMail stay.
            Profile.Phone = _initialProfile.Phone;
            Profile.LastName = _initialProfile.LastName;
            Profile.FirstName = _initialProfile.FirstName;
        }

        private void OnSuccessfullEdit()
        {
            // A blank snapshot replaces the old one; the saved values fill it once applied.
            _initialProfile = new Profile();
        }

        private void OnLoadedEditableValues()
        {
            if (Profile == null)
                return;

            // Created lazily, so the first load also allocates the snapshot.
            if (_initialProfile == null)
                _initialProfile = new Profile();

            _initialProfile.Phone = Profile.Phone;
            _initialProfile.FirstName = Profile.FirstName;
            _initialProfile.LastName = Profile.LastName;
        }

        private async void UpdateServerAndViewModels()
        {
            try
            {
                // Opens a busy indicator that the finally block closes with BusyDone on every
                // path.
                _messenger.Publish(new ConnectionMessage(_messenger, "updating profile...", "UpdateServerAndViewModels"));

                // Without a network no request is made, and null goes to the same HasValue check
                // as a failed server update.
                var serverProfile = _deviceService.HasNetwork ? await _chatService.UpdateProfileAsync(Profile) : null;
                
                if(!serverProfile.HasValue())
                {
                    OnUnsuccessfullEdit();
                    return;
                }

                // Snapshots the values just sent, before Profile is replaced by what the data
                // service returns.
                OnLoadedEditableValues();

                // The Profile setter clears IsProfileChanged, so the saved picture URL is not sent
                // again.
                Profile = await _dataService.UpdateProfileAsync(serverProfile);
            }
            finally
            {
                _messenger.Publish(new ConnectionMessage(_messenger, ConnectionMessageType.BusyDone, "UpdateServerAndViewModels"));
            }
        }
#endregion
#region Image updates stuff
        private void OnPictureReceived(string imageId, int width, int height, byte[] thumbnail, long mediaSize)
        {
            // Remembered so OnFetchTaskFinishedMessage can pick this upload's completion out of
            // all fetch messages.
            _newPictureId = imageId;
            UploadingProfilePicture = true;

            // The upload is only queued here; the profile update waits for the matching
            // FetchTaskFinished message.
            _chatService.EnqueueImageSend(imageId, Profile.UserId, Profile.SharedKey);
        }

        private void OnFetchTaskFinishedMessage(FetchTaskFinished msg)
        {
            // Completions for other files are ignored.
            if (msg.Task.FilePath != _newPictureId)
                return;

            // The image id becomes the profile URL, and the profile is marked changed before it is
            // pushed to the server.
            Profile.Url = _newPictureId;
            IsProfileChanged = true;
            UploadingProfilePicture = false;
            RaisePropertyChanged(new PropertyChangedEventArgs("Profile"));

            UpdateServerAndViewModels();
        }

        public string ServerAddress
        { 
            get 
            {
                return _settingsService.ServerAddress;
            }
        }
#endregion
        
        private void StartInitRequiredDataOnBackground()
        {
            // Check and set happen under one lock, so overlapping calls from Start and OnActivated
            // cannot both start a fetch.
            lock (_lockServer)
            {
                if (_gotProfileFromServer || _gettingProfileFromServer) 
                    return;

                _gettingProfileFromServer = true;
            }

            // Not awaited; all exceptions are caught and traced inside, so the caller never sees a
            // failure.
            var task = Task.Run(async() =>
            { 
                try
                {
                    await _chatService.UpdateAndMergeProfile(_dataService, () => Profile, 
                        updatedProfile =>
                            {
                                // Only a profile that differs replaces the current one, and that
                                // happens on the main thread because the setter raises binding
                                // notifications.
                                if(!Profile.Equals(updatedProfile))
                                    InvokeOnMainThread(() =>
                                    { 
                                        Profile = updatedProfile;
                                        OnLoadedEditableValues();
                                    });
                            });

                    // Security questions are loaded only for profiles that use them.
                    if(Profile.IsSecurityQuestionEnabled)
                        await LoadSecurityQuestionsListAsync (false);
                }
                catch (Exception ex)
                {
                    Mvx.TaggedTrace("[SVM]", "InitRequiredDataOnBackground failed with '{0}'", ex);
                }
                finally
                { 
                    // Runs after success or failure, so a failed merge is not retried by this
                    // instance.
                    lock (_lockServer) 
                    { 
                        _gotProfileFromServer = true; 
                        _gettingProfileFromServer = false; 
                    }
                }
            });
        }

        private Task UpdateProfile()
        { 
            // With no profile no task is created and null is returned.
            if (Profile == null)
                return null;

            return Task.Run(async () =>
            {
                try
                {
                // Publishes the busy message; the finally block always publishes BusyDone, even
                // when the call throws.
                _messenger.Publish(new ConnectionMessage(_messenger, "updating profile...", "UpdateProfile"));

                var serverProfile = await _chatService.UpdateProfileAsync (Profile);

                if (!serverProfile.HasValue())
                {
                    // Reverting on the main thread keeps the property changes on the UI thread.
                    InvokeOnMainThread(OnUnsuccessfullEdit);
                    return;
                }

                // Order matters: the snapshot is cleared, Profile is replaced (which clears
                // IsProfileChanged), the snapshot is refilled from the saved values, and only then
                // does Settings.LoggedUser take the new profile and listeners hear
                // UpdateLoggedUserMessage.
                OnSuccessfullEdit ();

                Profile = _dataService.UpdateProfile (serverProfile);
                OnLoadedEditableValues();
                Settings.LoggedUser = Profile;
                _messenger.Publish(new UpdateLoggedUserMessage(this));
            }
            finally
            {
                _messenger.Publish(new ConnectionMessage(_messenger, ConnectionMessageType.BusyDone, "UpdateProfile"));
            }
            });
        }

        public IEnumerable GetErrors(string propertyName)
        { 
            // Without a profile there are no errors: an empty list here and false from HasErrors.
            if (_profile == null)
                return new List<string>();
            
            return _profile.Errors.GetErrors(propertyName); 
        }

        public bool HasErrors
        {   
            get
            { return _profile == null ? false : _profile.HasErrors; }
        }

        private void OnProfilePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Re-raises a profile change event unchanged on this view model so bindings see it.
            RaisePropertyChanged(e);
        }
    }
}
