/*
 * Tracks the page loads of an embedded web view that the platform view reports through three
 * commands: start, stop and failure. Each starting URL is kept in a list until a stop or failure
 * for it arrives. PageLoadingIsInProgress and Busy are true while that list is non-empty. WebTitle
 * picks, in order, an error title, the title passed to Init, the page's own title, or a loading
 * placeholder. Deactivation clears every pending URL so the view stops showing busy.
 */
namespace Chat.Core.ViewModels
{
    using System;
    using System.Collections.Generic;

    using Core.Messages;

    using Cirrious.MvvmCross.Plugins.File;

    using Interfaces;
    using Cirrious.CrossCore;
    using Cirrious.CrossCore.Platform;
    using Cirrious.MvvmCross.Plugins.Messenger;
    using Cirrious.MvvmCross.ViewModels;

    public class InAppWebViewModel : BaseViewModel
    {
        private const string EmptyTitle = "Loading...";
        private const string ErrorTitle = "Error";

        public const string WebTitleProperty = "WebTitle";
        public const string PageLoadingIsInProgressProperty = "PageLoadingIsInProgress";

        private const string FailedLoading = "Failed";
        private const string StopLoading = "Stop";

        private string _webTitle;
        private string _configuredTitle;
        private bool _errorState = false;

        public string StartAddress
        {
            get;
            private set;
        }

        /// <summary>
        /// URLs currently loading. The Contains check before Add keeps each URL at most once.
        /// </summary>
        private readonly List<string> _loadingUrls = new List<string>();

        public string WebTitle
        {
            get
            {
                // Example: no error, no configured title and a page title "Help" gives "Help".
                // With ErrorState true the result is "Error" whatever titles are set.
                if (!ErrorState)
                {
                    if (!string.IsNullOrWhiteSpace(_configuredTitle))
                    {
                        return _configuredTitle;
                    }

                    if (!string.IsNullOrWhiteSpace(_webTitle))
                    {
                        return _webTitle;
                    }

                    return EmptyTitle;
                }

                return ErrorTitle; // show error
            }

            set
            {
                _webTitle = value;
                // Raised by the public constant name so platform code can match on the same
                // string.
                RaisePropertyChanged(WebTitleProperty);
            }
        }

        public bool ErrorState
        {
            get
            {
                return _errorState;
            }

            set
            {
                _errorState = value;
                RaisePropertyChanged(() => ErrorState);
            }
        }

        public bool PageLoadingIsInProgress => _loadingUrls.Count > 0;

        protected override bool NeedToCheckQuickRegisterData => false;

        public MvxCommand<string> OnStartLoadingPage { get; private set; }
        public MvxCommand<string> OnStopLoadingPage { get; private set; }
        public MvxCommand<string> OnFailedLoadingPage { get; private set; }

        public InAppWebViewModel(IMvxMessenger messenger, IDataService dataService, ISettingsService settings, IDeviceService deviceService)
            : base(messenger, dataService, settings, deviceService)
        {
            OnStartLoadingPage = new MvxCommand<string>(OnStartLoadingPageCmd);
            OnStopLoadingPage = new MvxCommand<string>(OnStopLoadingPageCmd);
            OnFailedLoadingPage = new MvxCommand<string>(OnFailedLoadingPageCmd);
        }

        /// <summary>
        /// Navigation parameters; a non-blank title here overrides any title the page reports.
        /// </summary>
        public void Init(string startAddress, string title)
        {
            StartAddress = startAddress;
            _configuredTitle = title;
        }

        public override void Start()
        {
            base.Start();
            // Notifies the initial value so a freshly bound view starts with the right loading
            // state.
            RaisePropertyChanged(() => PageLoadingIsInProgress);
        }

        private void OnStartLoadingPageCmd(string url)
        {
            Mvx.TaggedTrace(MvxTraceLevel.Diagnostic, "[InAppWv]", $"OnStartLoadingPageCmd: {url}");

            // A new load clears any earlier error, even when the URL is blank and nothing is
            // tracked.
            ErrorState = false;

            if (string.IsNullOrWhiteSpace(url))
            {
                // do nothing
                return;
            }

            if (!_loadingUrls.Contains(url))
            {
                _loadingUrls.Add(url);
            }

            OnUrlListChanged();
        }

        /// <summary>
        /// The command text is used only in the trace message. Both stop and failure share the
        /// removal logic.
        /// </summary>
        private void LoadFinished(string command, string url)
        {
            Mvx.TaggedTrace(MvxTraceLevel.Diagnostic, "[InAppWv]", $"On{command}LoadingPageCmd: {url}");

            if (string.IsNullOrWhiteSpace(url)) // page broken or closed
            {
                _loadingUrls.Clear(); // in some reason Android do not return correct url, clear all
            }
            else if (_loadingUrls.Contains(url))
            {
                _loadingUrls.Remove(url);
            }


            OnUrlListChanged();
        }

        private void OnStopLoadingPageCmd(string url)
        {
            LoadFinished(StopLoading, url);
        }

        private void OnFailedLoadingPageCmd(string url)
        {
            // Set before removal so WebTitle already reports the error when the list change is
            // announced.
            ErrorState = true;
            LoadFinished(FailedLoading, url);
        }

        private void OnUrlListChanged()
        {
            Busy = PageLoadingIsInProgress;
            RaisePropertyChanged(() => PageLoadingIsInProgress);
        }

        public override void OnDeactivated()
        {
            // A null URL clears every pending load, so Busy goes false when the screen is left.
            OnStopLoadingPageCmd(null);

            base.OnDeactivated();
        }

        public void OpenFile(string name)
        {
            // Resolves both services at call time and opens the store's native path for the name
            // on the main thread.
            InvokeOnMainThread(() =>
                Mvx.Resolve<IDeviceService>().OpenFile(Mvx.Resolve<IMvxFileStore>().NativePath(name)));
        }
    }
}
