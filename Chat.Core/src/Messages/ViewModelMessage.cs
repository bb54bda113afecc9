/*
 * Message telling view models about an event of a given ViewModelMessageType, optionally tied to a
 * group id and new group data; AllowWhenLoggedOut returns true.
 */
using Cirrious.MvvmCross.Plugins.Messenger;
using Chat.Core.Model;

namespace Chat.Core.Messages
{
    public class ViewModelMessage : BaseMessage
    {
        /// <summary>
        /// Leaves GroupId at 0 and NewGroupData null.
        /// </summary>
        public ViewModelMessage(object sender, ViewModelMessageType messageType)
            : base(sender)
        {
            MessageType = messageType;
        }

        /// <summary>
        /// If data is omitted, NewGroupData stays null while GroupId is still set.
        /// </summary>
        public ViewModelMessage(object sender, ViewModelMessageType messageType, int groupid, Group data = null)
            : base(sender)
        {
            MessageType = messageType;
            GroupId = groupid;
            NewGroupData = data;
        }

        public ViewModelMessageType MessageType { get; private set; }

        public int GroupId { get; set; }

        public Group NewGroupData { get; set; }

        public override bool AllowWhenLoggedOut()
        {
            return true;
        }
    }
}
