// The platform's contact invitation: asks on the console whether to invite by e-mail or by SMS.
using Chat.Core;
using Chat.Core.Interfaces;
using Chat.Core.Model;
using Chat.Core.Services;
using Cirrious.CrossCore;

namespace Chat.Host
{
    public class ContactInviteService : BaseContactInviteService
    {
        public override async void Invite(Contact contact)
        {
            var byEmail = contact.Phones.Count == 0
                || (contact.Emails.Count > 0 && await Mvx.Resolve<IDialogService>().Confirm("Invite " + contact.Name + " by e-mail? (n: by SMS)", "Invite"));
            if (byEmail)
                OnInviteContactByEmail(contact.Name, contact.Emails, Mvx.Resolve<IComposeEmailService>().IsOutlookInstalled);
            else
                OnInviteContactByText(contact.Name, contact.Phones);
        }
    }
}
