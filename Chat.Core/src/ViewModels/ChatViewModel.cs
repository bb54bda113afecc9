/*
 * Chat screen view model that adds one step to the base background initialization. After the base
 * data load, when a positive recipient id is known but no Recipient object is present, it reads
 * the contact from the store and assigns it on the main thread.
 */
using Chat.Core.Interfaces;
using Chat.Core.Model;
using Cirrious.MvvmCross.Plugins.Messenger;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Chat.Core.ViewModels
{
    public class ChatViewModel : BaseChatViewModel
    {
        private readonly IStoreService _storeService;

        public ChatViewModel(
            IMvxMessenger messenger,
            IDataService dataService,
            ISettingsService settings,
            IMvxPictureChooserTaskImproved pictureChooser,
            IDeviceService deviceService,
            IVersioningService versioningService,
            IChatService chatService,
            ISeenReceiptsService receiptService,
            IStoreService storeService, IAuthenticationService authenticationService)
            : base(messenger, dataService, settings, pictureChooser, deviceService, versioningService, chatService, receiptService, storeService, authenticationService)
        {
            _storeService = storeService;
        }

        #region Protected members

        public async override Task InitRequiredDataOnBackground(CancellationToken cancellationToken)
        {
            await base.InitRequiredDataOnBackground(cancellationToken);

            // An id of zero or less, or a Recipient already set, skips the lookup. The lookup
            // itself stays on the background path and only the assignment is marshalled to the
            // main thread.
            if (_recipientId > 0 && Recipient == null)
            {
                var recipient = _storeService.GetContact(_recipientId);
                // We should return to UI thread to change the property, because it bounds to ui elements
                InvokeOnMainThread(() =>
                {
                    Recipient = recipient;
                });
            }
        }

        #endregion
    }
}
