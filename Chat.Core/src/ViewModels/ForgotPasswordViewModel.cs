/*
 * Runs a two-step password reset driven by one text field and one continue command. Step one sends
 * the typed username or email to the server. For an account with security questions set up, it
 * keeps the returned question and clears the field. Step two sends that question's key with the
 * typed answer. _userIdentificationProvided marks the step and also picks the field hint. Finished
 * resets show a dialog and return to LoginViewModel; other problems show an error dialog and stay
 * here.
 */
using System;
using System.Windows.Input;
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Model;
using Chat.Core.Resources;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;

namespace Chat.Core.ViewModels
{
    public class ForgotPasswordViewModel : BaseAuthorizationViewModel
    {
        private SecurityQuestion _securityQuestion;
        private string _userEmail;
        private string _userInput;
        private bool _isEBUser;

        /// <summary>
        /// False during step one; true once the server has returned details for the entered user.
        /// </summary>
        public bool _userIdentificationProvided;

        public ForgotPasswordViewModel(IMvxMessenger messenger, IDataService dataService, ISettingsService settings, INetService netService, IDeviceService deviceService, IVersioningService versioningService, IChatService chatService)
            : base(chatService, versioningService, messenger, dataService, settings, deviceService)
        {
        }

        private MvxCommand _continueCommand { get; set; }

        #region Properties

        public string UserInput
        {
            get { return _userInput; }
            set
            {
                _userInput = value;
                RaisePropertyChanged("UserInput");
                // The hint depends on the step flag, so clearing the field after step one also
                // refreshes the hint to the answer prompt.
                RaisePropertyChanged(() => UserInputHint);
            }
        }

        public string QuestionText
        {
            get { return _securityQuestion == null ? string.Empty : _securityQuestion.question; }
        }

        public string UserInputHint
        {
            get { return !_userIdentificationProvided ? LocalizedResources.ForgotPassword_UserNameEmail_Hint : LocalizedResources.ForgotPassword_Answer_Hint; }
        }

        public bool IsEBUser
        {
            get { return _isEBUser; }
            set
            {
                _isEBUser = value;
                RaisePropertyChanged("IsEBUser");
            }
        }

        #endregion

        #region Commands

        public ICommand ContinueCommand
        {
            get
            {
                _continueCommand = _continueCommand ?? new MvxCommand(DoContinueCommand);
                return _continueCommand;
            }
        }

        #endregion

        #region Methods

        public void Init()
        {
            _userIdentificationProvided = false;
            LoadSecurityQuestionsListAsync(false).NoWarning();
        }

        /// <summary>
        /// The InProgress check ignores taps while a request is running. message starts as the
        /// generic failure text, so a null server result ends in an error dialog that keeps the
        /// user on the current step.
        /// </summary>
        private async void DoContinueCommand()
        {
            if (InProgress)
                return;

            InProgress = true;

            var message = LocalizedResources.ForgotPassword_UnableToReset;
            var resetFinished = false;

            if (_userIdentificationProvided)
            {
                // With no stored question there is nothing to answer, so the reset ends with the
                // generic failure message.
                if (_securityQuestion == null)
                {
                    resetFinished = true;
                }
                else
                {
                    var result = await _chatService.ResetPassword(_userEmail, _securityQuestion.key, UserInput);
                    if (result != null)
                    {
                        if (result.error != null)
                        {
                            message = result.error.msg;
                        }
                        else
                        {
                            message = LocalizedResources.ForgotPassword_Email_Sended;
                            resetFinished = true;
                        }
                    }
                }
            }
            else
            {
                ForgotPasswordResponse result = null;
                if (UserInput.IsNullOrEmpty())
                {
                    message = LocalizedResources.ForgotPassword_UserNameEmail_Empty;
                }
                else
                {

                    result = await _chatService.GetForgotPasswordDetails(UserInput);
                }

                if (result != null)
                {
                    // Any server reply moves the flow to step two, even when the branches below
                    // then end the reset.
                    _userIdentificationProvided = true;

                    IsEBUser = !result.UserHasNotBeenMigrated();

                    if (result.SecurityQuestionsNotSetupForEBUser() || result.security_question == null)
                    {
                        message = LocalizedResources.ForgotPassword_UnableToReset;
                        resetFinished = true;
                    }
                    else if (IsEBUser)
                    {
                        // An empty message suppresses the dialog, so the user simply sees the
                        // question and a cleared field for the answer.
                        message = string.Empty;
                        _securityQuestion = result.security_question;
                        _userEmail = UserInput;

                        RaisePropertyChanged(() => QuestionText);
                        UserInput = string.Empty;
                    }
                    else
                    {
                        message = LocalizedResources.ForgotPassword_UnableToReset;
                        resetFinished = true;
                    }
                }
            }

            // Example: a non-migrated account gets resetFinished with the failure text, shown in
            // an untitled dialog before navigating to login; an empty username only shows the
            // empty-input error.
            if (resetFinished == true)
            {
                await Mvx.Resolve<IDialogService>().Show(message, String.Empty);
                ShowViewModel<LoginViewModel>();
            }
            else if (message.HasValue())
            {
                await Mvx.Resolve<IDialogService>().Show(message, "Error");
            }

            InProgress = false;
        }

        #endregion
    }
}
