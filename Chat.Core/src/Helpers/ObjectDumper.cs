/*
 * Formats collections of contacts, strings, contact data, received messages and last threads into
 * multi-line text and writes it to the MvvmCross trace through Dump. Dump prefixes the class tag
 * and the caller's tag. Each list dump builds its lines in a StringBuilder, inserts a header once
 * the item count is known and appends a closing separator. A null or empty input yields a single
 * notice instead. The contact dump also reports digests shared by more than one contact, and the
 * diff method reuses that dump for each side of a set difference.
 */
using Cirrious.CrossCore;
using System;
using System.Collections.Generic;
using System.Linq;

using Chat.Core.Model;
using System.Text;

namespace Chat.Core.Helpers
{
    /// <summary>
    /// Helpers method for testing purposes:
    /// They allow to dump different entities into Trace writer
    /// </summary>
    public static class ObjectDumper
    {
        #region constatnts

        private const string DumperTag = "ObjectDumper";
        private const string Separator = "--------------";

        /// <summary>
        /// Filled by Dump with the class tag, the caller's tag and the message; a null tag prints
        /// as empty text.
        /// </summary>
        private const string DumpFormat = "{0}.{1}: {2}";

        #endregion

        #region ICollection Dump methods

        /// <summary>
        /// Dumps the IEnumerable List Contact into Trace output
        /// </summary>
        /// <param name="source">IEnumerable list</param>
        /// <param name="tag">source list tag</param>
        public static void DumpToTrace(this IEnumerable<Contact> source, string tag = null)
        {
            var msg = String.Empty;

            // Any() is checked first so that empty input produces a notice rather than a bare
            // header. A lazily built sequence is therefore enumerated more than once.
            if (source == null || !source.Any())
                msg = "Provided collection is null or empty";
            else
            {
                var stringBuilder = new StringBuilder(Environment.NewLine);
                int i = 0;
                // Sorting by DbId and materialising once gives a fixed order and a single
                // enumeration for the header count, the item lines and the digest scan.
                var contactsList = source.OrderBy(x => x.DbId).ToList();
                // The header comes from the generic DumpToString and carries the item count.
                stringBuilder.AppendLine(DumpToString(contactsList, "Ordered scan"));
                foreach (var item in contactsList)
                {
                    i++;
                    // Items are numbered from 1 in DbId order.
                    stringBuilder.AppendLine(DumpToString(item, i));
                }

                // calculate Digests duplication
                var duplicatedDigestsDictionary = new Dictionary<string, List<Contact>>();

                // create temp Dictionary
                foreach (var contact in contactsList)
                {
                    // Maps each digest to the distinct contacts carrying it, so a contact that
                    // lists the same digest twice is recorded once.
                    foreach (var digest in contact.Digests)
                    {
                        List<Contact> digestsList = null;
                        if (duplicatedDigestsDictionary.ContainsKey(digest))
                        {
                            digestsList = duplicatedDigestsDictionary[digest];
                            if (!digestsList.Contains(contact))
                            {
                                digestsList.Add(contact);
                            }
                        }
                        else
                        {
                            digestsList = new List<Contact> { contact };
                            duplicatedDigestsDictionary[digest] = digestsList;
                        }
                    }
                }

                // and remove non-duplicated digests
                duplicatedDigestsDictionary = duplicatedDigestsDictionary.Where(kvp => kvp.Value.Count > 1).ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

                // Only digests held by two or more contacts survive the filter above. For example,
                // contact A with digests d1 and d2 and contact B with d2 leave only d2, mapped to
                // A and B.
                stringBuilder.AppendLine(DumpToString(duplicatedDigestsDictionary, "Duplicated digests"));

                var k = 0;
                foreach (var item in duplicatedDigestsDictionary.Keys)
                {
                    var duplicatedContacts = duplicatedDigestsDictionary[item];
                    // Each surviving digest gets a line with its contact count, followed by one
                    // line per contact.
                    stringBuilder.AppendLine(String.Format("    Found {0} duplicated contacts for {1} digest:", duplicatedContacts.Count, item));
                    foreach (var contact in duplicatedContacts)
                    {
                        stringBuilder.AppendLine(DumpToString(contact, k));
                    }
                }
                stringBuilder.AppendLine(String.Format("| {0} Ordered scan completed {0}", Separator));

                msg = stringBuilder.ToString();
            }

            Dump(tag, msg);
        }

        /// <summary>
        /// Dumps the IEnumerable List of strings into Trace output
        /// </summary>
        /// <param name="source">IEnumerable list</param>
        /// <param name="tag">source list tag</param>
        public static void DumpToTrace(this IEnumerable<string> source, string tag = null)
        {
            string msg = String.Empty;

            if (source == null || !source.Any())
                msg = "Provided collection is null or empty";
            else
            {
                var stringBuilder = new StringBuilder();
                int i = 0;
                foreach (var str in source)
                {
                    i++;
                    stringBuilder.AppendLine(String.Format("| {0} = {1} ||", i, str));
                }

                // The header is inserted at position 0 after the loop because the count i is known
                // only then. It reads: newline, separator, "Dump [n] item(s) in the collection:",
                // separator, newline.
                stringBuilder.Insert(0, String.Format("{1}{2}Dump [{0}] item(s) in the collection:{2}{1}", i, Environment.NewLine, Separator));
                // Closing separator followed by a newline.
                stringBuilder.AppendFormat("{1}{0}", Environment.NewLine, Separator);
                msg = stringBuilder.ToString();
            }

            Dump(tag, msg);
        }

        /// <summary>
        /// Dumps the IEnumerable List Contact into Trace output
        /// </summary>
        /// <param name="source">IEnumerable list</param>
        /// <param name="tag">source list tag</param>
        public static void DumpToTrace(this IEnumerable<ContactData> source, string tag = null)
        {
            string msg = String.Empty;

            if (source == null || !source.Any())
                msg = "Provided collection is null or empty";
            else
            {
                var stringBuilder = new StringBuilder();
                int i = 0;
                // Items are ordered by id and numbered from 1; digests are joined with commas.
                foreach (var contact in source.OrderBy(x => x.id))
                {
                    i++;
                    stringBuilder.AppendLine(String.Format("| {0}: Id = {1} | Name = {2} {3} | Digests = {4} ||", i, contact.id, contact.first_name, contact.last_name, String.Join(", ", contact.digests)));
                }

                // Same header and footer layout as the string dump.
                stringBuilder.Insert(0, String.Format("{1}{2}Dump [{0}] item(s) in the collection:{2}{1}", i, Environment.NewLine, Separator));
                stringBuilder.AppendFormat("{1}{0}", Environment.NewLine, Separator);
                msg = stringBuilder.ToString();
            }

            Dump(tag, msg);
        }

        /// <summary>
        /// Dumps the IEnumerable List Contact into Trace output
        /// </summary>
        /// <param name="source">IEnumerable list</param>
        /// <param name="tag">source list tag</param>
        public static void DumpToTrace(this IEnumerable<ReceivedMessage> source, string tag = null)
        {
            string msg = String.Empty;

            if (source == null || !source.Any())
                msg = "Provided collection is null or empty";
            else
            {
                var stringBuilder = new StringBuilder();
                int i = 0;
                // Messages keep their input order, unlike the contact, contact data and thread
                // dumps.
                foreach (var message in source)
                {
                    i++;
                    stringBuilder.AppendLine(String.Format(
                        "| {0}: Id = {1} | UserId = {2} | GroupId = {3} | Body = {4} | ContentType = {5} | SentAt = {6} ||", 
                        i, message.id, message.user_id, message.group_id, message.content, message.content_type, message.sent_at));
                }

                stringBuilder.Insert(0, String.Format("{1}{2}Dump [{0}] item(s) in the collection:{2}{1}", i, Environment.NewLine, Separator));
                stringBuilder.AppendFormat("{1}{0}", Environment.NewLine, Separator);
                msg = stringBuilder.ToString();
            }

            Dump(tag, msg);
        }

        #endregion
        #region Collections Diff

        /// <summary>
        /// Compares 2 Collections of COntact and dumps Diff dat into Trace outout
        /// </summary>
        /// <param name="source1">First collection</param>
        /// <param name="source2">Second collection</param>
        /// <param name="tag">Any tag string</param>
        public static void DumpDiffToTrace(this IEnumerable<Contact> source1, IEnumerable<Contact> source2, string tag = null)
        {
            // Null inputs count as empty, so a missing side makes every item of the other side
            // unique.
            if (source1 == null)
                source1 = new Contact[] { };
            if (source2 == null)
                source2 = new Contact[] { };

            var eqComparer = new ContactEqualityComparer();
            // Except uses ContactEqualityComparer to match contacts and returns distinct items, so
            // a contact repeated within one side appears once.
            var source1Array = source1.Except(source2, eqComparer).ToArray();
            // Each difference goes through the Contact DumpToTrace, which prints the
            // empty-collection notice when a side has nothing unique.
            source1Array.DumpToTrace(String.Format("{0}: {1} items was found at FIRST collection ONLY:", tag, source1Array.Length));

            var source2Array = source2.Except(source1, eqComparer).ToArray();
            source2Array.DumpToTrace(String.Format("{0}: {1} items was found at SECOND collection ONLY:", tag, source2Array.Length));
        }

        #endregion
        #region Contact Dump Methods

        /// <summary>
        /// Dumps Contact item into string
        /// </summary>
        /// <param name="source">Contact data</param>
        /// <returns>Daumped string</returns>
        private static string DumpToString(this Contact item, int index = 0)
        {
            // A null contact yields null, which AppendLine turns into an empty line.
            if (item == null)
                return null;
            // Null Url and CachedImageUrl are printed as the text NULL.
            string msg = String.Format("| {0}: Ids = {1}/{2} | Name = {3} | Registered = {4} | Phones = {5} | Emails = {6} | Digest = {7} | Url = [{8}] | CachedImageUrl = [{9}] ||",
                index, item.DbId, item.UserId, item.Name, item.IsRegisteredUser, item.PhonesInternal, item.EmailsInternal, item.DigestHashSet, item.Url ?? "NULL", item.CachedImageUrl ?? "NULL");

            return msg;
        }

        /// <summary>
        /// Dumps any IEnumerable collection into string
        /// </summary>
        /// <param name="collection">Source collection</param>
        /// <param name="tag">Any string tag</param>
        /// <returns>Dumped string</returns>
        public static string DumpToString<T>(this IEnumerable<T> collection, string tag = null)
        {
            // Counts by enumerating the collection, so a null collection throws here; a null tag
            // prints as N/A.
            var msg = String.Format("| {2} {1}: Dumped [{0}] item(s) in the collection {2}",
                collection.Count(), tag ?? "N/A", Separator);
            return msg;
        }
        #endregion


        /// <summary>
        /// Dumps the IEnumerable List LastThreads into Trace output
        /// </summary>
        /// <param name="source">IEnumerable list</param>
        /// <param name="tag">source list tag</param>
        public static void DumpToTrace(this IEnumerable<LastThread> source, string tag = null)
        {
            string msg = String.Empty;

            if (source == null || !source.Any())
                msg = "Provided collection is null or empty";
            else
            {
                var stringBuilder = new StringBuilder();
                int i = 0;
                // Threads without a group sort first under key -1 and print with GroupId -1 and
                // Name N/A.
                foreach (var item in source.OrderBy(x => (x.Group == null ? -1 : x.Group.Id)))
                {
                    i++;
                    // LastMessage prints as NULL when either the group or its last message is
                    // missing.
                    stringBuilder.AppendLine(String.Format(
                        "| {0}: GroupId = {1} | Name = {2} | UnreadCount = {3} | Read = {4} | ThreadType = {5} | LastMessage = {6} ||",
                        i, (item.Group == null ? -1 : item.Group.Id), (item.Group == null ? "N/A" : item.Group.Name),
                        item.UnreadCount, item.Read, item.ThreadType,
                        (item.Group == null || item.Group.LastMessage == null ? "NULL" : item.Group.LastMessage.Id)));
                }

                stringBuilder.Insert(0, String.Format("{1}{2}Dump [{0}] item(s) in the collection:{2}{1}", i, Environment.NewLine, Separator));
                stringBuilder.AppendFormat("{1}{0}", Environment.NewLine, Separator);
                msg = stringBuilder.ToString();
            }

            Dump(tag, msg);
        }


        private static void Dump(string tag, string traceMsg)
        {
            // Example: tag "Sync" and message m give a newline, "ObjectDumper.Sync: m" and a
            // newline, passed to Mvx.Trace as one string.
            string currentTrace = Environment.NewLine + String.Format(DumpFormat, DumperTag, tag, traceMsg) + Environment.NewLine;

            Mvx.Trace(currentTrace);
        }
    }
}
