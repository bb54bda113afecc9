/*
 * Tests for the model's rules: converting server groups, paging and merging messages, reading and
 * writing organization strings, building profile uploads and merges, a caching store, and a queue.
 * The constructor runs before every test. It gives Settings.Instance a fresh fake holding empty
 * user and app settings and registers the shared device fake. Tests that load messages register
 * fake chat and data services in Mvx, then wait on an event or poll for the background work those
 * services start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;
using Cirrious.CrossCore;
using Xunit;

namespace Chat.Core.Tests
{
    public class ModelRuleTests
    {
        public ModelRuleTests()
        {
            Settings.Instance = Fake<ISettingsService>.Create(("UserSettings", new UserSettings()), ("AppSettings", new AppSettings()));
            Doubles.RegisterDevice();
        }

        /// <summary>
        /// Builds a server group with id 9, members 3 and 4 and no messages. Only the status and
        /// the encrypted key vary between tests.
        /// </summary>
        static GroupResponse ServerGroup(string status, string key)
        {
            return new GroupResponse
            {
                id = 9, name = "Team", type = "Private", shared_key = key, status = status,
                members = new[] { new MemberResponse { user_id = 3 }, new MemberResponse { user_id = 4 } },
                messages = new ReceivedMessage[0]
            };
        }

        [Theory]
        [InlineData("Public", ThreadType.Public)]
        [InlineData("Private", ThreadType.Private)]
        [InlineData("Notification", ThreadType.Notification)]
        [InlineData("public", ThreadType.Unknown)]
        public void ConvertThreadType_IsCaseSensitive(string type, ThreadType expected)
        {
            // Only the exact capitalised names map, so "public" becomes Unknown.
            Assert.Equal(expected, GroupExtensions.ConvertThreadType(type));
        }

        /// <summary>
        /// "LOCKED" is expected to give Locked, and key "k" goes through RsaDecrypt to "dec:k". An
        /// unknown status gives Open, and a key whose decryption throws ("bad") is kept as
        /// received.
        /// </summary>
        [Theory]
        [InlineData("LOCKED", "k", GroupStatus.Locked, "dec:k")]
        [InlineData("weird", "bad", GroupStatus.Open, "bad")]
        public void GroupConvert_DecryptsKeyJoinsMembersParsesStatus(string status, string key, GroupStatus expected, string sharedKey)
        {
            var group = ServerGroup(status, key).Convert();

            Assert.Equal((9, "Team", ThreadType.Private, expected, sharedKey), (group.Id, group.Name, group.ThreadType, group.Status, group.SharedKey));
            // Member ids are joined with commas, and every member carries the group's id.
            Assert.Equal("3,4", group.MembersString);
            Assert.Equal(new[] { 3, 4 }, group.Members.Select(m => m.UserId));
            Assert.All(group.Members, m => Assert.Equal(9, m.GroupId));
        }

        /// <summary>
        /// Unlike Convert, this update expects only lower-case "locked" to give Locked, while
        /// "Locked" gives Open.
        /// </summary>
        [Theory]
        [InlineData("locked", GroupStatus.Locked)]
        [InlineData("Locked", GroupStatus.Open)]
        public void UpdateFromServerData_RefreshesGroupAndKeepsItsKey(string status, GroupStatus expected)
        {
            // The group starts Locked, with key "mine" and member 1, so each asserted field shows
            // whether it was replaced.
            var group = new Group { Id = 9, Name = "Old", SharedKey = "mine", Status = GroupStatus.Locked, MembersString = "1" };
            group.Members.Add(new GroupMember { GroupId = 9, UserId = 1 });

            var updated = group.UpdateFromServerData(ServerGroup(status, "k"));

            // The same instance comes back. Name, status and members follow the server, but
            // SharedKey stays "mine" instead of taking the server's "k".
            Assert.Same(group, updated);
            Assert.Equal(("Team", "mine", expected, "3,4"), (group.Name, group.SharedKey, group.Status, group.MembersString));
            Assert.Equal(new[] { 3, 4 }, group.Members.Select(m => m.UserId));
        }

        [Fact]
        public void StartPreviousMessagesFetch_StoresTheEndOfTheServerHistory()
        {
            // The event is set when UpsertGroup receives the group with MoreMessagesOnServer
            // turned false after the server answers with total_pages 0. The fetch runs in the
            // background, so the test waits up to five seconds.
            var stored = new ManualResetEventSlim();
            Mvx.RegisterSingleton<IChatService>(Fake<IChatService>.Create(("GetMessagesAsync", (Func<int, int, int, double, Task<MessageResult>>)((id, page, perPage, before) =>
                Task.FromResult(new MessageResult(new ReceivedMessage[0], new PageInfo { total_pages = 0 }))))));
            Mvx.RegisterSingleton<IDataService>(Fake<IDataService>.Create(("GetFirstMessage", new Message { SentAt = 5 }), ("GetGroupMessages", new List<Message>()),
                ("UpsertGroup", (Func<Group, Group>)(g => { if (!g.MoreMessagesOnServer) stored.Set(); return g; }))));

            new Group { Id = 9, MoreMessagesOnServer = true }.StartPreviousMessagesFetch();

            Assert.True(stored.Wait(5000));
        }

        // A copy of the group read before its page load found the start of the history (a stored row, fresh server data) does not start another load.
        [Fact]
        public void Update_KeepsTheGroupsOwnEndOfServerHistory()
        {
            var group = new Group { Id = 9, MoreMessagesOnServer = false };

            group.Update(new Group { Id = 9, MoreMessagesOnServer = true });

            Assert.False(group.MoreMessagesOnServer);
        }

        // A chat of 131 stored messages, the last sent from the picker before the chat opened, pages back to its first message once, under one group-created row,
        // though the server's empty answer comes while older rows are still only in the database.
        [Fact]
        public void StartMessagesLoad_PagesTheStoredHistoryOnceUnderOneGroupCreatedRow()
        {
            var group = new Group { Id = 9 };
            // 131 stored rows, with SentAt from 1001 to 1131. GetGroupMessages serves them by
            // offset and limit, and each read returns fresh copies through CreateNew.
            var stored = Enumerable.Range(1, 131).Select(i => new Message { Id = "m" + i, GroupId = 9, Group = group, SentAt = 1000 + i }).ToList();
            Mvx.RegisterSingleton<IChatService>(Fake<IChatService>.Create(("GetMessagesAsync", (Func<int, int, int, double, Task<MessageResult>>)((id, page, perPage, before) =>
                Task.FromResult(new MessageResult(new ReceivedMessage[0], new PageInfo { total_pages = 0 }))))));
            Mvx.RegisterSingleton<IDataService>(Fake<IDataService>.Create(("GetMessageCount", stored.Count), ("GetFirstMessage", stored[0]),
                ("GetGroupMessages", (Func<int, double?, int, int, List<Message>>)((id, deletedAt, offset, limit) => stored.Skip(offset).Take(limit).Select(m => m.CreateNew()).ToList()))));

            // The newest stored message arrives before any load, marked true, as a send made
            // before the chat opened.
            group.UpdateMessage(new MessageReceivedMessage(this, stored[130], true));
            group.StartMessagesLoad();
            // Loading runs in the background, so the loop polls up to 50 times at 100 ms. Each
            // round asks for an earlier page until a GroupCreatedMessage heads the list.
            for (var i = 0; i < 50 && !(group.Messages.FirstOrDefault() is GroupCreatedMessage); i++)
            {
                Thread.Sleep(100);
                group.StartPreviousMessagesFetch();
            }

            // All 131 ids must appear once and in stored order. This shows that repeated fetch
            // requests skip no page and load none twice, and that the message added early is not
            // duplicated.
            Assert.Equal(stored.Select(m => m.Id), group.Messages.Where(m => m.IsUserMessage).Select(m => m.Id));
            Assert.IsType<GroupCreatedMessage>(group.Messages[0]);
        }

        // The server's final copy of a sent message, with a later time, takes the pending copy's place; a pending copy after it changes nothing.
        [Fact]
        public async Task UpdateMessage_FinalCopyWithLaterTimeReplacesThePendingOne()
        {
            var group = new Group { Id = 9 };
            // Sets the private _isActive flag by reflection, so the group runs as an active chat
            // in this test.
            typeof(Group).GetField("_isActive", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(group, true);
            // Every copy uses the id "m", so the group has to treat them as one message.
            Func<MessageState, double, Message> copy = (state, sentAt) => new Message { Id = "m", GroupId = 9, Group = group, State = state, SentAt = sentAt };

            group.UpdateMessage(new MessageReceivedMessage(this, copy(MessageState.Pending, 1), true));
            // The later updates run on a pool thread, after the first pending copy.
            await Task.Run(() =>
            {
                group.UpdateMessage(new MessageReceivedMessage(this, copy(MessageState.Finished, 2), false));
                group.UpdateMessage(new MessageReceivedMessage(this, copy(MessageState.Pending, 1), false));
            });

            // One message remains, with the final copy's time 2 and Finished state. The pending
            // copy at time 1 that came after it is ignored.
            Assert.Equal((2.0, MessageState.Finished), (group.Messages.Single().SentAt, group.Messages.Single().State));
        }

        /// <summary>
        /// Stored organizations are '|'-separated: id, name, timeout, retention, then flags. The
        /// seventh field sets video_disabled, an eighth sets closed_network and a ninth sets
        /// photo_access. With only three fields, even the 5 is not read and every asserted value
        /// stays zero or false.
        /// </summary>
        [Theory]
        [InlineData("1|A|5|30|True|False|True", 5, 30, true, false, false)]
        [InlineData("1|A|5|30|False|False|False|True", 5, 30, false, true, false)]
        [InlineData("1|A|5|30|False|False|False|False|True", 5, 30, false, false, true)]
        [InlineData("1|A|5", 0, 0, false, false, false)]
        public void ToOrganization_ReadsSevenToNineFields(string stored, int timeout, int retention, bool video, bool closed, bool photo)
        {
            var org = stored.ToOrganization();

            Assert.Equal((timeout, retention, video, closed, photo), (org.client_passcode_timeout_in_minutes, org.client_retention_policy, org.video_disabled, org.closed_network, org.photo_access));
        }

        [Fact]
        public void OrganizationsDbString_RoundTrips()
        {
            var orgs = new[]
            {
                new OrganizationData { id = "1", name = "A", client_passcode_timeout_in_minutes = 5, client_retention_policy = 30, client_passcode = true, photo_access = true },
                new OrganizationData { id = "2", name = "B", directory_enabled = true, video_disabled = true, closed_network = true },
                new OrganizationData { id = "3", name = "", client_retention_policy = 7, closed_network = true },
            };

            // Extra ';' separators are added before, after and doubled, and exactly three
            // organizations must still come back, so empty entries are skipped. The empty name of
            // the third survives.
            var read = (";" + orgs.ToOrganizationsDBString() + ";;").ToOrganizations();

            Assert.Equal(3, read.Length);
            Assert.Equal(("3", "", 7, true), (read[2].id, read[2].name, read[2].client_retention_policy, read[2].closed_network));
            Assert.Equal(("1", "A", 5, 30, true, true), (read[0].id, read[0].name, read[0].client_passcode_timeout_in_minutes, read[0].client_retention_policy, read[0].client_passcode, read[0].photo_access));
            Assert.True(read[1].directory_enabled && read[1].video_disabled && read[1].closed_network && !read[1].client_passcode);
            // A null string gives an empty array, while an empty array gives null rather than an
            // empty string.
            Assert.Empty(((string)null).ToOrganizations());
            Assert.Null(new OrganizationData[0].ToOrganizationsDBString());
        }

        /// <summary>
        /// A password and an answered security question each change the upload type. A question key
        /// of SecurityQuestionNotApplicable counts as no question, even with an answer.
        /// </summary>
        [Theory]
        [InlineData("secret12", "pet", "Rex", "PasswordAndQuestionProfileDataUpload")]
        [InlineData(null, "pet", "Rex", "QuestionProfileDataUpload")]
        [InlineData("secret12", "pet", null, "PasswordProfileDataUpload")]
        [InlineData(null, "pet", null, "ProfileDataUpload")]
        [InlineData(null, Profile.SecurityQuestionNotApplicable, "Rex", "ProfileDataUpload")]
        public void ConvertToUpload_PicksFormByWhatChanged(string password, string key, string answer, string form)
        {
            var profile = new Profile { UserId = 4, FirstName = "Jo", Password = password, SecurityQuestionKey = key };
            // SecurityAnswer is set only when the row gives one, so null rows leave the answer as
            // the profile holds it.
            if (answer != null) profile.SecurityAnswer = answer;

            var upload = profile.ConvertToUpload();

            Assert.Equal(form, upload.GetType().Name);
            Assert.Equal((4, "Jo"), (upload.id, upload.first_name));
        }

        [Fact]
        public void MergeProfiles_FillsOnlyEmptyFieldsOfSecond()
        {
            var saved = new Profile { FirstName = "John", LastName = "Smith", Phone = "+15551234567", Url = "pic", SavedSecurityAnswer = new SecurityAnswer { key = "pet", answer = "Rex" } };
            var fetched = new Profile { LastName = "Doe", Phone = "+1", Url = "", SavedSecurityAnswer = new SecurityAnswer { key = "pet", answer = "" } };

            // Empty fields of the fetched profile are filled from the saved one. FirstName, Url
            // and the answer come from saved, LastName "Doe" stays, and Phone "+1" is expected to
            // count as empty and take the saved number.
            var merged = ProfileExtensions.MergeProfiles(saved, fetched);

            Assert.Same(fetched, merged);
            Assert.Equal(("John", "Doe", "+15551234567", "pic", "Rex"), (merged.FirstName, merged.LastName, merged.Phone, merged.Url, merged.SecurityAnswer));
            // A null first profile returns the second profile as is.
            Assert.Same(fetched, ProfileExtensions.MergeProfiles(null, fetched));
            var blank = new Profile { Phone = "+1", SavedSecurityAnswer = new SecurityAnswer { key = "pet", answer = " " } };
            // The second profile already holds "Rex", so the first profile's blank answer of one
            // space does not replace it.
            Assert.Equal("Rex", ProfileExtensions.MergeProfiles(blank, merged).SecurityAnswer);
        }

        [Fact]
        public void DeepCopy_AnswerEditedOnTheCopyLeavesTheOriginal()
        {
            var profile = new Profile { SavedSecurityAnswer = new SecurityAnswer { key = "pet", answer = "Rex" } };

            // The copy must own its SavedSecurityAnswer, because sharing that object would change
            // the original's answer too.
            profile.DeepCopy().SecurityAnswer = "Max";

            Assert.Equal("Rex", profile.SecurityAnswer);
        }

        /// <summary>
        /// With an EBLogin login, a missing phone or question key means signup. SSOLogin and
        /// Unknown skip the question check.
        /// </summary>
        [Theory]
        [InlineData("Jo", "+15551234567", "pet", LoginScreenType.EBLogin, false)]
        [InlineData("Jo", "", "pet", LoginScreenType.EBLogin, true)]
        [InlineData("Jo", "+15551234567", null, LoginScreenType.EBLogin, true)]
        [InlineData("Jo", "+15551234567", null, LoginScreenType.SSOLogin, false)]
        [InlineData("Jo", "+15551234567", null, LoginScreenType.Unknown, false)]
        public void ShouldGoToSignup_WhenProfileIncomplete(string firstName, string phone, string key, LoginScreenType login, bool expected)
        {
            // The fake settings store LoginType in their Values, and each test's constructor
            // builds a fresh fake, so it starts unset every time.
            Settings.Instance.LoginType = login;
            var profile = new Profile { FirstName = firstName, LastName = "Doe", Phone = phone, SecurityQuestionKey = key };

            Assert.Equal(expected, profile.ShouldGoToSignup());
            // A null profile is expected to give false.
            Assert.False(((Profile)null).ShouldGoToSignup());
        }

        [Fact]
        public void GenericStore_FailedFetchLetsTheNextCallerFetchAgain()
        {
            var calls = 0;
            // calls counts fetches, so only the first throws. The second delegate returns null.
            var store = new Chat.Core.Services.GenericStoreService<int, Contact>(100,
                id => ++calls == 1 ? throw new InvalidOperationException("offline") : new Contact { UserId = id }, id => null);

            Assert.Throws<InvalidOperationException>(() => store.GetStoreData(5));
            // The second caller runs on another thread and must get the fetched contact rather
            // than wait forever on the fetch that failed.
            var next = Task.Run(() => store.GetStoreData(5));

            Assert.True(next.Wait(5000), "the second caller waits for a fetch that ended");
            Assert.Equal(5, next.Result.UserId);
        }

        [Fact]
        public void ListQueue_OnlyQueuesAndIsFifo()
        {
            var queue = new ListQueue<string>();
            queue.Enqueue("a");
            queue.Enqueue("b");

            // Add and Insert throw, so items enter only through Enqueue, and they leave in the
            // order they came. Dequeue and Peek on an empty queue return null instead of throwing.
            Assert.Throws<NotSupportedException>(() => queue.Add("c"));
            Assert.Throws<NotSupportedException>(() => queue.Insert(0, "c"));
            Assert.Equal("a", queue.Peek());
            Assert.Equal("a", queue.Dequeue());
            Assert.Equal("b", queue.Dequeue());
            Assert.Null(queue.Dequeue());
            Assert.Null(queue.Peek());
        }
    }
}
