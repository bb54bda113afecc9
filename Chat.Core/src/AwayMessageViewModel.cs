/*
 * Edits the logged-in user's away settings: a start and end time, a daily-repeat flag, a message
 * text and an optional escalation contact. Start fills the backing fields from the user's cached
 * settings, or from the data service if there are none. OnActivated then reloads from the server
 * unless the user has local edits or is coming back from the contact picker. Each property setter
 * sets HasBeenModified, checks the value into PresenceSettings.Errors and raises change
 * notifications; while _skipValidation is set, setters only assign and notify. Saving copies the
 * values into PresenceSettings in UTC, stores them locally and on the server, and updates the
 * profile if the away flag changed.
 */
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;
using Chat.Core.Resources;
using Chat.Core.ViewModels;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Chat.Core
{
	public class AwayMessageViewModel : BaseViewModel
	{
		/// <summary>
		/// Kept in a field so the messenger subscription stays referenced for as long as the view
		/// model lives.
		/// </summary>
		private MvxSubscriptionToken _escalationContactChosenToken;

		private readonly IChatService _chatService;
		private readonly IStoreService _storeService;

		/// <summary>
		/// Set when the contact picker opens, so the next activation skips the server reload that
		/// would overwrite the unsaved screen.
		/// </summary>
		private bool _wentToEscalationScreen;
		/// <summary>
		/// True only while server values are being applied; setters then assign and notify without
		/// touching HasBeenModified or the error list.
		/// </summary>
		private bool _skipValidation;

		/// <summary>
		/// Keys for entries in PresenceSettings.Errors; the two date keys also serve as the
		/// change-notification names for StartDate and EndDate.
		/// </summary>
		public const string StartDateProperty = "StartDate";
		public const string EndDateProperty = "EndDate";
		public const string AwayMessageProperty = "AwayMessageProperty";
		public const string EscalationContactProperty = "EscalationContactProperty";

		public string StartDateError = LocalizedResources.Away_Error_StartDate;
		public string EndDateError = LocalizedResources.Away_Error_EndDate;
		public string AwayMessageError = LocalizedResources.Away_Error_NoMessageText;
		public string EscalationContactError = LocalizedResources.Away_Error_NoContact;

		public AwayMessageViewModel(IMvxMessenger messenger, IDataService dataService, ISettingsService settings, IDeviceService deviceService, IChatService chatService, IStoreService storeService):
			base(messenger, dataService, settings, deviceService)
		{
			_chatService = chatService;
			_storeService = storeService;

			// The handler runs on the main thread, so the EscalationContact setter and its
			// notifications run there too.
			_escalationContactChosenToken = _messenger.SubscribeOnMainThread<EscalationContactChosenMessage>(OnEscalationContactChosenMessage);
		}

		public override void Start()
		{
			base.Start();

			// Backing fields are written directly, so loading neither marks the screen modified
			// nor runs validation.
			_awayMessageOn = Settings.LoggedUser.AwayOn;
			PresenceSettings = Settings.LoggedUser.PresenceSettings;

			if (PresenceSettings == null)
			{
				PresenceSettings = _dataService.GetPresenceSettings();
			}

			// Dates are kept in UTC in PresenceSettings and shown in local time;
			// UpdatePresenceSettings converts them back.
			_startDate = PresenceSettings.StartDate.ToLocalTime();
			_endDate = PresenceSettings.EndDate.ToLocalTime();
			_daily = PresenceSettings.Daily;
			_awayMessage = PresenceSettings.AwayMessage;

			// An id of 0 or less means no escalation contact; if the id is not in the cache, a
			// temporary contact built from the id stands in for it.
			if (PresenceSettings.EscalationContactId > 0)
			{
				var escalationContact = _storeService.GetCachedContact(PresenceSettings.EscalationContactId);

				if (escalationContact == null)
				{
					escalationContact = Contact.CreateTemp(PresenceSettings.EscalationContactId);
				}

				_escalationContact = escalationContact;
				_escalationOn = true;
			}
		}

		public override void OnActivated()
		{
			base.OnActivated();

			// The flag is used once: returning from the picker skips the reload, so the chosen
			// contact and any other edits stay.
			if (_wentToEscalationScreen)
			{
				_wentToEscalationScreen = false;
				return;
			}

			// Not awaited; activation does not wait for the server.
			LoadPresenceSettingsFromServerAsync().NoWarning();
		}

		private void OnEscalationContactChosenMessage(EscalationContactChosenMessage msg)
		{
			// Goes through the setter, so picking a contact marks the screen modified and
			// validates it.
			EscalationContact = msg.EscalationContact;
		}

		public bool HasBeenModified { get; set; }

		public bool HasInvalidSettings
		{
			get
			{
				// Errors only count while away is on, so invalid settings that are switched off do
				// not block anything.
				return AwayMessageOn && PresenceSettings.HasErrors;
			}
		}

		private Contact _escalationContact;
		public Contact EscalationContact
		{
			get
			{
				return _escalationContact;
			}
			set
			{
				// Runs before the skip check, so a non-null contact switches escalation on and
				// null switches it off even during a server reload.
				EscalationOn = value != null;

				if (_skipValidation)
				{
					_escalationContact = value;
					RaisePropertyChanged(() => EscalationContact);
					return;
				}

				// Once true, HasBeenModified stays true; the comparison uses Contact's != operator
				// on the old and new values.
				HasBeenModified = HasBeenModified || _escalationContact != value;

				_escalationContact = value;
				CheckEscalationContactForErrors();
				RaisePropertyChanged(() => EscalationContact);
			}
		}

		public bool HasEscalationContact
		{
			get { return EscalationContact != null; }
		}

		private bool _escalationOn;
		public bool EscalationOn
		{
			// Reads as off whenever away is off, while _escalationOn keeps its value and shows
			// again when away is switched back on.
			get { return _escalationOn && AwayMessageOn; }
			set
			{
				if (_skipValidation)
				{
					_escalationOn = value;
					RaisePropertyChanged(() => EscalationOn);
					return;
				}

				HasBeenModified = HasBeenModified || _escalationOn != value;

				_escalationOn = value;
				CheckEscalationContactForErrors();
				RaisePropertyChanged(() => EscalationOn);
			}
		}

		private PresenceSettings PresenceSettings { get; set; }

		private bool _awayMessageOn;
		public bool AwayMessageOn
		{
			get { return _awayMessageOn; }
			set
			{
				HasBeenModified = HasBeenModified || _awayMessageOn != value;

				_awayMessageOn = value;

				// Both checks depend on AwayMessageOn; EscalationOn is notified as well because
				// its getter reads AwayMessageOn.
				CheckAwayMessageForErrors();
				CheckEscalationContactForErrors();
				RaisePropertyChanged(() => AwayMessageOn);
				RaisePropertyChanged(() => EscalationOn);
			}
		}

		/// <summary>
		/// Write-only way to set the start without marking it modified, validating or adjusting for
		/// daily mode.
		/// </summary>
		public DateTime StartDateNoValidation
		{
			set {
				_startDate = value;
				RaisePropertyChanged(StartDateProperty);
			}
		}

		private DateTime _startDate;
		public DateTime StartDate
		{
			get { return _startDate; }
			set
			{
				if (_skipValidation)
				{
					_startDate = value;
					RaisePropertyChanged(StartDateProperty);
					return;
				}

				HasBeenModified = HasBeenModified || _startDate != value;

				_startDate = value;

				// In daily mode the end is shifted relative to the start before the dates are
				// validated, and this can change IsNextDay.
				if (Daily)
				{
					HandleDailyMode();
					RaisePropertyChanged(() => IsNextDay);
				}

				CheckDatesForErrors();
				RaisePropertyChanged(StartDateProperty);
			}
		}

		private DateTime _endDate;
		public DateTime EndDate
		{
			get { return _endDate; }
			set
			{
				if (_skipValidation)
				{
					_endDate = value;
					RaisePropertyChanged(EndDateProperty);
					return;
				}

				HasBeenModified = HasBeenModified || _endDate != value;

				_endDate = value;

				if (Daily)
				{
					HandleDailyMode();
					RaisePropertyChanged(() => IsNextDay);
				}

				CheckDatesForErrors();
				RaisePropertyChanged(EndDateProperty);
			}
		}

		private string _awayMessage;
		public string AwayMessage
		{
			get { return _awayMessage; }
			set
			{
				if (_skipValidation)
				{
					_awayMessage = value;
					RaisePropertyChanged(() => AwayMessage);
					return;
				}

				HasBeenModified = HasBeenModified || _awayMessage != value;

				_awayMessage = value;
				CheckAwayMessageForErrors();
				RaisePropertyChanged(() => AwayMessage);
			}
		}

		private bool _daily;
		public bool Daily
		{
			get { return _daily; }
			set
			{
				if (_skipValidation)
				{
					_daily = value;
					RaisePropertyChanged(() => Daily);
					return;
				}

				HasBeenModified = HasBeenModified || _daily != value;

				_daily = value;

				CheckDatesForErrors();
				RaisePropertyChanged(() => Daily);
				RaisePropertyChanged(() => IsNextDay);
			}
		}

		public bool IsNextDay
		{
			get
			{
				if (Daily)
				{
					// Compares times of day only: a start of 22:00 and an end of 06:00 give true,
					// a window that crosses midnight.
					return EndDate.TimeOfDay < StartDate.TimeOfDay;
				}

				return false;
			}
		}

		private void CheckAwayMessageForErrors()
		{
			// Text that is null, empty or only whitespace counts as missing.
			if (string.IsNullOrWhiteSpace(_awayMessage) && AwayMessageOn)
			{
				PresenceSettings.Errors.AddError(AwayMessageProperty, AwayMessageError, singleShortMessageOnly: false);
			}
			else
			{
				PresenceSettings.Errors.RemoveAllErrors(AwayMessageProperty);
			}
		}

		private void CheckDatesForErrors()
		{
			// Daily mode uses only the times of day, so date order is not checked and both date
			// errors are cleared.
			if (Daily)
			{
				PresenceSettings.Errors.RemoveAllErrors(StartDateProperty);
				PresenceSettings.Errors.RemoveAllErrors(EndDateProperty);
			}
			else if (_endDate < _startDate)
			{
				PresenceSettings.Errors.AddError(EndDateProperty, EndDateError, singleShortMessageOnly: false);
				// Shows a dialog each time an edit leaves the end before the start, in addition to
				// recording the error.
				Mvx.Resolve<IDialogService>().Show(LocalizedResources.Away_Error_BadInterval, "End Date/Time");
			}
			else
			{
				PresenceSettings.Errors.RemoveAllErrors(EndDateProperty);
			}
		}

		private void CheckEscalationContactForErrors()
		{
			// EscalationOn already includes AwayMessageOn, so this error needs away on, escalation
			// on and no contact.
			if (EscalationContact == null && EscalationOn && AwayMessageOn)
			{
				PresenceSettings.Errors.AddError(EscalationContactProperty, EscalationContactError, singleShortMessageOnly: false);
			}
			else
			{
				PresenceSettings.Errors.RemoveAllErrors(EscalationContactProperty);
			}
		}

		private MvxCommand _selectEscalationCommand;
		public System.Windows.Input.ICommand SelectEscalationCommand
		{
			get
			{
				// Created on first access and reused after that.
				_selectEscalationCommand = _selectEscalationCommand ?? new MvxCommand(DoSelectEscalationCommand);
				return _selectEscalationCommand;
			}
		}

		MvxCommand _savePresenceSettingsComand;
		public System.Windows.Input.ICommand SavePresenceSettingsCommand
		{
			get
			{
				_savePresenceSettingsComand = _savePresenceSettingsComand ?? new MvxCommand(DoSavePresenceSettingsCommand);
				return _savePresenceSettingsComand;
			}
		}

		MvxCommand _showInvalidPresenceSettingsCommand;
		public System.Windows.Input.ICommand ShowInvalidPresenceSettingsCommand
		{
			get
			{
				_showInvalidPresenceSettingsCommand = _showInvalidPresenceSettingsCommand ?? new MvxCommand(DoShowInvalidPresenceSettingsCommand);
				return _showInvalidPresenceSettingsCommand;
			}
		}

		private void DoSelectEscalationCommand()
		{
			_wentToEscalationScreen = true;
			// The picker's result comes back as an EscalationContactChosenMessage.
			ShowViewModel<ContactsPickerViewModel>(new { mode = ContactsPickerMode.Escalation, groupId = -1 });
		}

		private async void DoSavePresenceSettingsCommand()
		{
			try
			{
				await UpdatePresenceSettings();
			}
			catch (Exception ex)
			{
				// Exceptions from the save are shown in a dialog here rather than escaping the
				// async void method.
				Mvx.Resolve<IDialogService>().Show(ex.Message, "Away Message");
			}
		}

		private Task LoadPresenceSettingsFromServerAsync()
		{
			if (HasBeenModified)
			{
				// Local edits take priority: the task completes at once and the server is not
				// contacted.
				return TaskEx.FromResult(0);
			}

			return TaskEx.Run(async () =>
				{
// If use has changed settings on the client side
// simply ignore the request until client and server
// are in sync again
					var serverPresenceSettings = await _chatService.GetPresenceAsync();

					// Checked again after the await, because the user may have edited something
					// while the request was running.
					if (serverPresenceSettings != null && !HasBeenModified)
					{
						// Replaces both this view model's copy and the logged-in user's cached
						// settings.
						PresenceSettings = Settings.LoggedUser.PresenceSettings = serverPresenceSettings;

						_skipValidation = true;
						StartDate = PresenceSettings.StartDate.ToLocalTime();
						EndDate = PresenceSettings.EndDate.ToLocalTime();
						Daily = PresenceSettings.Daily;
						AwayMessage = PresenceSettings.AwayMessage;

						if (PresenceSettings.EscalationContactId > 0)
						{
							// Unlike Start, this uses GetContact rather than the cache lookup.
							EscalationContact = _storeService.GetContact(PresenceSettings.EscalationContactId);
						}
						else
						{
							EscalationContact = null;
						}

						//AwayMessageOn may have been set to true by escalation contact selection view
						//and we don't want to cancel this setting here.
						if (Settings.LoggedUser.AwayOn && !_awayMessageOn)
						{
							AwayMessageOn = Settings.LoggedUser.AwayOn;
						}

						// Must be reset, or later user edits would not be marked modified or
						// validated.
						_skipValidation = false;

						await _dataService.SavePresenceSettingsAsync(PresenceSettings);
					}
				});
		}

		private void DoShowInvalidPresenceSettingsCommand()
		{
			var errors = PresenceSettings.Errors.GetErrors();
			// Uses the list as it is if it already is one, so the errors are enumerated only once.
			var errorsList = errors as List<string> ?? errors.ToList();
			
			// Two errors "A" and "B" produce "- A\n- B".
			Mvx.Resolve<IDialogService>().Show("- " + string.Join("\n- ", errorsList), LocalizedResources.Away_Error_InvalidSettings);
		}

		private Task UpdatePresenceSettings()
		{
			var updateProfile = false;

			if (AwayMessageOn != Settings.LoggedUser.AwayOn)
			{
			// If my AwayMessageOn status has been changed, then update user profile.
				Settings.LoggedUser.AwayOn = AwayMessageOn;
				updateProfile = true;
			}

			// When away is off, PresenceSettings is neither updated nor sent; only the profile
			// flag may change.
			if (AwayMessageOn)
			{
				PresenceSettings.StartDate = StartDate.ToUniversalTime();
				PresenceSettings.EndDate = EndDate.ToUniversalTime();
				PresenceSettings.Daily = Daily;
				PresenceSettings.AwayMessage = AwayMessage;

				if (EscalationOn)
				{
					PresenceSettings.EscalationContactId = EscalationContact.UserId;
				}
				else
				{
					// 0 stores no escalation contact, the same meaning Start reads from an id of 0
					// or less.
					PresenceSettings.EscalationContactId = 0;
				}

				Settings.LoggedUser.PresenceSettings = PresenceSettings;
			}

			// Runs on the thread pool: the local save comes before the server update, then the
			// profile if needed.
			return TaskEx.Run(async () =>
				{
					if (AwayMessageOn)
					{
						await _dataService.SavePresenceSettingsAsync(PresenceSettings);
						await _chatService.UpdatePresenceAsync(PresenceSettings);
					}

					if (updateProfile)
					{
						var profile = Settings.LoggedUser;

						// A busy message goes out before the profile update and BusyDone after it,
						// both tagged with the same source name.
						_messenger.Publish<ConnectionMessage>(new ConnectionMessage(_messenger, LocalizedResources.Contact_UpdatingProfile, "UpdatePresenceSettings"));

						var result = await _chatService.UpdateProfileAsync(profile);
						_messenger.Publish(new ConnectionMessage(_messenger, ConnectionMessageType.BusyDone, "UpdatePresenceSettings"));
						// Keeps the profile that was sent if UpdateProfile returns null.
						Settings.LoggedUser = _dataService.UpdateProfile(result) ?? profile;
					}
				});
		}

		public bool HasErrors
		{
			// Unlike HasInvalidSettings, this ignores AwayMessageOn and gives false when no
			// settings are loaded.
			get { return PresenceSettings != null && PresenceSettings.HasErrors; }
		}

		public void InitDaily()
		{
			// Only the times matter in daily mode, so the default window is 09:00 to 17:00 on a
			// fixed date; the backing fields skip validation, while the Daily setter below
			// validates and may mark the screen modified.
			_startDate = new DateTime(2015, 1, 1, 9, 0, 0, DateTimeKind.Local);
			_endDate = new DateTime(2015, 1, 1, 17, 0, 0, DateTimeKind.Local);
			Daily = true;
			RaisePropertyChanged(() => StartDate);
			RaisePropertyChanged(() => EndDate);
		}

		public void InitDuration()
		{
			// Defaults to a window from one minute from now to one month from now.
			_startDate = DateTime.Now.AddMinutes(1);
			_endDate = DateTime.Now.AddMonths(1);
			Daily = false;
			RaisePropertyChanged(() => StartDate);
			RaisePropertyChanged(() => EndDate);
		}

		public void HandleDailyMode()
		{
			// Only the day of the month is compared. On the same day, an end time before the start
			// time moves forward a day (start Jan 1 22:00, end Jan 1 06:00 gives end Jan 2 06:00).
			if (_startDate.Day == _endDate.Day)
			{
				if (_endDate.TimeOfDay < _startDate.TimeOfDay)
				{
					_endDate = _endDate.AddDays(1);
				}

				return;
			}

			// On different days, an end time later than the start time moves back a day (start Jan
			// 1 09:00, end Jan 2 17:00 gives end Jan 1 17:00), so the window stays under 24 hours.
			if (_endDate.TimeOfDay > _startDate.TimeOfDay)
			{
				_endDate = _endDate.AddDays(-1);
			}
		}
	}
}
