/*
 * Default versioning behavior with virtual hooks: no previous version is known, the new version
 * comes from the device service, and first launch and push acceptance and support always report
 * true. OnApplicationUpdate sets a static flag that IsFirstLaunchAfterUpdate returns, and
 * OnSuccessfulUpdate creates a new device id and publishes it in an AppUpdatedMessage.
 */
using System;

using Cirrious.MvvmCross.Plugins.Messenger;
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Cirrious.CrossCore;

namespace Chat.Core.Services
{
	public class DefaultVersioningService: IVersioningService
	{
        protected readonly IDeviceService _deviceService;
		private readonly IMvxMessenger _messenger;
		/// <summary>
		/// Static, so it is shared by all instances; once set it stays true for the process because
		/// nothing here resets it.
		/// </summary>
		private static bool _firstLaunchAfterUpdate;
		
		public DefaultVersioningService (IDeviceService deviceService, IMvxMessenger messenger)
		{
			_deviceService = deviceService;
			_messenger = messenger;
		}
		
		public virtual System.Version GetPreviouslyInstalledVersion ()
		{
			return null;
		}
		
		public virtual System.Version GetNewlyInstalledVersion ()
		{
			return _deviceService.GetAppVersion ();
		}

		public virtual void OnApplicationUpdate (System.Version oldVersion, System.Version newVersion)
		{
			// A null old version is printed as [unknown], which matches the null returned by
			// GetPreviouslyInstalledVersion.
			Mvx.TaggedTrace("[DVS]", "Application update should occur from v{0} to v{1}", oldVersion == null ? "[unknown]" : oldVersion.ToString(), newVersion);
			_firstLaunchAfterUpdate = true;
		}

		/// <summary>
		/// async void, so callers cannot await it; the message is published only after the new
		/// device id is generated.
		/// </summary>
		public virtual async void OnSuccessfulUpdate (System.Version newVersion)
		{ 
			Mvx.TaggedTrace("[DVS]", "Application update completed to v{0}", newVersion);
            var id = await Settings.GenerateNewDeviceId();
            _messenger.Publish(new AppUpdatedMessage(this, id));
		}
		
		public virtual bool IsFirstLaunch ()
		{
			return true;
		}

		public bool IsFirstLaunchAfterUpdate()
		{
			return _firstLaunchAfterUpdate;
		}
		
		public virtual void CompleteFirstLaunch ()
		{
			
		}

		public virtual bool WerePushNotificationsAccepted ()
		{
			return true;
		}
		
		public virtual void PushNotificationsWereAccepted ()
		{
		}
		
		public virtual bool IsPushPlatformSupported ()
		{
			return true;
		}
	}
}
