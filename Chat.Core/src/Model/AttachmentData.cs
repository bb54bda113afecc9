/*
 * Wraps one attachment's notification details for binding. It classifies the attachment once from
 * its content type and file name, and hands out a cache key through Url once the file is cached.
 * Reading Url while the file is missing starts a download through the cache service and returns
 * null. The completion callback clears IsDownloading and raises a change on Url, so bound views
 * read it again and receive the key. IsDownloading and DownloadFailed reset each other, and the
 * cache service is resolved from the Mvx container on first use.
 */
using System;
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;

namespace Chat.Core.Model
{
    public class AttachmentData : MvxNotifyPropertyChanged
    {
        private readonly string _attachmentsKey;
        private bool _isInvalid;
        private AttachmentType? _type;

        public event EventHandler<FileDownloadedEventArgs> OnFileDownloaded;

        private bool _isDownloading;
        private bool _downloadFailed;
        private ICacheService _cacheService;

        public AttachmentData(AttachmentNotificationMessage details, string key)
        {
            Details = details;
            _attachmentsKey = key;
        }

        public AttachmentNotificationMessage Details { get; set; }

        public bool IsVoiceRecording
        {
            get { return Type == AttachmentType.VoiceRecording; }
        }

        public bool IsImage
        {
            get { return Type == AttachmentType.Image; }
        }

        public bool IsAudio
        {
            get { return Type == AttachmentType.Audio; }
        }

        public bool IsPDF
        {
            get
            {
                return Type == AttachmentType.Pdf;
            }
        }

        public bool IsInvalid
        {
            get { return _isInvalid; }
        }
        
        public AttachmentType Type
        {
            get
            {
                // The type is cached after the first read, so later changes to Details do not
                // change it.
                if (!_type.HasValue)
                {
                    _type = GetAttachmentType();
                }

                return _type.Value;
            }
        }

        private AttachmentType GetAttachmentType()
        {
            var retVal = AttachmentType.Unknown;
            // The checks run in order and the first match wins. Content type "image/png" gives
            // Image. Content type "recording/wav" with file name "note.wav" gives Audio, because
            // the file-name check comes before the VoiceRecording check. Anything unmatched is
            // Unknown. Both content_type and file_name must be non-null.
            if (Details.content_type.StartsWith("image"))
            {
                retVal = AttachmentType.Image;
            }
            else
                if (Details.content_type == "audio/x-wav" || Details.file_name.EndsWith(".wav") || Details.file_name.EndsWith(".mp3"))
                {
                    retVal = AttachmentType.Audio;
                }
                else if (Details.content_type == "recording/wav")
                {
                    retVal = AttachmentType.VoiceRecording;
                }
                else if (Details.file_name.EndsWith(".pdf"))
                {
                    retVal = AttachmentType.Pdf;
                }

            return retVal;
        }

        public string Url
        {         
            get
            {
                // Each read while no download is running and the file is not cached starts a new
                // download, so the first read after a failure retries.
                if (!IsDownloading)
                {
                    if (CacheService.Contains(Details.id))
                    {
                        return Details.id;
                    }

                    IsDownloading = true;

                    CacheService.Download(Details.id, ContentType.NotificationStandard, null, Services.CryptKeyOwner.KeyProvided, _attachmentsKey, () =>
                    {
                        IsDownloading = false;
                        // Raised whether or not the file landed in the cache. The next read then
                        // returns the key, or starts another download if the file is still
                        // missing.
                        RaisePropertyChanged("Url");
                        if (CacheService.Contains(Details.id))
                        {
                            // A successful download clears any mark set by MarkAttachAsInvalid.
                            _isInvalid = false;
                            var handler = OnFileDownloaded;
                            if (handler != null)
                            {
                                handler.Invoke(this, new FileDownloadedEventArgs(Details.id));
                            }
                        }                       
                    }, 
                    () =>
                    {
                        DownloadFailed = true;
                    });
                }

                return null;
            }
        }

        public bool IsDownloading
        {
            get { return _isDownloading; }
            set
            {
                _isDownloading = value;
                if (_isDownloading)
                {
                    // Starting a download clears an earlier failure, and DownloadFailed's setter
                    // does the reverse. Neither setter touches the other when it stores false, so
                    // the pair never loops.
                    DownloadFailed = false;
                }
                RaisePropertyChanged("IsDownloading");
            }
        }

        public bool DownloadFailed
        {
            get { return _downloadFailed; }
            set
            {
                _downloadFailed = value;
                if (_downloadFailed)
                {
                    IsDownloading = false;
                }
                RaisePropertyChanged("DownloadFailed");
            }
        }

        private ICacheService CacheService { get { return _cacheService ?? (_cacheService = Mvx.Resolve<ICacheService>()); } }

        public override string ToString()
        {
            return StringHelper.FormatEx("[{0}] - {1}, dld {2}", Details.content_type, Details.file_name, IsDownloading);
        }

        public void MarkAttachAsInvalid()
        {
            _isInvalid = true;
        }
    }
}
