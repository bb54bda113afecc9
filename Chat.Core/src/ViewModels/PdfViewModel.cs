/*
 * Reuses BaseFileShowViewModel's path handling unchanged; it adds nothing beyond passing its
 * services to the base constructor.
 */
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using Chat.Core.Interfaces;

namespace Chat.Core.ViewModels
{
    public class PdfViewModel : BaseFileShowViewModel
    {
        public PdfViewModel(IMvxMessenger messenger, IDataService dataService, ISettingsService settings, IDeviceService deviceService) : base(messenger, dataService, settings, deviceService)
        {
        }
    }
}
