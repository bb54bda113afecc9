using Cirrious.MvvmCross.Plugins.Messenger;

namespace Chat.Core.Helpers
{
    /// <summary>
    /// The app's messenger hub, registered by App as the IMvxMessenger singleton.
    /// </summary>
    public class ImprovedMvxMessengerHub : MvxMessengerHub
    {
    }
}
