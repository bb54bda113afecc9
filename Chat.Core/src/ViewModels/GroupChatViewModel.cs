/*
 * Group conversation view model that adds nothing of its own. Its constructor hands every injected
 * service, including chat, seen receipts, store and authentication, straight to BaseChatViewModel,
 * so all behaviour comes from that base class.
 */
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.CrossCore;
using Chat.Core.Interfaces;
using Chat.Core.Helpers;
using Chat.Core.Messages;
using Chat.Core.Model;
using System.Runtime.CompilerServices;

namespace Chat.Core.ViewModels
{
	public class GroupChatViewModel : BaseChatViewModel
	{
		public GroupChatViewModel(
			IMvxMessenger messenger, 
			IDataService dataService,
			ISettingsService settings,
			IMvxPictureChooserTaskImproved pictureChooser,
			IDeviceService deviceService, IVersioningService versioningService,
			IChatService chatService, ISeenReceiptsService receiptService,
			IStoreService storeService, IAuthenticationService authenticationService
		):base(messenger, dataService, settings, pictureChooser, deviceService, versioningService, chatService, receiptService, storeService, authenticationService)
		{


		}
	}
}
