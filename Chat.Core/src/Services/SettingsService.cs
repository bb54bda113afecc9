/*
 * Holds app-wide settings and the current user's settings, both loaded and saved through
 * IDataService, and derives server, SSO and call-provider values from the app settings'
 * EnvironmentId. Load must run before any member that reads _appSettings, because that field stays
 * null until then. Connection flags are kept up to date by a ConnectionMessage subscription that
 * runs on a thread-pool thread, so they can change while other threads read them. Cleanup clears
 * the current user while leaving the app settings in place.
 */
using System;

using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;

using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;

namespace Chat.Core.Services
{
  public class SettingsService : ISettingsService
  {
    private readonly IDataService _dataService;
    private readonly IMvxMessenger _messenger;
    /// <summary>
    /// The token is held in a field because an MvvmCross messenger subscription lasts only while
    /// its token is referenced.
    /// </summary>
    private MvxSubscriptionToken _connectionMessageToken;

    /// <summary>
    /// Starts as an empty instance and is later replaced by Load, or reset by Cleanup.
    /// </summary>
    private UserSettings _userSettings;
    /// <summary>
    /// Stays null until Load runs; the members that delegate to it depend on this.
    /// </summary>
    private AppSettings _appSettings;

    private bool _connecting;

    public SettingsService(IMvxMessenger messenger, IDataService dataService)
    {
      _messenger = messenger;
      _dataService = dataService;

      _userSettings = new UserSettings ();

      _connectionMessageToken = _messenger.SubscribeOnThreadPoolThread<ConnectionMessage>(OnConnectionMessage);
    }


    // *** Public Interface ***

    public UserSettings UserSettings {
      get { 
        return _userSettings; 
      }
    }

    public AppSettings AppSettings
    {
      get 
      { 
        return _appSettings; 
      }
    }

    public string ServerAddress {
      get { 
        // The environment lookup is done on every read, so changing EnvironmentId changes the
        // result right away.
        return Environments.GetEnvironmentServer (_appSettings.EnvironmentId);
      }
    }

    public string SSOServerAddress {
      get { 
        return Environments.GetEnvironment(_appSettings.EnvironmentId).SSOServer; 
      }
    }

    public string AgoraAppId {
      get { 
        return Environments.GetAgoraAppId (_appSettings.EnvironmentId); 
      }
    }
    public string AgoraAppCert {
      get { 
        return Environments.GetAgoraAppCert (_appSettings.EnvironmentId); 
      }
    }

    public bool ShowSytaliaNetStat {
      get { 
        return _appSettings.ShowCallNetStat; 
      }
      set { 
        _appSettings.ShowCallNetStat = value; 
      }
    }

    public LoginScreenType LoginType {
      get { 
        return _appSettings.LoginScreenType; 
      }
      set { 
        _appSettings.LoginScreenType = value; 
      }
    }

    public string LoginUsername {
      get { 
        return _appSettings.LoginUsername; 
      }
      set { 
        _appSettings.LoginUsername = value; 
      }
    }

    public string SSOLoginContext {
      get { 
        return _appSettings.SSOLoginContext; 
      }
      set { 
        _appSettings.SSOLoginContext = value; 
      }
    }

    public SSORequestData SSORequest {
      get { 
        // A request is returned only when a start URL is stored, and its end URL may still be
        // null. Setting null clears both URLs.
        if (!String.IsNullOrEmpty(_appSettings.SSOStartUrl)) {
          return new SSORequestData {
            start = _appSettings.SSOStartUrl,
            end = _appSettings.SSOEndUrl,
          };
        }

        return null;
      }
      set { 
        _appSettings.SSOStartUrl = value != null ? value.start : null;
        _appSettings.SSOEndUrl = value != null ? value.end : null;
      }
    }

    public Profile LoggedUser {
      get; set;
    }

    public string Token {
      get { 
        return _userSettings.Token; 
      }
      set { 
        _userSettings.Token = value; 
      }
    }

    public bool Connecting {
      get {
        return _connecting;
      }
      set {
        _connecting = value;
      }
    }

    public bool Connected { 
      get; set; 
    }

    public bool ChatConnected { 
      get; set; 
    }

    public bool Busy { 
      get; set; 
    }

    public string ServiceMessage { 
      get; set; 
    }

    public string DeviceId {
      get {
        return _appSettings.DeviceId;
      }
    }

    /// <summary>
    /// App settings are read from storage only once per instance, while user settings are reloaded
    /// for CurrentUserId whenever they are invalid or forceLoad is true.
    /// </summary>
    public void Load(bool forceLoad)
    {
      if (_appSettings == null) {
        _appSettings = _dataService.GetAppSettings ();
      }

      if (!_userSettings.IsValid || forceLoad) {
        _userSettings = _dataService.GetSettings (_appSettings.CurrentUserId);
      }
    }

    /// <summary>
    /// Callers cannot await this async void method. App settings are saved first, and then user
    /// settings only if they are still valid.
    /// </summary>
    public async void Save()
    {
      await _dataService.SaveAppSettingsAsync (_appSettings);

      if (_userSettings.IsValid) {
        await _dataService.SaveSettingsAsync (_userSettings);

      } else {

        // This can happen if the user settings were cleared before the stuff that is being saved.
        Mvx.TaggedTrace("[SS]", "Attempted to save invalid UserSettings");
      }
    }

    /// <summary>
    /// An awaitable way to persist only the app settings, used by GenerateNewDeviceIdAsync.
    /// </summary>
    public System.Threading.Tasks.Task SaveAppSettingsAsync()
    {
      return _dataService.SaveAppSettingsAsync (_appSettings);
    }

    /// <summary>
    /// CurrentUserId is set to 0 and persisted before the in-memory user state is dropped. Because
    /// of ConfigureAwait(false), the last two lines may run on a thread-pool thread, and callers
    /// cannot await the method.
    /// </summary>
    public async void Cleanup()
    {
      _appSettings.CurrentUserId = 0;
      await _dataService.SaveAppSettingsAsync (_appSettings).ConfigureAwait(false);

      _userSettings = new UserSettings ();
      LoggedUser = null;
    }

    public async System.Threading.Tasks.Task<string> GenerateNewDeviceIdAsync()
    {
      // Format "D" gives the 36-character hyphenated form of the GUID, and it is saved before
      // being returned.
      _appSettings.DeviceId = Guid.NewGuid ().ToString ("D");
      await SaveAppSettingsAsync ();

      return _appSettings.DeviceId;
    }

    // *** Private Methods ***

    private void OnConnectionMessage(ConnectionMessage connectionMessage)
    {
      Mvx.TaggedTrace("[SS]", "OnConnectionMessage: {0} [{1}] from {2}", 
                             connectionMessage.ConnectionMessageType, connectionMessage.FreeText, connectionMessage.MethodName);

      // Connecting is set by the start and reconnect messages and cleared by the connected,
      // finished and error messages. ChatConnected is only ever set to true here, and the Busy,
      // BusyDone, FreeFormText and LeavingGroup messages change no state.
      switch (connectionMessage.ConnectionMessageType) {
      case ConnectionMessageType.Connecting:
        Connecting = true; 
        break;

      case ConnectionMessageType.ConnectingToChat:
        Connecting = true; 
        break;

      case ConnectionMessageType.ConnectedToServer:
        Connecting = false; 
        Connected = true;
        break;

      case ConnectionMessageType.ConnectedToChat:
        Connecting = false; 
        ChatConnected = true;
        break;

      case ConnectionMessageType.TryingReconnect:
        Connected = false; 
        Connecting = true; 
        break;

      case ConnectionMessageType.ConnectionFinished:
        Connecting = false; 
        break;

      case ConnectionMessageType.Error:
        Connecting = false; 
        Connected = false; 
        break;

      case ConnectionMessageType.Busy:
        break;

      case ConnectionMessageType.BusyDone:
        break;

      case ConnectionMessageType.FreeFormText:
        break;

      case ConnectionMessageType.LeavingGroup:
        break;

      default:
        // Unknown message types are recorded in ServiceMessage and traced, not thrown.
        ServiceMessage = "Unrecognized msg type: '{0}'".FormatEx(connectionMessage.ConnectionMessageType.ToString());
        Mvx.TaggedTrace("[SS]", "OnConnectionMessage: error: '{0}'", ServiceMessage);
        break;
      }
    }

  }
}
