/*
 * Checks how PolicyManagerService merges the policies of a profile's organizations into the
 * profile and reports the change. The constructor registers a fake settings service reporting
 * environment "dev", and a fake messenger whose Publish appends each OrganizationSettingsMessage
 * to _published. Organizations reach the service in one of two ways: stored in
 * OrganizationsInternal through ToOrganizationsDBString, or handed in as a ProfileUpdate second
 * argument. Org builds one organization per call.
 */
using System;
using System.Collections.Generic;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;
using Chat.Core.Services;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;
using Xunit;

namespace Chat.Core.Tests
{
    public class PolicyManagerServiceTests
    {
        /// <summary>
        /// xUnit creates a new instance of this class for each test, so the list starts empty in
        /// every test.
        /// </summary>
        readonly List<OrganizationSettingsMessage> _published = new List<OrganizationSettingsMessage>();
        readonly PolicyManagerService _service;

        public PolicyManagerServiceTests()
        {
            // EnvironmentId "dev" is the environment every test runs in, including the one for a
            // free user outside production.
            Mvx.RegisterSingleton<ISettingsService>(Fake<ISettingsService>.Create(("AppSettings", new AppSettings { EnvironmentId = "dev" })));
            _service = new PolicyManagerService(Fake<IMvxMessenger>.Create(("Publish", (Action<object>)(m => _published.Add((OrganizationSettingsMessage)m)))));
        }

        /// <summary>
        /// Org(10, 30) gives id "o10", name "Org10", a 10-minute passcode timeout and 30-day
        /// retention; every flag defaults to false.
        /// </summary>
        static OrganizationData Org(int timeout, int retention, bool passcode = false, bool directory = false, bool video = false, bool closed = false, bool photo = false)
        {
            return new OrganizationData
            {
                id = "o" + timeout, name = "Org" + timeout,
                client_passcode_timeout_in_minutes = timeout, client_retention_policy = retention,
                client_passcode = passcode, directory_enabled = directory, video_disabled = video,
                closed_network = closed, photo_access = photo
            };
        }

        [Fact]
        public void Enforce_StrictestPolicyOfAllOrganizationsWins()
        {
            // The two organizations give timeouts 30 and 10 and retentions 10 and 30, and the
            // profile ends at the smallest of each, 10 and 10. Each flag that is true in either
            // organization turns on in the profile.
            var profile = new Profile { PasscodeTimeoutInMinutes = 60, MessageRetentionInDays = 90, PhotoAccessAllowed = true };
            profile.OrganizationsInternal = new[]
            {
                Org(30, 10, closed: true),
                Org(10, 30, passcode: true, directory: true, video: true, photo: true),
            }.ToOrganizationsDBString();

            _service.EnforceOrganizationSettings(profile);

            Assert.Equal(10, profile.PasscodeTimeoutInMinutes);
            Assert.Equal(10, profile.MessageRetentionInDays);
            Assert.True(profile.EnforcePasscode && profile.DirectoryAccess && profile.VideoCallDisabled && profile.ClosedNetworkEnabled && profile.PhotoAccessAllowed);

            // A single message carries the old and new value of every setting: timeout 60 to 10,
            // retention 90 to 10, and each flag false to true, except photo access, which was true
            // already.
            var message = Assert.Single(_published);
            Assert.Equal((60, 10, 90, 10), (message.OldPasscodeTimeout, message.NewPasscodeTimeout, message.OldRetentionPolicy, message.NewRetentionPolicy));
            Assert.Equal((false, true, false, true, false, true), (message.OldEnforcePasscode, message.NewEnforcePasscode, message.OldDirectoryAccess, message.NewDirectoryAccess, message.OldVideoCallDisabled, message.NewVideoCallDisabled));
            Assert.Equal((false, true, true, true), (message.OldClosedNetworkEnabled, message.NewClosedNetworkEnabled, message.OldPhotoAccessAllowed, message.NewPhotoAccessAllowed));
        }

        [Theory]
        [InlineData(false, false, false)]
        [InlineData(false, true, true)]
        public void Enforce_PhotoAccessDeniedUnlessAnOrganizationAllowsIt(bool first, bool second, bool expected)
        {
            // The profile starts at the opposite of the expected value, so the assertion shows
            // that enforcement set it. Photo access ends true only when some organization allows
            // it, even if the profile had allowed it before.
            var profile = new Profile { PhotoAccessAllowed = !expected };
            profile.OrganizationsInternal = new[] { Org(5, 5, photo: first), Org(6, 6, photo: second) }.ToOrganizationsDBString();

            _service.EnforceOrganizationSettings(profile);

            Assert.Equal(expected, profile.PhotoAccessAllowed);
        }

        [Fact]
        public void Enforce_FreeUserOutsideProductionGetsNoPolicy()
        {
            // With no organizations and environment "dev", both numbers fall to 0, the passcode
            // and directory flags turn off, and photo access turns on. One message is still
            // published.
            var profile = new Profile { PasscodeTimeoutInMinutes = 5, MessageRetentionInDays = 7, EnforcePasscode = true, DirectoryAccess = true };

            _service.EnforceOrganizationSettings(profile);

            Assert.Equal((0, 0, false, false, true), (profile.PasscodeTimeoutInMinutes, profile.MessageRetentionInDays, profile.EnforcePasscode, profile.DirectoryAccess, profile.PhotoAccessAllowed));
            Assert.Single(_published);
        }

        [Fact]
        public void Enforce_NoProfileDoesNothing()
        {
            // A null profile returns before anything is published, whether or not an update is
            // given.
            _service.EnforceOrganizationSettings(null);
            _service.EnforceOrganizationSettings(null, new ProfileUpdate { organizations = new[] { Org(1, 1) } });

            Assert.Empty(_published);
        }

        [Theory]
        [InlineData(15, false, false, false)]
        [InlineData(10, false, false, true)]
        [InlineData(15, true, false, true)]
        [InlineData(15, false, true, true)]
        public void EnforceFromUpdate_PublishesAndStoresWhenAPolicyChanges(int timeout, bool video, bool photo, bool changed)
        {
            // The update's second organization (timeout 20, retention 9) never wins a minimum, so
            // the profile ends at the first organization's values. Only a change publishes:
            // timeout 10 against 15, video disabled, or photo access allowed. The first case
            // changes nothing and sends nothing.
            var profile = new Profile { PasscodeTimeoutInMinutes = 15, MessageRetentionInDays = 7 };

            _service.EnforceOrganizationSettings(profile, new ProfileUpdate { organizations = new[] { Org(timeout, 7, video: video, photo: photo), Org(20, 9) } });

            Assert.Equal(changed ? 1 : 0, _published.Count);
            Assert.Equal((timeout, 7, video, photo), (profile.PasscodeTimeoutInMinutes, profile.MessageRetentionInDays, profile.VideoCallDisabled, profile.PhotoAccessAllowed));
        }
    }
}
