/*
 * Turns a video path and group id into a reference that can be played. The Url getter returns the
 * path only once the cache holds it; otherwise it starts one download and returns null. The
 * download callbacks clear DownloadingVideo and raise Url, so a bound view reads the getter again
 * and picks up the cached path. Init must supply the path and group id before Url is read.
 */
namespace Chat.Core.ViewModels
{
    using Chat.Core.Interfaces;
    using Chat.Core.Model;
    using Chat.Core.Services;
    using Cirrious.CrossCore;
    using Cirrious.MvvmCross.Plugins.Messenger;
    
    public class VideoViewModel : BaseViewModel
    {
        private ICacheService _cacheService;
        /// <summary>
        /// Resolved on first use and reused for later reads.
        /// </summary>
        private ICacheService CacheService { get { return _cacheService ?? (_cacheService = Mvx.Resolve<ICacheService>()); } }
        
        public VideoViewModel(IMvxMessenger messenger, IDataService dataService, ISettingsService settings, IDeviceService deviceService) 
            : base(messenger, dataService, settings, deviceService)
        {
        }

        public string Url
        {
            get
            {
                if (string.IsNullOrWhiteSpace(Path))
                {
                    return null;
                }
                if (CacheService.Contains(Path))
                {
                    return Path;
                }
                // A read during a pending download returns null without starting another one,
                // although bindings may read Url many times.
                if (DownloadingVideo)
                {
                    return null;
                }
                // Set before calling Download, so a re-entrant read of Url sees the download as
                // pending.
                DownloadingVideo = true;
                
                // Both callbacks do the same thing: they clear the flag and raise Url, so the
                // getter runs again and checks the cache once more.
                CacheService.Download(Path, ContentType.Video, null, CryptKeyOwner.Group, GroupId, () =>
                    {
                        DownloadingVideo = false;
                        RaisePropertyChanged(() => Url);
                    }, () =>
                    {
                        DownloadingVideo = false;
                        RaisePropertyChanged(() => Url);
                    });

                return null;
            }
        }

        private bool _downloadingVideo;
        public bool DownloadingVideo
        {
            get { return _downloadingVideo; }
            set
            {
                _downloadingVideo = value;
                RaisePropertyChanged(() => DownloadingVideo);
            }
        }

        public void Init(string path, int groupId)
        {
            Path = path;
            GroupId = groupId;
        }

        private string _path;
        public string Path
        {
            get { return _path; }
            set
            {
                _path = value;
                RaisePropertyChanged(() => Path);
            }
        }

        private int _groupId;
        public int GroupId
        {
            get { return _groupId; }
            set
            {
                _groupId = value;
                RaisePropertyChanged(() => GroupId);
            }
        }
    }
}
