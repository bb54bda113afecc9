/*
 * Exposes profile fields to bindings for profile screens: security question choice and answer,
 * country and phone, organization, and privacy and terms links. Nearly every property reads or
 * writes the protected _profile, so a derived class must assign it before bindings read these
 * getters. LoadSecurityQuestionsListAsync fetches the question list through the chat service, and
 * replacing that list raises notifications for every property computed from it. Visibility and
 * loading flags combine that list, the profile's question state and SSOAlowSecurity.
 */
namespace Chat.Core.ViewModels
{
	using System.Threading.Tasks;
	using Cirrious.MvvmCross.ViewModels;
	using System.Collections.Generic;
	using Chat.Core.Helpers;
	using System.Linq;
	using Chat.Core.Interfaces;
	using Chat.Core.Model;
	using Chat.Core.Resources;
	using Cirrious.MvvmCross.Plugins.Messenger;
	using System.Windows.Input;
	using Cirrious.CrossCore;

	public class BaseProfileViewModel : BaseViewModel
	{
		protected readonly IChatService _chatService;
		protected Dictionary<string, string> _securityQuestions;

		#region Properties
		private bool _inProgress;
		/// <summary>
		/// Notifies only when the value actually changes.
		/// </summary>
		public bool InProgress {
			get { return _inProgress; }
			set {
				if(_inProgress==value)
					return;
				_inProgress = value;
				RaisePropertyChanged("InProgress");
			}
		}

		#region LoadSecQuestionsSpecific


		#region Secure Messaging

		/// <summary>
		/// A derived class overrides this to turn off security questions and password change
		/// together; each security flag below is ANDed with it.
		/// </summary>
		protected virtual bool SSOAlowSecurity{
			get{
				return true;
			}
		}

		// SQ list
		public Dictionary<string, string> SecurityQuestions {
			get { return _securityQuestions; }
			set {
				_securityQuestions = value;
				// Names every property derived from the question list so bindings re-read them
				// after a load.
				RaiseChanges("SecurityQuestions;IsSecurityQuestionEnabled;SecurityQuestionKey;SelectedSecurityQuestion;SecurityQuestionText;SecurityQuestionAnswer;IsSecurityQuestionsLoaded;IsSecurityQuestionsLoading;IsSecurityQuestionsVisible;IsSecurityQuestionsLoadingWhenEmpty;IsSecurityQuestionsVisibleWhenEmpty");
			}
		}

		public bool IsSecurityQuestionsLoaded {
			// A null list and an empty list both count as not loaded.
			get {return (_securityQuestions!=null) && _securityQuestions.Count > 0;}
		}

		public bool IsSecurityQuestionsLoading{
			// True while the profile has questions enabled but the list is still null or empty,
			// for example before LoadSecurityQuestionsListAsync completes.
			get{ return !IsSecurityQuestionsLoaded && IsSecurityQuestionEnabled ;}
		}

		public bool IsSecurityQuestionsLoadingWhenEmpty{
			get{ return !IsSecurityQuestionsLoaded && IsSecurityQuestionWasEmpty;}
		}

		public bool IsSecurityQuestionsVisibleWhenEmpty{
			get{ return IsSecurityQuestionWasEmpty && IsSecurityQuestionsLoaded ;}
		}

		// Management
		public bool IsSecurityQuestionsVisible {
			get { return IsSecurityQuestionEnabled && IsSecurityQuestionsLoaded; }
		}

		public bool IsSecurityQuestionEnabled {
			get { return _profile.IsSecurityQuestionEnabled && SSOAlowSecurity; }
		}

		public bool IsPasswordChangeEnabled {
			get { return SSOAlowSecurity; }
		}

		public bool IsChangedSecurityQuestionValid {
			get {
				// Always valid when questions are disabled; otherwise the profile's
				// SecurityQuestionChanged flag is passed through as the argument to
				// IsSecurityQuestionValid.
				return !IsSecurityQuestionEnabled ||
				       (_profile.SecurityQuestionChanged ? _profile.IsSecurityQuestionValid (true) : _profile.IsSecurityQuestionValid (false));
			}
		}

		public bool IsSecurityQuestionWasEmpty {
			get{ 
				// if user didnt pressed this, but profile sq is empty, ask for pick
				// If had been pressed, even if empty, check for validity
				return (_profile.SecurityQuestionChanged || StringHelper.IsNullOrWhiteSpace(_profile.SecurityQuestionKey)) && SSOAlowSecurity;
			}
		}

		public string SecurityQuestionKey {
			get { return _profile.SecurityQuestionKey; }
			set {
				_profile.SecurityQuestionKey = value;
				// Unlike the SelectedSecurityQuestion setter, this sets neither IsProfileChanged
				// nor SecurityQuestionChanged.
				RaiseChanges ("SecurityQuestionKey;SelectedSecurityQuestion;SecurityQuestionText");
			}
		}


		public KeyValuePair<string, string> SelectedSecurityQuestion {
			get {
				// Falls back to an empty key and value pair when the list is not loaded, the
				// profile has no key, or the key is absent from the list.
				return (IsSecurityQuestionsLoaded && _profile.SecurityQuestionKey.HasValue() && SecurityQuestions.ContainsKey(_profile.SecurityQuestionKey)) ?
					SecurityQuestions.First (a => a.Key == SecurityQuestionKey) : new KeyValuePair<string, string> ("", "");
			}
			set {
				// Reselecting the current key is a no-op, so no change flags are set.
				if(_profile.SecurityQuestionKey==value.Key)
					return;
				_profile.SecurityQuestionKey = value.Key;
				IsProfileChanged = true;
				// Marks the question as explicitly chosen, which makes IsSecurityQuestionWasEmpty
				// true and decides the argument IsChangedSecurityQuestionValid passes to the
				// profile.
				_profile.SecurityQuestionChanged = true;
				RaiseChanges ("SecurityQuestionKey;SelectedSecurityQuestion;SecurityQuestionText");
			}
		}


		public string SecurityQuestionText {
			get {
				// Returns null until questions are loaded and a key is set; a key missing from the
				// list yields the localized hint instead.
				if (!IsSecurityQuestionsLoaded || !_profile.SecurityQuestionKey.HasValue()) {
					return null;
				}
				// Custom question placeholder.
				return (SecurityQuestions.ContainsKey(_profile.SecurityQuestionKey)) ? SecurityQuestions [_profile.SecurityQuestionKey]: LocalizedResources.Registration_SecurityQuestion_Hint;
			}
		}

		public string SecurityQuestionAnswer {
			get {
				return _profile.SecurityAnswer;
			}
			set {
				_profile.SecurityAnswer = value;
				IsProfileChanged = true;
				RaiseChanges("SecurityQuestionAnswer");
			}
		}
		#endregion

		#endregion

		protected async Task LoadSecurityQuestionsListAsync(bool forced=false){
			// The fetch is skipped once any questions are loaded unless forced; InProgress is
			// reset even if the service call throws.
			if ((SecurityQuestions == null || SecurityQuestions.Count == 0) || forced) {
				InProgress = true;
				try {
					// Assigning through the property raises all the dependent notifications listed
					// in its setter.
					SecurityQuestions = await _chatService.GetSecurityQuestionsAsync ();
				} finally {
					InProgress = false;
				}
			}
		}

		#region Countries
		public Dictionary<string, string> Countries{
			get{
				return (Dictionary<string, string>)ChatConstants.SupportedCountries;	
			}
		}

		public KeyValuePair<string, string> SelectedCountry{
			get{
				// First throws InvalidOperationException when no country has the profile's
				// CountryCodeName as its key.
				return Countries.First (a => a.Key == CountryCodeName);
			}
			set{
				// The selection itself is not stored; the pair's Value is prefixed to the current
				// PhoneDisplay and written without validation, so Value "A" and PhoneDisplay "123"
				// give Phone "A123".
				PhoneNoValidation=value.Value+PhoneDisplay;
			}
		}
		public string CountryCodeName{
			get{ return _profile.CountryCodeName; }
		}
		public string CountryCode {
			get{ return _profile.CountryCode; }
		}
		#endregion

		#region Phone
		public string PhoneDisplay{
			get {
				return _profile.PhoneDisplay;
			}
			set {
				// Prefixes CountryCode and goes through validation, but raises only PhoneDisplay
				// and leaves IsProfileChanged untouched.
				_profile.PhoneWithValidation = CountryCode + value;
				RaisePropertyChanged("PhoneDisplay");
			}
		}

		public string Phone{
			get {
				return _profile.Phone;
			}
			set {
				// Validated path; PhoneNoValidation below writes Phone directly. Both setters
				// re-raise the country properties, which are read back from the profile.
				_profile.PhoneWithValidation = value;
				IsProfileChanged=true;
				RaiseChanges ("Phone;PhoneDisplay;CountryCode;CountryCodeName");
			}
		}

		public string PhoneNoValidation{
			set {
				_profile.Phone=value;
				IsProfileChanged=true;
				RaiseChanges ("Phone;PhoneDisplay;CountryCode;CountryCodeName");
			}
		}
		#endregion
		#endregion

		private bool _isProfileChanged;
		public bool IsProfileChanged{
			get {
				return _isProfileChanged;
			}
			set {
				// Unlike InProgress, it notifies on every assignment, even when the value is
				// unchanged.
				_isProfileChanged = value;
				RaiseChanges ("IsProfileChanged");
			}
		}

		#region Organization
		public bool HasOrganization{
			get {
				return Organization.HasValue ();
			}
		}

		public string Organization{ 
			get {
				return _profile.DefaultOrganizationName;
			} 
		}
		#endregion

		protected Profile _profile;

		public BaseProfileViewModel(IChatService chatService, IMvxMessenger messenger, IDataService dataService, ISettingsService settings, IDeviceService deviceService) : base(messenger, dataService, settings, deviceService) {
			_chatService = chatService;
		}

		#region Links
		private MvxCommand _showPrivacyCommand { get; set; }
		public ICommand ShowPrivacyCommand{
			get{
				// Created on first read and reused after that.
				_showPrivacyCommand = _showPrivacyCommand ?? new MvxCommand(DoShowPrivacyCommand);
				return _showPrivacyCommand;
			}
		}

		protected void DoShowPrivacyCommand() {
			// Resolves the device service from the IoC container each time the command runs.
			Mvx.Resolve<IDeviceService> ().LaunchUrl ("http://www.vendor.example/securemessaging-privacypolicy/");
		}

		private MvxCommand _showTermsCommand { get; set; }
		public ICommand ShowTermsCommand{
			get{
				_showTermsCommand = _showTermsCommand ?? new MvxCommand(DoShowTermsCommand);
				return _showTermsCommand;
			}
		}

		protected void DoShowTermsCommand() {
			Mvx.Resolve<IDeviceService> ().LaunchUrl ("http://www.vendor.example/securemessaging-terms/");
		}
		#endregion
	}
}
