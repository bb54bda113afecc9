/*
 * A contract for tracking versions across installs, covering the previous and new versions, update
 * callbacks, first-launch flags, and whether push notifications were accepted and are supported.
 */
using System;
using Cirrious.CrossCore;

namespace Chat.Core
{
    public interface IVersioningService
    {
        Version GetPreviouslyInstalledVersion();
        Version GetNewlyInstalledVersion();
        void OnApplicationUpdate(Version oldVersion, Version newVersion);
        void OnSuccessfulUpdate(Version newVersion);
        bool IsFirstLaunch();
        void CompleteFirstLaunch();
        bool IsFirstLaunchAfterUpdate();

        /*Push Notifications*/
        bool WerePushNotificationsAccepted();
        void PushNotificationsWereAccepted();
        bool IsPushPlatformSupported();
    }
}
