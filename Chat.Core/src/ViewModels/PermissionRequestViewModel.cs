/*
 * Shows a yes/no permission prompt whose title, subtitle, button labels and remarks arrive as
 * navigation parameters. It reports the user's choice to listeners through the messenger as a
 * PermissionRequestMessage. Init copies the five parameters into bindable properties, each raising
 * its own change notification. Yes and No publish their result and then close the view. Cancel
 * publishes Canceled but leaves the view open.
 */
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Plugins.Messenger;
using Chat.Core.Messages;
using Chat.Core.Helpers;
using Chat.Core.Services;
using System.Windows.Input;
using Chat.Core.Interfaces;

namespace Chat.Core.ViewModels
{
    public class PermissionRequestViewModel : BaseViewModel
    {
        public PermissionRequestViewModel(IMvxMessenger messenger, IDataService dataService, ISettingsService settings, IDeviceService deviceService) 
            : base(messenger, dataService, settings, deviceService)
        {
        }

        /// <summary>
        /// Each parameter goes through its property setter, so the view gets one change
        /// notification per field even when a value is null.
        /// </summary>
        public void Init(string title, string subTitle, string yesLabel, string noLabel, string remarks)
        {
            Title = title;
            SubTitle = subTitle;
            ButtonYesLabel = yesLabel;
            ButtonNoLabel = noLabel;
            Remarks = remarks;
        }

        private string _title;
        public string Title
        {
            get { return _title; }
            set
            {
                // The setters do not compare old and new values, so assigning the same text still
                // raises a notification.
                _title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        private string _subTitle;
        public string SubTitle
        {
            get { return _subTitle; }
            set
            {
                _subTitle = value;
                RaisePropertyChanged(() => SubTitle);
            }
        }

        private string _buttonYesLabel;
        public string ButtonYesLabel
        {
            get { return _buttonYesLabel; }
            set
            {
                _buttonYesLabel = value;
                RaisePropertyChanged(() => ButtonYesLabel);
            }
        }

        private string _buttonNoLabel;
        public string ButtonNoLabel
        {
            get { return _buttonNoLabel; }
            set
            {
                _buttonNoLabel = value;
                RaisePropertyChanged(() => ButtonNoLabel);
            }
        }

        private string _remarks;
        public string Remarks
        {
            get { return _remarks; }
            set
            {
                _remarks = value;
                RaisePropertyChanged(() => Remarks);
            }
        }

        MvxCommand _yesCommand;
        public ICommand YesCommand
        {
            get
            {
                // Created on first access and then reused, so the Yes, No and Cancel bindings each
                // keep a single command instance.
                _yesCommand = _yesCommand ?? new MvxCommand(DoYesCommand);
                return _yesCommand;
            }
        }

        MvxCommand _noCommand;
        public ICommand NoCommand
        {
            get
            {
                _noCommand = _noCommand ?? new MvxCommand(DoNoCommand);
                return _noCommand;
            }
        }

        MvxCommand _cancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                _cancelCommand = _cancelCommand ?? new MvxCommand(DoCancelCommand);
                return _cancelCommand;
            }
        }

        void DoYesCommand()
        {
            // The result is published before Close, with this view model as the message sender, so
            // subscribers can tell which prompt answered.
            _messenger.Publish(new PermissionRequestMessage(this, PermissionResult.Yes));
            Close(this);
        }

        void DoNoCommand()
        {
            _messenger.Publish(new PermissionRequestMessage(this, PermissionResult.No));
            // Mirrors DoYesCommand with a No result. Both paths close the view after publishing.
            Close(this);
        }

        void DoCancelCommand()
        {
            // Unlike Yes and No, this only publishes. The view stays open until something else
            // closes it.
            _messenger.Publish(new PermissionRequestMessage(this, PermissionResult.Canceled));
        }
    }
}
