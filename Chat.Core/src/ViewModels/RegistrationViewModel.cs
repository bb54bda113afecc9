/*
 * Collects a new user's registration details, validates them and creates the account through the
 * chat service, then signs in with the returned token. The sign-up command is enabled only while
 * the terms are accepted. Entering an email with a listed domain sends the user to
 * LoginViewModel's organization search instead.
 */
#region

using System;
using System.Windows.Input;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using Chat.Core.Helpers;
using Chat.Core.Messages;
using Chat.Core.Model;
using Chat.Core.Resources;
using Chat.Core.Services;
using Chat.Core.Interfaces;

#endregion

namespace Chat.Core.ViewModels
{
    public class RegistrationViewModel : BaseAuthorizationViewModel
    {
        private bool _agreeWithTerms;

        /// <summary>
        /// Substring patterns checked against the typed email; a match redirects to SSO
        /// organization search instead of registering.
        /// </summary>
        String[] forbiddenSignupDomains = {"@agency-one.example","@agency-two.example"};

        private MvxCommand _signUpCommand { get; set; }

        public RegistrationProfile Profile
        {
            // _profile is created in the constructor as a RegistrationProfile, so this cast holds
            // for the lifetime of the view model.
            get { return (RegistrationProfile)_profile; }
        }

        public ICommand SignUpCommand
        {
            get
            {
                // CanExecute follows AgreeWithTerms, and the AgreeWithTerms setter re-evaluates it
                // once the command exists.
                _signUpCommand = _signUpCommand ?? new MvxCommand(DoSignUpCommand, () => AgreeWithTerms);
                return _signUpCommand;
            }
        }

        public bool AgreeWithTerms
        {
            get { return _agreeWithTerms; }
            set
            {
                _agreeWithTerms = value;
                RaisePropertyChanged(() => AgreeWithTerms);
                if (_signUpCommand != null)
                {
                    _signUpCommand.RaiseCanExecuteChanged();
                }
            }
        }
            
        public string UserName
        {
            get => Profile.UserName;
            set
            {
                Profile.UserName = value;
                RaisePropertyChanged(() => UserName);
            }
        }

        public string Email
        {
            get => Profile.EMail;
            set
            {
                // The value is stored in the profile before the domain check, so a redirected
                // email stays in Profile.EMail even though no change notification is raised for
                // it.
                Profile.EMail = value;

                foreach (var domain in forbiddenSignupDomains)
                {
                    if (value.Contains(domain))
                    {
                        // Sets OrgSearch before navigating because LoginViewModel.Init restores
                        // its screen from Settings.LoginType.
                        Settings.LoginType = LoginScreenType.OrgSearch;
                        ShowViewModel<LoginViewModel>();
                        return;
                    }
                }
                RaisePropertyChanged(() => Email);
            }
        }

        public string Password
        {
            get => Profile.Password;
            set
            {
                Profile.Password = value;
                RaisePropertyChanged(() => Password);
            }
        }

        public string ConfirmedPassword
        {
            get => Profile.ConfirmPassword;
            set
            {
                Profile.ConfirmPassword = value;
                RaisePropertyChanged(() => ConfirmedPassword);
            }
        }

        public bool ProfileIsValid
        {
            // The single & makes every validator run even after one returns false; HasErrors is
            // checked only after all of them have run.
            get => Profile.IsSecurityQuestionValid(true) & Profile.IsUserNameValid() & Profile.IsPasswordsValid() & Profile.IsEmailValid() && !Profile.HasErrors;
        }

        public RegistrationViewModel(IMvxMessenger messenger, IDataService dataService, ISettingsService settings, INetService netService, IDeviceService deviceService, IVersioningService versioningService, IChatService chatService)
            : base(chatService, versioningService, messenger, dataService, settings, deviceService)
        {
            _profile = new RegistrationProfile();
        }

        public void Init()
        {
            // Loads security questions without awaiting, so the form shows immediately.
            LoadSecurityQuestionsListAsync(false).NoWarning();
        }

        private async void DoSignUpCommand()
        {
            string error = string.Empty;
            bool success = false;
            // The InProgress check blocks a second submission while a sign-up is still running.
            if (ProfileIsValid && AgreeWithTerms && !InProgress)
            {
                InProgress = true;
                _messenger.Publish(new ConnectionMessage(_messenger, "signing up...", "DoSignUpCommand"));

                var result = await _chatService.RegisterUserAsync(Profile.ConvertToRegistration());
                if (result != null && result.error == null)
                {
                    await CompleteLoginForUser(result.token);
                    success = true;
                }
                else
                {
                    _messenger.Publish(new ConnectionMessage(_messenger, ConnectionMessageType.BusyDone, "DoSignUpCommand"));
                    // Uses the server's message when one is returned, otherwise a generic
                    // unknown-error text.
                    error = result != null && result.error != null ? result.error.msg : LocalizedResources.Auth_Unknown_Error;
                }
            }
            else
            {
                // When the terms are accepted, the failure is blamed on the first profile error;
                // this may be empty, and then no dialog is shown.
                error = AgreeWithTerms ? Profile.Errors.GetFirstErrorMessage() : LocalizedResources.Registration_Error_Terms;
            }

            InProgress = false;
            if (!success && error.HasValue())
            {
                // The dialog is not awaited, so the command returns right after showing it.
                Mvx.Resolve<IDialogService>().Show(error, "Error").NoWarning();
            }
        }

    }
}
