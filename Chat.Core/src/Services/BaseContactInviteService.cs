/*
 * Base class for contact invitation services: subclasses implement Invite and call the protected
 * helpers with the contact's name and addresses. Each helper either shows an information dialog
 * when the contact has no address of that kind, or opens a platform composer prefilled with a
 * fixed invitation text addressed to every supplied address at once.
 */
using System.Collections.Generic;
using System.Linq;

using Chat.Core.Interfaces;
using Chat.Core.Model;
using Cirrious.CrossCore;

namespace Chat.Core.Services
{
    public abstract class BaseContactInviteService
    {
        public abstract void Invite(Contact contact);

        /// <summary>
        /// A null list and an empty list are treated the same: a dialog names the contact and no
        /// composer opens. isOutlook only chooses ComposeOutlookEmail over ComposeEmail; the
        /// subject and body are identical in both.
        /// </summary>
        protected void OnInviteContactByEmail(string contactName, List<string> emails, bool isOutlook)
        {
            var hasEmails = emails != null && emails.Count > 0;
            if (!hasEmails)
            {
                Mvx.Resolve<IDialogService>().Show($"{contactName} has no email associated.", "Information");
                return;
            }
            var service = Mvx.Resolve<IComposeEmailService>();
            if (isOutlook)
            {
                service.ComposeOutlookEmail("HIPAA-compliant secure texting and telemedicine app", "Look at this app called “HipaaBridge.” We can use it for secure, HIPAA-compliant texting and video calls for telemedicine. It also has a neat walkie-talkie feature you can use to send me voice messages – faster than typing a text or using the phone.\n\nThe video calling works just like Facetime or Skype, but HIPAA-compliant for telemedicine.\n\nHere's a link to download the app. Best to open it from your mobile device to download right away: www.vendor.example/getHipaaBridge", emails.ToArray());
            }
            else
            {
                service.ComposeEmail("HIPAA-compliant secure texting and telemedicine app", "Look at this app called “HipaaBridge.” We can use it for secure, HIPAA-compliant texting and video calls for telemedicine. It also has a neat walkie-talkie feature you can use to send me voice messages – faster than typing a text or using the phone.\n\nThe video calling works just like Facetime or Skype, but HIPAA-compliant for telemedicine.\n\nHere's a link to download the app. Best to open it from your mobile device to download right away: www.vendor.example/getHipaaBridge", emails.ToArray());
            }
        }
        /// <summary>
        /// Same rule as the email helper: with no phones, a dialog appears instead. Otherwise one
        /// SMS with fixed text goes to all numbers as a single array.
        /// </summary>
        protected void OnInviteContactByText(string contactName, List<string> phones)
        {
            var hasPhones = phones != null && phones.Count > 0;
            if (!hasPhones)
            {
                Mvx.Resolve<IDialogService>().Show($"{contactName} has no phone associated.", "Information");
                return;
            }
            var service = Mvx.Resolve<IComposeSmsService>();
            service.ComposeSms("Use HipaaBridge to chat securely. Works like texting and does telemedicine like FaceTime, but HIPAA-compliant. Download: www.vendor.example/getHipaaBridge", phones.ToArray());
        }
    }
}
