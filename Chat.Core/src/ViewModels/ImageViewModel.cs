/*
 * Exposes the file-showing behaviour of BaseFileShowViewModel as its own view model type. It
 * passes all four services straight to the base constructor and adds nothing else.
 */
using Cirrious.CrossCore;
using Chat.Core.Interfaces;
using Cirrious.MvvmCross.Plugins.Messenger;
using Chat.Core.Helpers;

namespace Chat.Core.ViewModels
{
    public class ImageViewModel : BaseFileShowViewModel
    {
		public ImageViewModel(IMvxMessenger messenger, IDataService dataService, ISettingsService settings, IDeviceService deviceService) : base(messenger, dataService, settings, deviceService)
		{
        }
    }
}
