/*
 * Sets up accounts, an organisation, directory entries and address-book lines on the in-process
 * Store, then hands each scenario to a named job in Jobs through Isolated.Run, along with the data
 * folder, the port, the credentials and the ids the job must see. Each job opens an AppSession and
 * signs in. It then drives the app with typed command lines and waits on view-model state with
 * Until before asserting, reading local data through services resolved from Mvx. Server state must
 * be in place before Isolated.Run, because the job reads it through the running server; only the
 * last test reads the Store again afterwards.
 */
using System;
using System.IO;
using System.Linq;
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Model;
using Chat.Core.ViewModels;
using ChatServer;
using User = ChatServer.User;
using Cirrious.CrossCore;
using Xunit;

namespace Chat.Host.Tests
{
    // The contact jobs: address book, contact picker searches, contact card, company directory, invitations.
    public class ContactTests : IClassFixture<ServerFixture>
    {
        /// <summary>
        /// Shared by every account Add registers; the jobs receive it to sign in.
        /// </summary>
        private const string Password = "Secret123!";
        private readonly ServerFixture _server;
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own app data folder
        /// under the fixture's root and starts with no local database.
        /// </summary>
        private readonly string _data;
        /// <summary>
        /// Random for each instance: eight hex characters followed by ".example". Organization keys
        /// its organisation to it, and accounts added at this domain are the ones the jobs expect
        /// inside that organisation, so tests sharing the fixture do not meet each other's members.
        /// </summary>
        private readonly string _domain = Guid.NewGuid().ToString("N").Substring(0, 8) + ".example";

        public ContactTests(ServerFixture server)
        {
            _server = server;
            _data = Path.Combine(server.DataRoot, Guid.NewGuid().ToString("N"));
        }

        private Store Store
        {
            get { return _server.Server.Store; }
        }

        private int Port
        {
            get { return _server.Server.Port; }
        }

        // A complete account: first name, a unique last name, the phone given (else a random one), e-mail at the domain given.
        private User Add(string first, string domain, string phone)
        {
            // The lower-cased first name plus eight hex characters. It is used as user name,
            // e-mail local part and last name, which is why the jobs can pick a contact out by
            // LastName.
            var name = first.ToLowerInvariant() + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Register hands back a token, and UserOf turns it into the stored user so the profile
            // can be filled in.
            var result = Store.Register(new RegisterUserRequest
            {
                username = name, email = name + "@" + domain, password = Password, confirmed_password = Password,
                security_question = "first_pet", security_answer = "Rex"
            });
            var user = Store.UserOf(result.token);
            // Without a phone, "+1303" is followed by seven digits from Next(1000000, 9999999).
            // The area code differs from the +1202555 numbers the jobs look for, so a random
            // number never matches them.
            Store.UpdateProfile(user, new PasswordAndQuestionProfileDataUpload { first_name = first, last_name = name, phone = phone ?? "+1303" + Random.Shared.Next(1000000, 9999999) });
            return user;
        }

        private Store.Organization Organization(bool directory, bool closedNetwork)
        {
            // The flags set whether the organisation shows a directory and whether it is a closed
            // network. Its id and name both come from this instance's domain.
            return Store.AddOrganization(new OrganizationData { id = _domain, name = "Org " + _domain, directory_enabled = directory, closed_network = closedNetwork }, _domain);
        }

        [Fact]
        public void AddressBookSyncMatchesHashesAndMergesIntoLocalContacts()
        {
            // Bob's phone is the number the job's "Bobby Book" line carries with dashes, so the
            // address-book sync must normalise it to match. Ann's number matches no line.
            var bob = Add("Bob", "example.com", "+12025550101");
            var ann = Add("Ann", "example.com", "+12025550100");
            // Bob's id and server last name let the job check that the local contact took the
            // server's name rather than "Book".
            Isolated.Run("ContactAddressBookSync", _data, Port, ann.UserName, Password, bob.Id, bob.LastName);
        }

        [Fact]
        public void PickerSyncsOrganisationContactsAndFindsByEmailOrValidPhone()
        {
            // An open organisation without a directory. Olga and Ann share its domain, so Olga
            // arrives through the organisation contact sync, while Bob and Cid, outside it, can
            // only be found by search.
            Organization(false, false);
            var olga = Add("Olga", _domain, null);
            var bob = Add("Bob", "example.com", "+12025550111");
            var cid = Add("Cid", "example.com", "+12025550112");
            var ann = Add("Ann", _domain, null);
            // Bob's e-mail is passed in upper case, so the lookup has to match it regardless of
            // case.
            Isolated.Run("ContactPickerSearch", _data, Port, ann.UserName, Password, olga.Id, bob.Email.ToUpperInvariant(), bob.Id, cid.Id);
        }

        [Fact]
        public void ContactCardShowsDetailsAndStartsAChat()
        {
            var bob = Add("Bob", "example.com", "+12025550121");
            // A second profile update adds the title and location the contact card must show.
            Store.UpdateProfile(bob, new PasswordAndQuestionProfileDataUpload { title = "Nurse", location = "Ward 3" });
            var ann = Add("Ann", "example.com", null);
            Isolated.Run("ContactCard", _data, Port, ann.UserName, Password, bob.Id);
        }

        [Fact]
        public void DirectoryPagesSearchesOpensAProfileChatsAndAddsToAGroup()
        {
            // Directory on, open network.
            var org = Organization(true, false);
            var bob = Add("Bob", _domain, null);
            var ann = Add("Ann", _domain, null);
            // Group 1 has no parent and is the only top-level group; group 2 sits under it.
            org.Groups.Add(new Store.DirectoryGroupEntry { group_id = 1, group_name = "Wards" });
            org.Groups.Add(new Store.DirectoryGroupEntry { group_id = 2, group_parent_id = 1, group_name = "Ward 3" });
            // 55 filler contacts with ids 101 to 155, all in group 1. With Bob that makes 56, more
            // than the 50 the job expects on a first page, so a second page is needed.
            for (int i = 1; i <= 55; i++)
                org.Contacts.Add(new Store.DirectoryContactEntry { eb_contact_id = 100 + i, first_name = "Nurse", last_name = "N" + i, email = "n" + i + "@elsewhere.example", groups = new long[] { 1 } });
            // Bob's e-mail ties this entry to his account, so the directory contact reports his
            // user id and counts as registered. Id 7 is the one the job opens, and "Zed" is the
            // job's search term.
            org.Contacts.Add(new Store.DirectoryContactEntry { eb_contact_id = 7, first_name = "Bob", last_name = "Zed", email = bob.Email, groups = new long[] { 1, 2 } });
            Isolated.Run("ContactDirectory", _data, Port, ann.UserName, Password, bob.Id);
        }

        [Fact]
        public void InvitesByEmailOrSmsAndSaysWhenThereIsNoAddress()
        {
            var ann = Add("Ann", "example.com", null);
            // false means an open network, so the job expects the invitation prompts and lines.
            Isolated.Run("ContactInvite", _data, Port, ann.UserName, Password, false);
        }

        [Fact]
        public void ClosedNetworkSuppressesInvitationsAndHidesTheDirectory()
        {
            // A closed network with no directory. Ann, at its domain, is a member, and the job
            // expects no invitation at all.
            Organization(false, true);
            var ann = Add("Ann", _domain, null);
            Isolated.Run("ContactInvite", _data, Port, ann.UserName, Password, true);
        }

        [Fact]
        public void ClosedNetworkMemberFindsOnlyHisOrganisation()
        {
            // Mo is in Ann's closed organisation and Otto is outside it; the job must find Mo
            // alone.
            Organization(false, true);
            var mate = Add("Mo", _domain, null);
            var outsider = Add("Otto", "example.com", "+12025550141");
            var ann = Add("Ann", _domain, null);
            Isolated.Run("ClosedNetworkLookups", _data, Port, ann.UserName, Password, mate.Id, mate.Email, outsider.Id, outsider.Email);
        }

        [Fact]
        public void OrganisationSettingsChangedByItsAdministratorsReachTheSignedInApp()
        {
            // The directory is on at sign-in; the job then posts new settings to the server's
            // admin endpoint while Ann is signed in.
            Organization(true, false);
            var ann = Add("Ann", _domain, null);
            Isolated.Run("OrganisationSettings", _data, Port, ann.UserName, Password, _domain);
            // The Store's copy of Ann's single organisation must carry the change the job posted.
            Assert.True(Store.Account(ann.UserName).Organizations.Single().video_disabled);
        }
    }

    public static partial class Jobs
    {
        /// <summary>
        /// Three address-book lines go in: Bobby with Bob's phone, Carl with an upper-case e-mail,
        /// and Dan with neither. The statistics expect 3 records but 2 hashes, so only Bobby and
        /// Carl yield a hash, and both go up in one batch.
        /// </summary>
        public static void ContactAddressBookSync(string data, int port, string user, string password, int bobId, string bobLastName)
        {
            using (var app = new AppSession(data, port))
            {
                app.Type("addressbook Bobby Book +1-202-555-0101", "addressbook Carl Cole CARL@nowhere.example", "addressbook Dan Nobody");
                // Sign-in starts the first sync, so the lines have to be typed before it.
                SignInAs(app, user, password);
                app.Type("run SettingsVM.StatusCommand");
                var status = app.WaitFor<StatusViewModel>();
                // The first sync has to end before the forced one starts, or the statistics could
                // belong to either.
                app.Until(() => status.AddressbookSyncNormalizeFinished, "first sync");
                app.Type("run StartAddressbookSyncCommand", "run RefreshStatisticsCommand");
                // Both conditions together mark the forced sync as done; a finished normalisation
                // alone could still be left over from the first sync.
                app.Until(() => status.AddressbookSyncNormalizeFinished && !status.AddressbookSyncInProgress, "forced sync");
                Assert.Equal(3, status.AddressbookNumberOfRecords);
                Assert.Equal(2, status.AddressbookNumberOfHashes);
                Assert.Equal(2, status.AddressbookLastuploadedNumberOfHashes);
                Assert.Equal(1, status.AddressbookLastuploadedTotalBatches);

                var contacts = Mvx.Resolve<IDataService>().GetAllContacts().Result;
                var bob = contacts.Single(c => c.UserId == bobId);
                Assert.True(bob.IsRegisteredUser);
                Assert.Equal(bobLastName, bob.LastName);
                // The digest stored for Bob is Sha256Encrypt of the number without dashes, and
                // looking that digest up returns Bob.
                Assert.Contains(Settings.Sha256Encrypt("+12025550101"), bob.Digests);
                Assert.Equal(bobId, Mvx.Resolve<IDataService>().GetContactByHash(Settings.Sha256Encrypt("+12025550101")).UserId);
                var carl = contacts.Single(c => c.LastName == "Cole");
                Assert.False(carl.IsRegisteredUser);
                // Carl's e-mail is kept lower-cased.
                Assert.Equal(new[] { "carl@nowhere.example" }, carl.Emails);
            }
        }

        public static void ContactPickerSearch(string data, int port, string user, string password, int olgaId, string bobEmail, int bobId, int cidId)
        {
            using (var app = new AppSession(data, port))
            {
                SignInAs(app, user, password);
                app.Type("open ContactsPickerViewModel mode=PrivateChat");
                var picker = app.WaitFor<ContactsPickerViewModel>();
                // A null value counts as empty. Filtering only makes sense once the organisation
                // contacts have been synced.
                app.Until(() => (Settings.UserSettings.OrganizationsSyncContactsDates ?? "").Length > 0, "organisation contacts synced");
                // "Olg" is the start of Olga's first name.
                app.Type("set FilterBy Olg");
                app.Until(() => picker.ContactListForDisplay.Any(c => c.UserId == olgaId), "organisation contact listed");

                app.Type("run FindContactCommand " + bobEmail);
                app.Until(() => picker.SelectedUsers.Any(c => c.UserId == bobId), "contact found by e-mail");
                app.Type("run FindContactCommand +1 202 555 0112");
                app.Until(() => picker.SelectedUsers.Any(c => c.UserId == cidId), "contact found by phone");
                // The two searches add to the selection rather than replace it.
                Assert.Equal(2, picker.SelectedUsers.Count);
            }
        }

        public static void ContactCard(string data, int port, string user, string password, int bobId)
        {
            using (var app = new AppSession(data, port))
            {
                SignInAs(app, user, password);
                app.Type("open ContactViewModel contactId=" + bobId);
                var card = app.WaitFor<ContactViewModel>();
                // Details arrive after the screen opens, so the wait is on the title.
                app.Until(() => card.Contact != null && card.Contact.Title == "Nurse", "contact details");
                Assert.Equal("Ward 3", card.Contact.Location);
                Assert.True(card.Contact.IsRegisteredUser);
                app.Type("run ChatWith");
                app.WaitFor<ChatViewModel>();
            }
        }

        public static void ContactDirectory(string data, int port, string user, string password, int bobId)
        {
            using (var app = new AppSession(data, port))
            {
                SignInAs(app, user, password);
                var main = app.WaitFor<MainViewModel>();
                // The directory flag comes from the organisation after sign-in.
                app.Until(() => main.DirectoryEnabled, "directory shown");
                var directory = main.DirectoryVM;
                // Argument 0 lists the top level, where "Wards" is the only group.
                app.Type("run DirectoryVM.NewSearchCommand 0");
                app.Until(() => directory.DirectoryEntries.Count == 1 && directory.DirectoryEntries[0].Name == "Wards", "top groups");
                app.Type("run DirectoryVM.NewSearchCommand 1");
                // Group 1 shows its subgroup and the first 50 of its 56 contacts. LoadingMore must
                // be off before the count is trusted.
                app.Until(() => directory.DirectoryEntries.OfType<DirectoryContact>().Count() == 50 && !directory.LoadingMore, "first page");
                Assert.Equal("Ward 3", directory.DirectoryEntries.OfType<DirectoryGroup>().Single().Name);
                app.Type("run DirectoryVM.LoadMoreEntriesCommand");
                // The second page brings the remaining 6 contacts and ends with the end-of-data
                // marker.
                app.Until(() => directory.DirectoryEntries.OfType<DirectoryContact>().Count() == 56 && directory.DirectoryEntries.Last() is DirectoryEndOfData, "second page");
                var loadingShown = false;
                // Records whether LoadingMore turned on at any change from here on; the
                // or-assignment keeps a true once it has been seen.
                directory.PropertyChanged += (s, e) => loadingShown |= e.PropertyName == "LoadingMore" && directory.LoadingMore;
                // A search inside group 1 for "zed" leaves Bob Zed alone.
                app.Type("run DirectoryVM.NewSearchCommand 1 - zed");
                app.Until(() => directory.DirectoryEntries.OfType<DirectoryContact>().Count() == 1, "search");
                Assert.True(loadingShown, "a search after the second page shows the loading indicator");
                Assert.Equal(bobId, directory.DirectoryEntries.OfType<DirectoryContact>().Single().SmId);

                // The selected directory contact carries into a new picker in group mode.
                app.Type("run DirectoryVM.SelectionChangedCommand " + bobId, "run DirectoryVM.CreateGroupCommand");
                var picker = app.WaitFor<ContactsPickerViewModel>();
                Assert.True(picker.IsGroupChat);
                app.Until(() => picker.SelectedUsers.Any(c => c.UserId == bobId), "directory selection in the new group");
                app.Type("back");
                app.Until(() => app.Host.Presenter.Current is MainViewModel, "main again");

                // 7 is the directory contact id of Bob's entry.
                app.Type("run DirectoryVM.ShowDirectoryContactProfileCommand 7");
                var profile = app.WaitFor<DirectoryProfileViewModel>();
                app.Until(() => profile.DirectoryContact != null && profile.DirectoryContact.IsRegisteredUser, "profile");
                Assert.Equal("Bob Zed", profile.DirectoryContact.Name);
                app.Type("run ChatWith");
                // Top answers any prompt over the chat until the chat itself is on top.
                Top<ChatViewModel>(app);
                app.Type("back");
                app.Until(() => app.Host.Presenter.Current is MainViewModel, "main again, the directory's screen");
            }
        }

        // The member of a closed network: the address book, find by e-mail and contact by id give his organisation's members alone.
        public static void ClosedNetworkLookups(string data, int port, string user, string password, int mateId, string mateEmail, int outsiderId, string outsiderEmail)
        {
            using (var app = new AppSession(data, port))
            {
                // Both lines go in before sign-in so that the first sync carries them.
                app.Type("addressbook Otto Out " + outsiderEmail, "addressbook Mo Mate " + mateEmail);
                SignInAs(app, user, password);
                app.Until(() => Mvx.Resolve<IChatService>().AddressbookSyncNormalizeFinished, "address book synced");
                // Only the organisation mate becomes a registered contact; the outsider's line
                // stays unmatched.
                Assert.Equal(new[] { mateId }, Mvx.Resolve<IDataService>().GetAllContacts().Result.Where(c => c.IsRegisteredUser).Select(c => c.UserId));
                app.Type("open ContactsPickerViewModel mode=PrivateChat");
                var picker = app.WaitFor<ContactsPickerViewModel>();
                app.Type("run FindContactCommand " + outsiderEmail);
                // Waiting for Busy to clear keeps the two searches apart, so the final selection
                // shows what each one gave.
                app.Until(() => !picker.Busy, "search of the outsider");
                app.Type("run FindContactCommand " + mateEmail);
                app.Until(() => picker.SelectedUsers.Count > 0, "search of the member");
                Assert.Equal(new[] { mateId }, picker.SelectedUsers.Select(c => c.UserId));
                // Fetching by id gives nothing for the outsider and a contact for the mate.
                Assert.Null(Mvx.Resolve<IChatService>().GetContactAsync(outsiderId).Result);
                Assert.NotNull(Mvx.Resolve<IChatService>().GetContactAsync(mateId).Result);
            }
        }

        // The administrators turn the directory and video calls off while the member is signed in.
        public static void OrganisationSettings(string data, int port, string user, string password, string organisation)
        {
            using (var app = new AppSession(data, port))
            {
                // SignInAs hands back the main view model.
                var main = SignInAs(app, user, password);
                app.Until(() => main.DirectoryEnabled && main.VideoCallEnabled, "the organisation's settings at sign-in");
                using (var web = new System.Net.Http.HttpClient())
                    Assert.Equal(System.Net.HttpStatusCode.NoContent, web.PostAsync("https://127.0.0.1:" + port + "/admin/organizations/" + organisation + "/settings", new System.Net.Http.StringContent("{\"directory_enabled\":false,\"video_disabled\":true}")).Result.StatusCode);
                // The running app must pick the change up without a new sign-in, on the main
                // screen and in the logged-in user alike.
                app.Until(() => !main.DirectoryEnabled && !main.VideoCallEnabled && Settings.LoggedUser.VideoCallDisabled, "the new settings on the running app");
            }
        }

        public static void ContactInvite(string data, int port, string user, string password, bool closedNetwork)
        {
            using (var app = new AppSession(data, port))
            {
                var invites = new System.Collections.Generic.List<string>();
                // Collects every terminal line that starts with "[would send". The handler and the
                // final read share the list, so both take its lock.
                app.Host.Terminal.LineWritten += line => { lock (invites) if (line.StartsWith("[would send")) invites.Add(line); };
                // Carl has both an e-mail and a phone; Dan has neither.
                app.Type("addressbook Carl Cole carl@nowhere.example +1-202-555-0131", "addressbook Dan Nobody");
                SignInAs(app, user, password);
                Assert.Equal(closedNetwork, Settings.LoggedUser.ClosedNetworkEnabled);
                // The directory stays off in both cases.
                Assert.False(app.WaitFor<MainViewModel>().DirectoryEnabled);
                app.Until(() => Mvx.Resolve<IChatService>().AddressbookSyncNormalizeFinished, "address book synced");
                // ChangeShowPhoneBookContacts switches the picker to address-book contacts, of
                // which there are the two typed.
                app.Type("open ContactsPickerViewModel mode=PrivateChat", "run ChangeShowPhoneBookContacts");
                var picker = app.WaitFor<ContactsPickerViewModel>();
                app.Until(() => picker.ContactListForDisplay.Count == 2, "address book contacts");
                if (!closedNetwork)
                {
                    // The list order is not fixed, so Carl's index is looked up. With two entries,
                    // 1 - carl is Dan's index.
                    var carl = picker.ContactListForDisplay.FindIndex(c => c.LastName == "Cole");
                    app.Type("run ChooseContact ContactListForDisplay[" + carl + "]");
                    app.WaitForLine("[Invite] Invite Carl Cole by e-mail?");
                    // Declining the e-mail invitation falls back to an SMS to Carl's normalised
                    // phone.
                    app.Type("n");
                    app.WaitForLine("[would send SMS] to +12025550131: ");
                    app.Type("run ChooseContact ContactListForDisplay[" + (1 - carl) + "]");
                    // Dan has nothing to invite him by, so only an information line appears.
                    app.WaitForLine("[Information] Dan Nobody has no email associated.");
                }

                // "202-555-01xx" is neither a valid phone nor an e-mail and yields no invitation;
                // the unknown address yields an e-mail invitation.
                app.Type("run FindContactCommand 202-555-01xx", "run FindContactCommand nobody@nowhere.example");
                app.Until(() => !picker.Busy, "e-mail search");
                // An unknown but valid number yields an SMS invitation.
                app.Type("run FindContactCommand +1 202 555 0199");
                app.Until(() => !picker.Busy, "phone search");
                // Each collected line is cut at its first colon or comma, leaving only the kind
                // and the address, in the order sent. A closed network must produce none.
                lock (invites)
                    Assert.Equal(closedNetwork ? new string[0] : new[] { "[would send SMS] to +12025550131", "[would send e-mail] to nobody@nowhere.example", "[would send SMS] to +12025550199" },
                        invites.Select(l => l.Split(new[] { ':', ',' })[0]));
            }
        }
    }
}
