/*
 * Turns server contact records into Contact objects and folds duplicate contacts into the
 * registered ones among them. It also supplies the list-merging and value-choosing helpers that
 * Contact's update methods call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Chat.Core.Helpers;
using Newtonsoft.Json;

namespace Chat.Core.Model
{
    public static class ContactExtensions
    {
        public static Contact Convert(this ContactData contact)
        {
            // Lists are joined with ';' to match the stored form; a null list leaves the field
            // null, which the getters read as empty.
            var result = new Contact
            {
                AppName = contact.app_name,
                FirstName = contact.first_name,
                LastName = contact.last_name,
                Title = contact.title,
                Location = contact.location,
                Url = contact.url,
                DigestHashSet = contact.digests == null ? null : string.Join(";", contact.digests),
                EmailsInternal = contact.emails == null ? null : string.Join(";", contact.emails),
                PhonesInternal = contact.phones == null ? null : string.Join(";", contact.phones)
            };

            // Only a positive id marks the contact registered; otherwise UserId stays 0 and no
            // shared key is decrypted.
            if (contact.id > 0)
            {
                result.UserId = contact.id;
                result.SharedKey = Settings.RsaDecrypt(contact.shared_key);
                result.IsRegisteredUser = true;
            }

            return result;
        }

        public static Contact ConvertNonRegistered(this ContactDataShort contact)
        {
            var result = new Contact
            {
                FirstName = contact.first_name,
                LastName = contact.last_name,
                EmailsInternal = contact.email
            };

            return result;
        }

        /// <summary>
        /// Contacts with a positive UserId absorb all the others through UpdateLocalData with
        /// overriding off; if none has one, the first contact absorbs the rest. The absorbing
        /// contacts are changed in place and returned, and the rest are dropped. Example: a
        /// registered A and a local B give [A] holding both their emails.
        /// </summary>
        public static List<Contact> Merge(this List<Contact> contactsToMerge)
        {
            if (contactsToMerge == null || contactsToMerge.Count == 0)
                return new List<Contact>();

            if (contactsToMerge.Count == 1)
                return contactsToMerge;

            var mergedContacts = contactsToMerge.Where(c => c.UserId > 0).ToList();

            if (mergedContacts.Count == 0)
                mergedContacts.Add(contactsToMerge.First());

            foreach (var contactToMerge in contactsToMerge)
            {
                // Contains uses the value-based Equals, so a contact whose content equals an
                // absorbing one is skipped.
                if (mergedContacts.Contains(contactToMerge)) continue;

                foreach (var mergedContact in mergedContacts)
                {
                    mergedContact.UpdateLocalData(contactToMerge, false);
                }
            }

            return mergedContacts;
        }

        public static string MergeItems(this IEnumerable<string> source, IEnumerable<string> target = null)
        {
            if (source == null)
                source = new List<string>();

            if (target == null)
                target = new List<string>();

            var list = source.Concat(target).Distinct().OrderBy(i => i).ToList();
            return string.Join(";", list);
        }

        /// <summary>
        /// A blank target keeps source, a blank source takes target, and otherwise forceOverride
        /// decides. For example, ("Ann", "Anna", false) gives "Ann", and ("", "Anna", false) gives
        /// "Anna".
        /// </summary>
        public static string UpdateValue(this string source, string target, bool forceOverride = true)
        {
            if (string.IsNullOrWhiteSpace(target))
                return source;

            if (string.IsNullOrWhiteSpace(source))
                return target;

            return forceOverride ? target : source;
        }
    }
}
