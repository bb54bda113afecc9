// The phone's push permission on this machine: the user's Yes to the chat screen's prompt is kept in the data folder, as the phone keeps it for the app.
using System;
using System.IO;
using Chat.Core.Interfaces;
using Chat.Core.Services;
using Cirrious.MvvmCross.Plugins.Messenger;

namespace Chat.Host
{
    public class VersioningService : DefaultVersioningService
    {
        private readonly string _acceptedFile;

        public VersioningService(IDeviceService deviceService, IMvxMessenger messenger, string dataFolder)
            : base(deviceService, messenger)
        {
            _acceptedFile = Path.Combine(dataFolder, "push-accepted");
        }

        public override bool WerePushNotificationsAccepted()
        {
            return File.Exists(_acceptedFile);
        }

        public override void PushNotificationsWereAccepted()
        {
            File.WriteAllText(_acceptedFile, DateTime.UtcNow.ToString("o"));
        }
    }
}
