/*
 * Base for view models that show one file: navigation passes a path to Init, which stores it in
 * Path for binding.
 */
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using Chat.Core.Interfaces;

namespace Chat.Core.ViewModels
{
    /// <summary>
    /// Base Class providing common show page for Pdf and Images
    /// </summary>
    public abstract class BaseFileShowViewModel : BaseViewModel
    {
        protected BaseFileShowViewModel(IMvxMessenger messenger, IDataService dataService, ISettingsService settings, IDeviceService deviceService) : base(messenger, dataService, settings, deviceService)
        {
        }

        public void Init(string path)
        {
            Path = path;
        }

        private string _path;
        public string Path
        {
            get { return _path; }
            set
            {
                // A change notification is raised only when the path really differs, so setting
                // the same path twice does not refresh bound views.
                if (_path != value)
                {
                    _path = value;
                    RaisePropertyChanged(() => Path);
                }
            }
        }
    }
}
