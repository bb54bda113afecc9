/*
 * Message describing an organization settings change as before-and-after pairs for passcode
 * timeout, retention policy, passcode enforcement, directory access, disabled video calls, closed
 * network and photo access. Subscribers can compare each Old value with its New value to see which
 * settings actually changed. AllowWhenLoggedOut returns true, overriding the false default in
 * BaseMessage.
 */
using Cirrious.MvvmCross.Plugins.Messenger;

namespace Chat.Core.Messages
{
    public class OrganizationSettingsMessage : BaseMessage
    {
        /// <summary>
        /// Arguments come in old-then-new pairs, in the same order as the properties. Swapping two
        /// adjacent arguments still compiles but records the change backwards; for example, passing
        /// 5 then 10 for the passcode timeouts records a change from 5 to 10.
        /// </summary>
        public OrganizationSettingsMessage(object sender, int oldPasscodeTimeout, int newPasscodeTimeout,
                                           int oldRetentionPolicy, int newRetentionPolicy,
                                           bool oldEnforcePasscode, bool newEnforcePasscode,
                                           bool oldDirectoryAccess, bool newDirectoryAccess,
                                           bool oldVideoCallDisabled, bool newVideoCallDisabled,
                                           bool oldClosedNetworkEnabled, bool newClosedNetworkEnabled,
                                           bool oldPhotoAccessAllowed, bool newPhotoAccessAllowed)
            : base(sender)
        {
            OldPasscodeTimeout = oldPasscodeTimeout;
            NewPasscodeTimeout = newPasscodeTimeout;
            OldRetentionPolicy = oldRetentionPolicy;
            NewRetentionPolicy = newRetentionPolicy;
            OldEnforcePasscode = oldEnforcePasscode;
            NewEnforcePasscode = newEnforcePasscode;
            OldDirectoryAccess = oldDirectoryAccess;
            NewDirectoryAccess = newDirectoryAccess;
            OldVideoCallDisabled = oldVideoCallDisabled;
            NewVideoCallDisabled = newVideoCallDisabled;
            OldClosedNetworkEnabled = oldClosedNetworkEnabled;
            NewClosedNetworkEnabled = newClosedNetworkEnabled;
            OldPhotoAccessAllowed = oldPhotoAccessAllowed;
            NewPhotoAccessAllowed = newPhotoAccessAllowed;
        }

        public int OldPasscodeTimeout { get; set; }
        public int NewPasscodeTimeout { get; set; }
        public int OldRetentionPolicy { get; set; }
        public int NewRetentionPolicy { get; set; }
        public bool OldEnforcePasscode { get; set; }
        public bool NewEnforcePasscode { get; set; }
        public bool OldDirectoryAccess { get; set; }
        public bool NewDirectoryAccess { get; set; }
        public bool OldVideoCallDisabled { get; set; }
        public bool NewVideoCallDisabled { get; set; }
        public bool OldClosedNetworkEnabled { get; set; }
        public bool NewClosedNetworkEnabled { get; set; }
        public bool OldPhotoAccessAllowed { get; set; }
        public bool NewPhotoAccessAllowed { get; set; }

        public override bool AllowWhenLoggedOut()
        {
            return true;
        }
    }
}
