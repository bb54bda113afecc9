/*
 * Checks HTTP responses for headers that force a wipe or a lock, and folds a profile's
 * organization policies into one effective set of settings. Both EnforceOrganizationSettings
 * overloads reduce the organizations the same way: the smallest timeout and retention values win,
 * and each flag is true if any organization sets it. They then publish an
 * OrganizationSettingsMessage through the MvvmCross messenger carrying each old profile value next
 * to the computed one, and only afterwards overwrite the Profile. The Profile-only overload always
 * publishes, while the ProfileUpdate overload traces the result and publishes and stores only when
 * something differs.
 */
using System.Linq;
using System.Net.Http;

using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;
using Chat.Core.Resources;

using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;

namespace Chat.Core.Services
{
  public class PolicyManagerService : IPolicyManagerService
  {
    private readonly IMvxMessenger _messenger;


    public PolicyManagerService(IMvxMessenger messenger)
    {
      _messenger = messenger;
    }

    /// <summary>
    /// The purge header is checked before the lock header, and the lock check runs only if the
    /// response is still valid, so one response triggers at most one unrecoverable operation. With
    /// skipStatusCode true, only the headers decide the result: a 404 with neither header returns
    /// true.
    /// </summary>
    public bool IsValidResponse(HttpResponseMessage response, bool skipStatusCode = false)
    {
      var valid = true;

      System.Collections.Generic.IEnumerable<string> headers;
      // The header counts only when it has at least one value, because FirstOrDefault on an empty
      // sequence yields null.
      if (response.Headers.TryGetValues(ChatConstants.PurgeHeader, out headers) && (headers.FirstOrDefault() != null))
      {
        valid = false;
        Settings.HandleUnrecoverableOperation(LogoutReason.Wipe, LocalizedResources.URE_Header_Wipe, LocalizedResources.URE_Error_Wipe.FormatEx(AppConstants.CompanyNickname));
      }

      if (valid && response.Headers.TryGetValues(ChatConstants.LockedHeader, out headers) && (headers.FirstOrDefault() != null))
      {
        valid = false;
        Settings.HandleUnrecoverableOperation(LogoutReason.Lock, LocalizedResources.URE_Header_Lock, LocalizedResources.URE_Error_Lock);
      }

      return valid && (skipStatusCode || response.IsSuccessStatusCode);
    }

    /// <summary>
    /// Publishes the message on every call, even when the computed values equal the profile's
    /// current ones.
    /// </summary>
    public void EnforceOrganizationSettings(Profile profile)
    {
      // These defaults are the result when there are no organizations and the special production
      // case below does not apply: no passcode, timeout and retention 0, every other flag false,
      // and photo access allowed.
      var passTimeout = 0;
      var historyLimit = 0;
      var passEnforced = false;
      var directoryAccess = false;
      var videoCallDisabled = false;
      var closedEnabled = false;
      var photoAccessAllowed = true;

      // No user
      if (profile == null) {
        // A null profile returns before anything is published or stored.
        return;
      }

      // There are organizations
      if (profile.Organizations.Length > 0) 
      {
        // Photo access is reset to false so that the OR loop below grants it only if at least one
        // organization allows it, for example two organizations with false and true give true.
        photoAccessAllowed = false;

        // The smallest value across organizations wins: timeouts of 30 and 5 minutes give 5.
        passTimeout = profile.Organizations.Min (o => o.client_passcode_timeout_in_minutes);
        historyLimit = profile.Organizations.Min (o => o.client_retention_policy);

        foreach (var org in profile.Organizations) {
          // Each flag is ORed, so one organization that requires a passcode enforces it for the
          // user.
          passEnforced = passEnforced || org.client_passcode;
          directoryAccess = directoryAccess || org.directory_enabled;
          videoCallDisabled = videoCallDisabled || org.video_disabled;
          closedEnabled = closedEnabled || org.closed_network;
          photoAccessAllowed = photoAccessAllowed || org.photo_access;
        }
      } else if (Mvx.Resolve<ISettingsService>().AppSettings.EnvironmentId.Equals("prod")) {
        if (AppConstants.CompanyNickname.Equals("WelreVo") || AppConstants.CompanyNickname.Equals("TaltaZo")) { 
          passEnforced = true;
          passTimeout = 15;
          historyLimit = 7;
        } 
      }

      // Arguments come in pairs of the current profile value and then the computed value, and they
      // are read before the profile is overwritten below, so subscribers can compare old with new.
      _messenger.Publish(new OrganizationSettingsMessage(this, profile.PasscodeTimeoutInMinutes, passTimeout, 
                                                         profile.MessageRetentionInDays, historyLimit, 
                                                         profile.EnforcePasscode, passEnforced, 
                                                         profile.DirectoryAccess, directoryAccess,
                                                         profile.VideoCallDisabled, videoCallDisabled,
                                                         profile.ClosedNetworkEnabled, closedEnabled,
                                                         profile.PhotoAccessAllowed, photoAccessAllowed));

      // Store changes in the Profile as well
      profile.EnforcePasscode = passEnforced;
      profile.PasscodeTimeoutInMinutes = passTimeout;
      profile.MessageRetentionInDays = historyLimit;
      profile.DirectoryAccess = directoryAccess;
      profile.VideoCallDisabled = videoCallDisabled;
      profile.ClosedNetworkEnabled = closedEnabled;
      profile.PhotoAccessAllowed = photoAccessAllowed;
    }

    /// <summary>
    /// Does the same reduction as the overload above, but over the organizations in profileUpdate
    /// instead of those already on the profile.
    /// </summary>
    public void EnforceOrganizationSettings(Profile profile, ProfileUpdate profileUpdate)
    {
      var passTimeout = 0;
      var historyLimit = 0;
      var passEnforced = false;
      var directoryAccess = false;
      var videoCallDisabled = false;
      var closedEnabled = false;
      var photoAccessAllowed = true;

      // Used only in the trace line, where it becomes the first organization's name when any
      // organizations exist.
      var orgName = "FREE";

      // No user
      if (profile == null) {
        return;
      }
        
      // There are organizations
      if (profileUpdate.organizations.Length > 0) 
      {
        orgName = profileUpdate.organizations[0].name;
        photoAccessAllowed = false;

        passTimeout = profileUpdate.organizations.Min (o => o.client_passcode_timeout_in_minutes);
        historyLimit = profileUpdate.organizations.Min (o => o.client_retention_policy);

        foreach (var org in profileUpdate.organizations) {
          passEnforced = passEnforced || org.client_passcode;
          directoryAccess = directoryAccess || org.directory_enabled;
          videoCallDisabled = videoCallDisabled || org.video_disabled;
          closedEnabled = closedEnabled || org.closed_network;
          photoAccessAllowed = photoAccessAllowed || org.photo_access;
        }
      } else if (Mvx.Resolve<ISettingsService>().AppSettings.EnvironmentId.Equals("prod")) {
        if (AppConstants.CompanyNickname.Equals("WelreVo") || AppConstants.CompanyNickname.Equals("TaltaZo")) { 
          passEnforced = true;
          passTimeout = 15;
          historyLimit = 7;
        } 
      }

      Mvx.TaggedTrace("PMS", string.Format(@"EnforceOrg {0} on env {1}: closed {2}, passcode {3}, timeout {4}, retention {5}, directory {6}, videocall {7}, photoaccess {8}",  
                                                                  orgName.ToUpper(), Mvx.Resolve<ISettingsService>().AppSettings.EnvironmentId.ToUpper(), closedEnabled, 
                                                                  passEnforced, passTimeout, historyLimit, directoryAccess, videoCallDisabled, photoAccessAllowed));

      // Publishing and storing happen only if at least one of the seven values changes, so
      // repeating an update with the same policy sends no message.
      if (profile.EnforcePasscode != passEnforced || profile.PasscodeTimeoutInMinutes != passTimeout || 
          profile.MessageRetentionInDays != historyLimit || profile.DirectoryAccess != directoryAccess ||
          profile.ClosedNetworkEnabled != closedEnabled || profile.VideoCallDisabled != videoCallDisabled ||
          profile.PhotoAccessAllowed != photoAccessAllowed) {

        _messenger.Publish(new OrganizationSettingsMessage(this, profile.PasscodeTimeoutInMinutes, passTimeout, 
                                                           profile.MessageRetentionInDays, historyLimit, 
                                                           profile.EnforcePasscode, passEnforced, 
                                                           profile.DirectoryAccess, directoryAccess,
                                                           profile.VideoCallDisabled, videoCallDisabled,   
                                                           profile.ClosedNetworkEnabled, closedEnabled, 
                                                           profile.PhotoAccessAllowed, photoAccessAllowed));

        // Store changes in the Profile as well
        profile.EnforcePasscode = passEnforced;
        profile.PasscodeTimeoutInMinutes = passTimeout;
        profile.MessageRetentionInDays = historyLimit;
        profile.DirectoryAccess = directoryAccess;
        profile.VideoCallDisabled = videoCallDisabled;
        profile.ClosedNetworkEnabled = closedEnabled;
        profile.PhotoAccessAllowed = photoAccessAllowed;
      }
    }
  }
}
