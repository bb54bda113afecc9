/*
 * Runs the conversation scenarios end to end. Each test in ConversationTests builds users, groups
 * and encrypted messages on the in-process Store, then calls Isolated.Run with a job name from
 * Jobs and the app data folder. The job opens the app on the session stored in that folder through
 * SignedIn, and moves between screens with Top and BackToMain. It acts as the other user by
 * calling the peer function Driver returns, which writes to or reads from the Store. Driver,
 * SentMedia and SendMedia encrypt and decrypt with the group key and recognise media by comparing
 * bytes with the files File wrote. Several tests run a second job on the same folder to check what
 * survives a restart.
 */
using System;
using System.Linq;
using System.Text;
using Chat.Core.Helpers;
using Chat.Core.Model;
using Chat.Core.ViewModels;
using ChatServer;
using User = ChatServer.User;
using Xunit;

namespace Chat.Host.Tests
{
    // The conversation jobs as a user runs them; the other user is driven through the server (peer lines).
    public static partial class Jobs
    {
        // Signs in on the stored session and answers the passcode prompt.
        private static AppSession SignedIn(string data, int port)
        {
            // No credentials are typed; the session already stored in the data folder has to bring
            // the app to the main screen.
            var app = new AppSession(data, port);
            app.WaitFor<MainViewModel>();
            // Waits at most two seconds; null means no passcode was asked for.
            var passcode = (PasscodeViewModel)app.WaitFor("PasscodeViewModel", TimeSpan.FromSeconds(2));
            if (passcode != null)
            {
                // At most two rounds of 1, 2, 3, 4: the first round may only move to the second
                // step of setting up a passcode, and the second round confirms it.
                for (int i = 0; i < 2 && !(app.Host.Presenter.Current is MainViewModel); i++)
                {
                    app.Type("run EnterKeyCommand 1", "run EnterKeyCommand 2", "run EnterKeyCommand 3", "run EnterKeyCommand 4");
                    app.Until(() => app.Host.Presenter.Current is MainViewModel || passcode.IsSecondStepConfigure, "passcode step");
                }
                app.Until(() => app.Host.Presenter.Current is MainViewModel, "main after the passcode");
            }
            return app;
        }

        // The screen on top once it is of type T.
        private static T Top<T>(AppSession app) where T : class
        {
            // Loops because more than one prompt may stand over the wanted screen; each prompt is
            // answered Yes and the wait starts again.
            while (true)
            {
                // Until returns as soon as T is on top or PushPrompt<T> reports a prompt.
                app.Until(() => app.Host.Presenter.Current is T || app.PushPrompt<T>(), "screen " + typeof(T).Name + " on top");
                if (app.Host.Presenter.Current is T)
                    return (T)(object)app.Host.Presenter.Current;
                // Answers the prompt with Yes; the PushPrompt job checks that this answer is kept
                // for later starts.
                app.Type("run YesCommand");
            }
        }

        private static void BackToMain(AppSession app)
        {
            // At most five steps back, each one waiting for the screen to change so the next
            // "back" is not typed into the same screen. The assert fails if main was not reached.
            for (int i = 0; i < 5 && !(app.Host.Presenter.Current is MainViewModel); i++)
            {
                var before = app.Host.Presenter.Current;
                app.Type("back");
                app.Until(() => app.Host.Presenter.Current != before, "previous screen");
            }
            Assert.IsType<MainViewModel>(app.Host.Presenter.Current);
        }

        public static void ChatOneToOne(string data, int port, Func<string, string> peer)
        {
            using (var app = SignedIn(data, port))
            {
                var main = app.WaitFor<MainViewModel>();
                // The three messages sent before the run are still unread.
                app.Until(() => main.ThreadsVM.Threads.Count == 1 && main.ThreadsVM.Threads[0].UnreadCount == 3, "thread with 3 unread");
                Assert.Equal("hello 3", main.ThreadsVM.Threads[0].LastMessage.Body);
                app.Type("run ThreadsVM.ShowThreadCommand ThreadsVM.Threads[0]");
                var chat = Top<ChatViewModel>(app);
                app.Until(() => chat.Messages.Count(m => m.Body != null && m.Body.StartsWith("hello")) == 3, "3 messages");
                // Opening the chat must set the app user's read time on the server; "0" is what
                // the Driver returns while it is unset.
                app.Until(() => peer("read_at") != "0", "own read state on the server");
                app.Type("run GotoMessageInfo Messages[" + chat.Messages.ToList().FindIndex(m => m.Body == "hello 3") + "]");
                var sender = Top<MessageViewModel>(app);
                // The info for a message the peer sent lists one viewer, the sender itself.
                app.Until(() => sender.SeenList.Count == 1, "the sender has seen its own message");
                app.Type("back");

                // The peer's typing and its next message are pushed while the chat is open.
                peer("typing");
                app.Until(() => chat.TypingIndicator, "typing indicator");
                peer("send hello 4");
                app.Until(() => chat.Messages.Any(m => m.Body == "hello 4"), "message received");
                app.Type("run GotoMessageInfo Messages[" + chat.Messages.ToList().FindIndex(m => m.Body == "hello 4") + "]");
                var live = Top<MessageViewModel>(app);
                // A message that arrives while the chat is open must get the same seen entry as
                // one loaded with the history.
                app.Until(() => live.SeenList.Count == 1, "the sender has seen the message it sent while the chat was open");
                app.Type("back");

                app.Type("set ChatLine hi there", "run SendChatLineCommand");
                // "last" decrypts the app user's last message with the group key, so a match shows
                // that the key was used for the upload.
                app.Until(() => peer("last") == "hi there", "message on the server, encrypted with the group key");
                // The peer marks the group read, which must turn the message's status to seen by
                // everyone.
                peer("read");
                app.Until(() => chat.Messages.Any(m => m.Body == "hi there" && m.SeenStatus == MessageSeenStatus.SeenByEveryone), "seen by the peer");
                app.Type("run GotoMessageInfo Messages[" + chat.Messages.ToList().FindIndex(m => m.Body == "hi there") + "]");
                var info = Top<MessageViewModel>(app);
                // With one other member, that means one viewer and nobody left unseen.
                app.Until(() => info.SeenList.Count == 1 && info.NotSeenList.Count == 0, "who has seen it");
            }
        }
        // The next start takes the read times from the server: a conversation whose last message is the user's own is read.
        public static void OwnLastMessageRead(string data, int port)
        {
            // Runs after ChatOneToOne on the same folder. The thread's last message is the app
            // user's "hi there", so its unread count must be 0 after the restart.
            using (var app = SignedIn(data, port))
            {
                var main = app.WaitFor<MainViewModel>();
                app.Until(() => main.ThreadsVM.Threads.Count == 1 && main.ThreadsVM.Threads[0].LastMessage.Body == "hi there" && main.ThreadsVM.Threads[0].UnreadCount == 0, "own last message counts as read");
            }
        }
        public static void GroupChat(string data, int port, Func<string, string> peer)
        {
            using (var app = SignedIn(data, port))
            {
                var main = app.WaitFor<MainViewModel>();
                // The group holds 130 messages; the first load shows the newest but not m1.
                app.Until(() => main.ThreadsVM.Threads.Count == 1 && main.ThreadsVM.Threads[0].UnreadCount > 0, "group thread");
                app.Type("run ThreadsVM.ShowThreadCommand ThreadsVM.Threads[0]");
                var chat = Top<GroupChatViewModel>(app);
                app.Until(() => chat.Messages.Any(m => m.Body == "m130"), "newest message");
                Assert.DoesNotContain(chat.Messages, m => m.Body == "m1");
                var counts = new System.Collections.Generic.List<int>();
                // Up to 20 page requests, 300 ms apart, until m1 is loaded. counts records the
                // list size before each request, for the failure message.
                for (int i = 0; i < 20 && !chat.Messages.Any(m => m.Body == "m1"); i++)
                {
                    counts.Add(chat.Messages.Count);
                    app.Type("run FetchPreviousMessagesCommand");
                    System.Threading.Thread.Sleep(300);
                }
                Assert.True(chat.Messages.Any(m => m.Body == "m1"), string.Join(",", counts) + " " + string.Join(",", chat.Messages.Select(m => m.Body)));
                // The user messages must be exactly m1 to m130 in order, so paging left neither a
                // gap nor a duplicate.
                Assert.Equal(Enumerable.Range(1, 130).Select(i => "m" + i), chat.Messages.Where(m => m.IsUserMessage).Select(m => m.Body));

                // Marks the app user offline on the server. The send must be held, and 1.5 s later
                // the server still must not have it.
                peer("offline");
                app.Type("set ChatLine while away", "run SendChatLineCommand");
                System.Threading.Thread.Sleep(1500);
                Assert.NotEqual("while away", peer("last"));
                peer("online");
                // Once back online, the queued message must reach the server.
                app.Until(() => peer("last") == "while away", "queued message sent after reconnecting");
            }
        }
        // Sends a photo, an audio clip and a video clip, then opens those the peer sent.
        public static void Media(string data, int port, Func<string, string> peer, string photo, string video)
        {
            using (var app = SignedIn(data, port))
            {
                var main = app.WaitFor<MainViewModel>();
                app.Until(() => main.ThreadsVM.Threads.Count == 1, "thread");
                app.Type("run ThreadsVM.ShowThreadCommand ThreadsVM.Threads[0]");
                var chat = Top<ChatViewModel>(app);
                // ChoosePicture asks for a path on the terminal; the next line typed is the file
                // to send.
                app.Type("run ChoosePicture");
                app.WaitForLine("[Choose] image file path");
                app.Type(photo);
                // "media image" returns the path of the written file whose bytes equal the
                // decrypted upload, so a match with photo proves the round trip.
                app.Until(() => peer("media image") == photo, "photo uploaded encrypted and sent");
                // The audio is a copy of the video file under data/audio with a fresh name, sent
                // by its relative path, so the server's bytes must match the video file.
                var audio = "audio/" + Guid.NewGuid().ToString("N") + ".mp4";
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(data, "audio"));
                System.IO.File.Copy(video, System.IO.Path.Combine(data, audio));
                app.Type("run SendAudio " + audio);
                app.Until(() => peer("media audio") == video, "audio uploaded encrypted and sent");
                app.Type("run TakeVideo");
                app.WaitForLine("[Choose] video file path");
                app.Type(video);
                // For a video, the Driver joins the decrypted parts before comparing.
                app.Until(() => peer("media video") == video, "video uploaded in encrypted parts and sent");

                // The peer's image message. Shown waits for it and for its download, then hands
                // back its id.
                var photoIn = Shown(app, chat, peer("send image " + photo));
                app.Type("run ShowImage Messages[" + chat.Messages.ToList().FindIndex(m => m.Id == photoIn) + "]");
                var image = Top<ImageViewModel>(app);
                // image.Path is relative to the data folder, and the shown file must have the
                // photo's bytes.
                Assert.Equal(System.IO.File.ReadAllBytes(photo), System.IO.File.ReadAllBytes(System.IO.Path.Combine(data, image.Path)));
                app.Type("back");

                var videoIn = Shown(app, chat, peer("send video " + video));
                app.Type("run ShowVideo Messages[" + chat.Messages.ToList().FindIndex(m => m.Id == videoIn) + "]");
                var player = Top<VideoViewModel>(app);
                string url = null;
                // Url stays null until the download ends; the assignment inside the wait keeps the
                // value for the assert.
                app.Until(() => (url = player.Url) != null, "video downloaded");
                Assert.Equal(System.IO.File.ReadAllBytes(video), System.IO.File.ReadAllBytes(System.IO.Path.Combine(data, url)));
            }
        }
        // A received message once its file is downloaded, the download started by the printed list as the phone's row started it.
        private static string Shown(AppSession app, ChatViewModel chat, string id)
        {
            // The message must be in the list before it is printed and looked up; Single fails if
            // the id appears twice.
            app.Until(() => chat.Messages.Any(m => m.Id == id), "message received");
            app.Type("show Messages");
            var message = chat.Messages.Single(m => m.Id == id);
            // Waits on the message object taken after printing, until its download flag clears.
            app.Until(() => !message.DownloadingMedia, "file downloaded");
            return id;
        }
        // Members of a group become contacts once its info is shown; then a new conversation, a new group, and a member added to it.
        public static void NewConversationsAndMembers(string data, int port, Func<string, string> peer, string bob, string cid, string dan)
        {
            using (var app = SignedIn(data, port))
            {
                var main = app.WaitFor<MainViewModel>();
                app.Until(() => main.ThreadsVM.Threads.Count == 1, "thread");
                app.Type("run ThreadsVM.ShowThreadCommand ThreadsVM.Threads[0]");
                Top<GroupChatViewModel>(app);
                app.Type("run GotoChatInfo");
                var info = Top<GroupInfoViewModel>(app);
                // Members are matched by last name against the names the job is given, and all
                // three must be listed before the picker can offer them as contacts.
                app.Until(() => new[] { bob, cid, dan }.All(n => info.Contacts.Any(c => c.LastName == n)), "members");
                BackToMain(app);

                app.Type("open ContactsPickerViewModel mode=PrivateChat");
                var picker = Top<ContactsPickerViewModel>(app);
                app.Type("run ChangeShowPhoneBookContacts");
                // The three group members are the registered contacts.
                app.Until(() => picker.FilteredRegisteredContacts.Count == 3, "contacts");
                // Choosing Bob alone in private mode and creating makes a private chat.
                app.Type("run ChooseContact FilteredRegisteredContacts[" + picker.FilteredRegisteredContacts.FindIndex(c => c.LastName == bob) + "]", "run CreateGroupCommand");
                Top<ChatViewModel>(app);
                // The expected server list, ordered by id: the old public group of 4, then the new
                // private group named "Ann " plus Bob's name, with 2 members.
                var mine = "Old:Public:4 Ann " + bob + ":Private:2";
                app.Until(() => peer("groups") == mine, "private group on the server");

                app.Type("open ContactsPickerViewModel mode=GroupChat");
                picker = Top<ContactsPickerViewModel>(app);
                app.Until(() => picker.FilteredRegisteredContacts.Count == 3, "contacts");
                app.Type("run ChooseContact FilteredRegisteredContacts[" + picker.FilteredRegisteredContacts.FindIndex(c => c.LastName == bob) + "]");
                // Bob and Cid plus the app user make the 3 members of "Trio".
                app.Type("run ChooseContact FilteredRegisteredContacts[" + picker.FilteredRegisteredContacts.FindIndex(c => c.LastName == cid) + "]", "set GroupName Trio", "run CreateGroupCommand");
                var chat = Top<GroupChatViewModel>(app);
                app.Until(() => peer("groups") == mine + " Trio:Public:3", "group on the server");

                app.Type("run GotoChatInfo");
                info = Top<GroupInfoViewModel>(app);
                // The info lists the two other members, and adding people must be allowed before
                // it is run.
                app.Until(() => info.Contacts.Count == 2 && info.AddPeopleToGroup.CanExecute(null), "members of the new group");
                app.Type("run AddPeopleToGroup");
                picker = Top<ContactsPickerViewModel>(app);
                app.Until(() => picker.FilteredRegisteredContacts.Any(c => c.LastName == dan), "contacts");
                app.Type("run ChooseContact FilteredRegisteredContacts[" + picker.FilteredRegisteredContacts.FindIndex(c => c.LastName == dan) + "]", "run CreateGroupCommand");
                // Adding Dan makes 4 members.
                app.Until(() => peer("groups") == mine + " Trio:Public:4", "member added on the server");
            }
        }
        // A 1:1 chat is titled with the other member: by its creator, who opens it from the picker with the member's e-mail, and by the member, from the threads.
        public static void PrivateChatTitle(string data, int port, string email, string title)
        {
            using (var app = SignedIn(data, port))
            {
                var main = app.WaitFor<MainViewModel>();
                // With an e-mail the job is the creator and opens the chat from the picker;
                // without one it is the member and opens the only thread.
                if (email != null)
                {
                    app.Type("open ContactsPickerViewModel mode=PrivateChat");
                    var picker = Top<ContactsPickerViewModel>(app);
                    app.Type("run FindContactCommand " + email);
                    app.Until(() => picker.SelectedUsers.Count == 1, "the member found");
                    app.Type("run CreateGroupCommand");
                }
                else
                {
                    app.Until(() => main.ThreadsVM.Threads.Count == 1, "the chat");
                    app.Type("run ThreadsVM.ShowThreadCommand ThreadsVM.Threads[0]");
                }
                // Either way, the title is the other member's name.
                Assert.Equal(title, Top<ChatViewModel>(app).GroupName);
            }
        }
        // Group info: rename, picture, members; leave one group, delete another.
        public static void GroupInfo(string data, int port, Func<string, string> peer, string photo)
        {
            using (var app = SignedIn(data, port))
            {
                var main = app.WaitFor<MainViewModel>();
                app.Until(() => main.ThreadsVM.Threads.Count == 2, "threads");
                // The Team thread's index is looked up, since the list order is not fixed.
                app.Type("run ThreadsVM.ShowThreadCommand ThreadsVM.Threads[" + main.ThreadsVM.Threads.ToList().FindIndex(t => t.Group.Name == "Team") + "]");
                var chat = Top<GroupChatViewModel>(app);
                app.Until(() => chat.Messages.Any(m => m.Body == "hi team") && !chat.Busy, "conversation loaded");
                app.Type("run GotoChatInfo");
                var info = Top<GroupInfoViewModel>(app);
                // Two other members, the peer and Cid, and the screen idle.
                app.Until(() => info.Contacts.Count == 2 && !info.Busy, "members");
                peer("rename Robert");
                // The peer's profile change must be pushed to the open screen.
                app.Until(() => info.Contacts.Any(c => c.FirstName == "Robert"), "a member's new name, pushed");
                // The screen merges the server's copy in the background right after it opens; a name typed before that ends is taken as already saved.
                System.Threading.Thread.Sleep(1500);
                // Types and saves the name every 200 ms until the server lists Team as "Renamed"
                // with its 3 members; 150 tries bound the wait.
                for (int tries = 0; !peer("groups").Contains("Renamed:Public:3"); tries++)
                {
                    Assert.True(tries < 150, "renamed on the server");
                    app.Type("set GroupName Renamed", "run SaveGroupInformation");
                    System.Threading.Thread.Sleep(200);
                }
                app.Type("run PickImage");
                app.WaitForLine("[Choose] image file path");
                app.Type(photo);
                // The group's picture on the server, decrypted, must equal the chosen file.
                app.Until(() => peer("picture Renamed") == photo, "group picture uploaded and set");
                app.Type("run LeaveGroup");
                // Leaving removes the group from the app user's list on the server, and the app
                // returns to main.
                app.Until(() => !peer("groups").Contains("Renamed"), "left on the server");
                main = Top<MainViewModel>(app);
                app.Until(() => main.ThreadsVM.Threads.Count == 1, "main without the group");

                app.Type("run ThreadsVM.ShowThreadCommand ThreadsVM.Threads[0]");
                var other = Top<GroupChatViewModel>(app);
                app.Until(() => other.Messages.Any(m => m.Body == "hi other") && !other.Busy, "conversation loaded");
                System.Threading.Thread.Sleep(500);
                // "deleted Other" then reads the group's deleted_at as text; any value other than
                // "0" means it was deleted for the app user.
                app.Type("run DeleteThreadCommand");
                app.Until(() => peer("deleted Other") != "0", "deleted for me on the server");
                app.Until(() => main.ThreadsVM.Threads.Count == 0, "no thread left");
            }
        }
        // The organisation's notifications arrive once the groups are loaded: open the attachments (a PDF and a photo), confirm one, answer the poll of the other.
        public static void Notifications(string data, int port, Func<string, string> peer, Action notify, string pdf, string photo)
        {
            // Taken before the app starts; LastDownloadTime reaching it shows that a group
            // download finished in this run.
            var started = DateTime.UtcNow.ToUnixTime();
            using (var app = SignedIn(data, port))
            {
                var main = app.WaitFor<MainViewModel>();
                app.Until(() => Settings.LastDownloadTime >= started, "groups loaded");
                notify();
                // Both notifications land in one thread, both unread.
                app.Until(() => main.ThreadsVM.Threads.Count == 1 && main.ThreadsVM.Threads[0].UnreadCount == 2, "notification thread");
                app.Type("run ThreadsVM.ShowThreadCommand ThreadsVM.Threads[0]");
                var notes = Top<NotificationsViewModel>(app);
                // The history is all there once the GROUP CREATED marker tops it: no item is put above the notifications after that.
                app.Until(() => notes.Messages.Count(m => m.Notification != null && m.Notification.title != null) == 2 && notes.Messages[0] is GroupCreatedMessage, "notifications");
                // Drill carries the two attachments; Lunch is the poll.
                var drill = notes.Messages.Single(m => m.Notification != null && m.Notification.title == "Drill");
                var poll = notes.Messages.Single(m => m.Notification != null && m.Notification.title == "Lunch");
                foreach (var file in drill.Attachments)
                {
                    // The command path names the message and attachment indexes, e.g.
                    // "Messages[1].Attachments[0]".
                    var path = "Messages[" + notes.Messages.IndexOf(drill) + "].Attachments[" + drill.Attachments.IndexOf(file) + "]";
                    app.Type("run ShowFile " + path);
                    // ShowFile only prints the path the file would be opened from: the data folder
                    // joined with the attachment's id.
                    app.WaitForLine("[would open file] " + System.IO.Path.Combine(data, file.Details.id));
                    // IsPDF picks the viewer, and the file it shows must have the bytes of the PDF
                    // or photo that was broadcast.
                    app.Type((file.IsPDF ? "run ShowPdf " : "run ShowImage ") + path);
                    var shown = file.IsPDF ? Top<PdfViewModel>(app).Path : Top<ImageViewModel>(app).Path;
                    Assert.Equal(System.IO.File.ReadAllBytes(file.IsPDF ? pdf : photo), System.IO.File.ReadAllBytes(System.IO.Path.Combine(data, shown)));
                    app.Type("back");
                }

                // Lunch was sent without a confirmation flag, yet its poll still requires
                // confirmation.
                Assert.True(poll.NotificationRequiresConfirmation);
                app.Type("run SendConfirmation Messages[" + notes.Messages.IndexOf(drill) + "]");
                // A plain confirmation is stored on the server as -1; a poll answer is stored as
                // the chosen index, here 2.
                app.Until(() => peer("answer Drill") == "-1", "confirmed on the server");
                app.Type("run SendPollingConfirmation Messages[" + notes.Messages.IndexOf(poll) + "] 2");
                app.Until(() => peer("answer Lunch") == "2", "poll answered on the server");
            }
        }

        // After a restart the app holds the answers that the server's group list carries.
        public static void NotificationsAnswered(string data, int port, int group)
        {
            // Same wait as in Notifications: this run's group list must be loaded before the local
            // log is read.
            var started = DateTime.UtcNow.ToUnixTime();
            using (var app = SignedIn(data, port))
            {
                app.Until(() => Settings.LastDownloadTime >= started, "groups loaded");
                // Reads the local chat log directly, so the confirmations and the poll answer must
                // be in the database after the restart.
                var notes = Cirrious.CrossCore.Mvx.Resolve<Chat.Core.Interfaces.IDataService>().GetChatLogForGroup(group);
                Assert.All(notes, m => Assert.True(m.NotificationIsConfirmed));
                Assert.Equal(2, notes.Single(m => m.Notification.title == "Lunch").NotificationPollingOption);
            }
        }

        // A new message to a group with an away member brings the away reply naming the escalation contact, whose chat opens from it.
        public static void AwayReply(string data, int port, string escalation, int escalationGroup)
        {
            using (var app = SignedIn(data, port))
            {
                var main = app.WaitFor<MainViewModel>();
                app.Until(() => main.ThreadsVM.Threads.Count == 2, "threads");
                app.Type("run ThreadsVM.ShowThreadCommand ThreadsVM.Threads[" + main.ThreadsVM.Threads.ToList().FindIndex(t => t.Group.Name == "Team") + "]");
                var chat = Top<GroupChatViewModel>(app);
                app.Until(() => chat.Messages.Any(m => m.Body == "hi team"), "conversation loaded");
                app.Type("set ChatLine anyone there?", "run SendChatLineCommand");
                // The away reply is alice's message with @contact replaced by the escalation
                // user's name as the app shows it ("Ann " plus the name passed in), after an
                // alarm-clock mark.
                app.Until(() => chat.Messages.Any(m => m.IsAwayMessage && m.DisplayBody == "⏰ Out today, ask Ann " + escalation), "away reply");
                // Following the away reply must lead to the escalation group.
                app.Type("run NavigateToEscalationChat Messages[" + chat.Messages.ToList().FindIndex(m => m.IsAwayMessage) + "]");
                Assert.Equal(escalationGroup, Top<ChatViewModel>(app).Group.Id);
                // Exactly one away reply, because dan's away dates are over.
                Assert.Single(chat.Messages, m => m.IsAwayMessage);
            }
        }

        // The chat screen asks for the push permission over itself at each opening until the user says Yes; the Yes is kept for the next starts.
        public static void PushPrompt(string data, int port, bool acceptedBefore)
        {
            using (var app = SignedIn(data, port))
            {
                var main = app.WaitFor<MainViewModel>();
                app.Until(() => main.ThreadsVM.Threads.Count == 1, "the thread");
                // Up to three openings. If Yes was given before, the first opening goes straight
                // to the chat. Otherwise the first prompt is answered No, the second Yes, and the
                // third opening shows none, so two prompts appear in all.
                for (int opened = 1; opened <= 3; opened++)
                {
                    app.Type("run ThreadsVM.ShowThreadCommand ThreadsVM.Threads[0]");
                    if (acceptedBefore || opened == 3)
                    {
                        app.Until(() => app.Host.Presenter.Current is ChatViewModel, "the chat");
                        // app.Screens counts every prompt screen shown in this run.
                        Assert.Equal(acceptedBefore ? 0 : 2, app.Screens.Count(s => s == "PermissionRequestViewModel"));
                        return;
                    }
                    // The nth opening must have shown the prompt n times so far.
                    app.Until(() => app.Screens.Count(s => s == "PermissionRequestViewModel") == opened, "the prompt over the chat");
                    var prompt = (PermissionRequestViewModel)app.Host.Presenter.Current;
                    Assert.Equal("Allow Push Notifications", prompt.Title);
                    Assert.Equal("Not Now", prompt.ButtonNoLabel);
                    app.Type("run CancelCommand");
                    // Cancel must leave the prompt in place; only No or Yes dismisses it.
                    Assert.Same(prompt, app.Host.Presenter.Current);
                    app.Type(opened == 1 ? "run NoCommand" : "run YesCommand");
                    app.Until(() => app.Host.Presenter.Current is ChatViewModel, "the chat after the answer");
                    // The chat takes the answer on a pool thread.
                    app.Until(() => opened == 1 || Cirrious.CrossCore.Mvx.Resolve<Chat.Core.IVersioningService>().WerePushNotificationsAccepted(), "the Yes kept");
                    // Back to main, so the next round opens the thread afresh.
                    BackToMain(app);
                }
            }
        }

        // Retention: a message older than the organisation's retention never arrives; one that has grown older is deleted at the next initial load.
        public static void Retention(string data, int port, int group, bool aged)
        {
            using (var app = SignedIn(data, port))
            {
                var main = app.WaitFor<MainViewModel>();
                // The signed-in user's retention is 7 days in both runs.
                Assert.Equal(7, Chat.Core.Helpers.Settings.LoggedUser.MessageRetentionInDays);
                if (aged)
                {
                    // In the aged run, the thread disappears and the local store holds no message
                    // for the group.
                    app.Until(() => main.ThreadsVM.Threads.Count == 0 && Cirrious.CrossCore.Mvx.Resolve<Chat.Core.Interfaces.IDataService>().GetMessageCount(group) == 0, "old message deleted");
                    return;
                }
                app.Until(() => main.ThreadsVM.Threads.Count == 1 && main.ThreadsVM.Threads[0].LastMessage.Body == "fresh", "thread");
                // Only "fresh" is stored; the 10-day-old message never arrived.
                Assert.Equal(1, Cirrious.CrossCore.Mvx.Resolve<Chat.Core.Interfaces.IDataService>().GetMessageCount(group));
            }
        }

        // Retention pushed while signed in: the chat opened again no longer shows the message older than it.
        public static void RetentionPushed(string data, int port, Action retain)
        {
            using (var app = SignedIn(data, port))
            {
                var main = app.WaitFor<MainViewModel>();
                app.Until(() => main.ThreadsVM.Threads.Count == 1, "thread");
                app.Type("run ThreadsVM.ShowThreadCommand ThreadsVM.Threads[0]");
                var chat = Top<ChatViewModel>(app);
                // The user's own organisation has no retention yet, so both messages show.
                app.Until(() => chat.Messages.Any(m => m.Body == "ancient") && chat.Messages.Any(m => m.Body == "fresh"), "both messages");
                BackToMain(app);
                // retain updates the organisation on the server; the app must receive 7 days
                // without a restart.
                retain();
                app.Until(() => Settings.LoggedUser.MessageRetentionInDays == 7, "retention pushed");
                app.Type("run ThreadsVM.ShowThreadCommand ThreadsVM.Threads[0]");
                chat = Top<ChatViewModel>(app);
                app.Until(() => chat.Messages.Any(m => m.Body == "fresh"), "fresh message");
                // Reopening the chat drops the 8-day-old message.
                Assert.DoesNotContain(chat.Messages, m => m.Body == "ancient");
            }
        }

        // Own message in one chat while another is open below it: the one below keeps its read time, and the one sent in is read in the list without a reload.
        public static void OwnMessageReadTime(string data, int port, Func<string, string> peer, int team)
        {
            using (var app = SignedIn(data, port))
            {
                var main = app.WaitFor<MainViewModel>();
                app.Until(() => main.ThreadsVM.Threads.Count == 2, "threads");
                // Opens the chat that is not Team first; it stays below.
                app.Type("run ThreadsVM.ShowThreadCommand ThreadsVM.Threads[" + main.ThreadsVM.Threads.ToList().FindIndex(t => t.Group.Id != team) + "]");
                Top<ChatViewModel>(app);
                // Opens Team over it by direct navigation with explicit parameters.
                app.Type("open GroupChatViewModel groupid=" + team + " recipientid=0 groupname=Team clearBack=None ctqContextId=0 groupCreateExecuteOperation=None");
                Top<GroupChatViewModel>(app);
                // The Driver is bound to the private chat, so "later" lands in the chat below and
                // leaves it unread.
                peer("send later");
                app.Until(() => main.ThreadsVM.Threads.Any(t => t.LastMessage.Body == "later" && t.UnreadCount > 0), "unread message in the chat below");
                // The main thread is busy when the echo comes, so the list reloads before the read time is written.
                app.Host.Enter("set ChatLine mine");
                app.Host.Enter("run SendChatLineCommand");
                Cirrious.CrossCore.Mvx.Resolve<Cirrious.CrossCore.Core.IMvxMainThreadDispatcher>().RequestMainThreadAction(() => System.Threading.Thread.Sleep(1000));
                // Team's last message is the app user's own, so its unread count must become 0
                // without a reload.
                app.Until(() => main.ThreadsVM.Threads.Any(t => t.LastMessage.Body == "mine" && t.UnreadCount == 0), "own last message read");
                app.Type();
                var below = main.ThreadsVM.Threads.Single(t => t.Group.Id != team);
                // The send in Team must not mark the chat below read: that chat's cached read time
                // stays before its last message, "later".
                Assert.True(Cirrious.CrossCore.Mvx.Resolve<Chat.Core.Interfaces.IStoreService>().GetCachedGroup(below.Group.Id).ReadAt < below.LastMessage.SentAt);
            }
        }
    }

    public class ConversationTests : IClassFixture<ServerFixture>
    {
        /// <summary>
        /// Password for every account Peer adds.
        /// </summary>
        private const string Password = "Secret123!";
        private readonly ServerFixture _server;
        /// <summary>
        /// A new folder for each test.
        /// </summary>
        private readonly string _data;

        public ConversationTests(ServerFixture server)
        {
            _server = server;
            _data = System.IO.Path.Combine(server.DataRoot, Guid.NewGuid().ToString("N"));
        }

        /// <summary>
        /// Every file File writes. The Driver maps decrypted server bytes back to one of these
        /// paths.
        /// </summary>
        private readonly System.Collections.Generic.List<string> _files = new System.Collections.Generic.List<string>();

        // A file of the given size under the data folder, random after the given header.
        private string File(string name, int size, byte[] header)
        {
            // The Random is seeded with the size, so two files of equal size get the same bytes
            // after the header. The header overwrites the start, and the name is only a suffix
            // after a random stem. This method hides System.IO.File inside the class, which is why
            // the class spells that type out in full.
            var bytes = new byte[size];
            new Random(size).NextBytes(bytes);
            header.CopyTo(bytes, 0);
            System.IO.Directory.CreateDirectory(_server.DataRoot);
            var path = System.IO.Path.Combine(_server.DataRoot, Guid.NewGuid().ToString("N") + name);
            System.IO.File.WriteAllBytes(path, bytes);
            _files.Add(path);
            return path;
        }

        private int Port
        {
            get { return _server.Server.Port; }
        }

        private Store Store
        {
            get { return _server.Server.Store; }
        }

        private User Peer()
        {
            // Each call adds another account and resolves the returned name to the stored user.
            return Store.UserNamed(_server.AddUser("bob", Password, true));
        }

        // Lines the other user "types": send <text>, typing, read, rename <first name>; and what the server holds: last (the app user's last text, decrypted), read_at.
        private Func<string, string> Driver(User peer, User me, Store.ServerGroup group)
        {
            return line =>
            {
                // "send image PATH" and "send video PATH" carry the type in characters 5 to 9 and
                // the path from character 11; they are checked before plain "send ", which would
                // otherwise post them as text. Returns the message id.
                if (line.StartsWith("send image ") || line.StartsWith("send video "))
                    return SendMedia(peer, group, line.Substring(5, 5), line.Substring(11));
                // Lines that act, such as send, typing, read, rename, offline and online, return
                // null. offline and online switch the app user's state, not the peer's. "groups"
                // lists the app user's first 100 groups by id as name:type:member count, e.g.
                // "Old:Public:4".
                if (line.StartsWith("send "))
                    Send(peer, group, line.Substring(5));
                else if (line == "typing")
                    Store.Typing(peer, group.Id);
                else if (line == "read")
                    Store.Read(peer, group.Id);
                else if (line.StartsWith("rename "))
                    Store.UpdateProfile(peer, new PasswordAndQuestionProfileDataUpload { first_name = line.Substring(7) });
                else if (line == "offline" || line == "online")
                    Store.SetOffline(me.Id, line == "offline");
                else if (line.StartsWith("media "))
                    return SentMedia(me, group, line.Substring(6));
                else if (line == "groups")
                    return string.Join(" ", Store.Groups(me, 1, 100).groups.OrderBy(g => g.id).Select(g => g.name + ":" + g.type + ":" + g.members.Length));
                else if (line.StartsWith("picture "))
                {
                    // The group is looked up by name among the peer's groups.
                    var named = Store.Group(Store.Groups(peer, 1, 100).groups.Single(g => g.name == line.Substring(8)).id);
                    var blob = named.Url == null ? null : Store.GetBlob(named.Url);
                    // With no picture URL or no blob the result is null, so a waiting Until keeps
                    // polling; otherwise it is the written file whose bytes equal the decrypted
                    // picture.
                    return blob == null ? null : _files.FirstOrDefault(f => Store.Decrypt(blob, named.Key).SequenceEqual(System.IO.File.ReadAllBytes(f)));
                }
                else if (line.StartsWith("deleted "))
                    return Store.Groups(me, 1, 100).groups.Single(g => g.name == line.Substring(8)).deleted_at.ToString();
                else if (line.StartsWith("answer "))
                {
                    // Decrypts every message in every group of the app user with that group's key,
                    // and takes the single one whose body contains the title in quotes, e.g.
                    // "\"Drill\"".
                    var note = Store.Groups(me, 1, 100).groups.SelectMany(g => g.messages.Select(m => new { m.id, body = Encoding.UTF8.GetString(Store.Decrypt(Convert.FromBase64String(m.content), Store.Group(g.id).Key)) })).Single(m => m.body.Contains("\"" + line.Substring(7) + "\""));
                    int answer;
                    // Answers are keyed "<message id>/<user id>"; a missing entry gives null.
                    return Store.Answers.TryGetValue(note.id + "/" + me.Id, out answer) ? answer.ToString() : null;
                }
                else if (line == "read_at")
                    return group.Members[me.Id].read_at.ToString();
                else if (line == "last")
                {
                    // The app user's last message in the Driver's group, decrypted as UTF-8 text;
                    // null if there is none.
                    var last = group.Messages.Select(m => m.Message).LastOrDefault(m => m.user_id == me.Id);
                    return last == null ? null : Encoding.UTF8.GetString(Store.Decrypt(Convert.FromBase64String(last.content), group.Key));
                }
                // An unknown line, or one that only acts, yields null.
                return null;
            };
        }

        // The file whose bytes the server holds, decrypted, for the app user's last media message of a type (video in parts).
        private string SentMedia(User me, Store.ServerGroup group, string type)
        {
            var last = group.Messages.Select(m => m.Message).LastOrDefault(m => m.user_id == me.Id && m.content_type == type);
            // Null until the message exists, so callers wait.
            if (last == null)
                return null;
            var body = Newtonsoft.Json.JsonConvert.DeserializeObject<MediaMessageContent>(Encoding.UTF8.GetString(Store.Decrypt(Convert.FromBase64String(last.content), group.Key)));
            // Store.PartsOf gives the part count for the path; a video's parts are path.part1 to
            // path.partN, and every other type is one blob.
            var parts = type == "video" ? Enumerable.Range(1, Store.PartsOf(body.path)).Select(i => body.path + ".part" + i) : new[] { body.path };
            // Null while the message still says uploading or any part is missing, so a
            // half-finished upload is never compared.
            if (body.uploading || parts.Any(p => Store.GetBlob(p) == null))
                return null;
            var bytes = parts.SelectMany(p => Store.Decrypt(Store.GetBlob(p), group.Key)).ToArray();
            // The decrypted parts are joined in order; null if no written file has those bytes.
            return _files.FirstOrDefault(f => bytes.SequenceEqual(System.IO.File.ReadAllBytes(f)));
        }

        // The peer's app uploads the file encrypted with the group key (a video in 1 MiB parts) and sends its message; gives the message id.
        private string SendMedia(User from, Store.ServerGroup group, string type, string file)
        {
            var bytes = System.IO.File.ReadAllBytes(file);
            // The path prefix and extension follow the type after a random stem; media_size is the
            // file's byte count.
            var body = new MediaMessageContent { path = (type == "image" ? "image/" : "video_clip/") + Guid.NewGuid().ToString("N") + (type == "image" ? ".jpg" : ".mp4"), media_size = bytes.Length };
            if (type == "image")
            {
                // The thumbnail is the whole file in Base64, and the image goes up as one
                // encrypted blob.
                body.thumbnail = Convert.ToBase64String(bytes);
                Store.PutBlob(body.path, Store.Encrypt(bytes, group.Key));
            }
            else
            {
                body.part_size = 1048576;
                // Rounds up. For the 2,500,000-byte video: (2500000 + 1048575) / 1048576 = 3
                // parts, of 1048576, 1048576 and 402848 bytes.
                body.parts = (bytes.Length + body.part_size - 1) / body.part_size;
                for (int i = 0; i < body.parts; i++)
                    Store.PutBlob(body.path + ".part" + (i + 1), Store.Encrypt(bytes.Skip(i * body.part_size).Take(body.part_size).ToArray(), group.Key));
            }
            var id = Guid.NewGuid().ToString("D");
            // The JSON body is encrypted with the group key and sent as Base64 under a fresh id,
            // which is returned.
            Store.Post(from, new SendMessage { id = id, group_id = group.Id, content_type = type, content = Convert.ToBase64String(Store.Encrypt(Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(body)), group.Key)) });
            return id;
        }

        private void Send(User from, Store.ServerGroup group, string text)
        {
            // The text is encrypted with the group key and Base64-encoded under a fresh message
            // id.
            Store.Post(from, new SendMessage { id = Guid.NewGuid().ToString("D"), group_id = group.Id, content_type = "text", content = Convert.ToBase64String(Store.Encrypt(Encoding.UTF8.GetBytes(text), group.Key)) });
        }

        [Fact]
        public void ChatOneToOneShowsUnreadReceivesTypingSendsEncryptedAndIsSeen()
        {
            var peer = Peer();
            // The group starts with no members; the app user is added once signed in.
            var group = Store.CreateGroup(peer, new GroupCreateOrUpdate { name = "PrivateGroup", type = "Private", members_attributes = new MemberCreate[0] });
            var me = _server.SignedIn(_data);
            Store.UpdateGroup(group, peer, new GroupCreateOrUpdate { members_attributes = new[] { new MemberCreate { user_id = me.Id } } }, 0);
            for (int i = 1; i <= 3; i++)
                Send(peer, group, "hello " + i);
            Isolated.Run("ChatOneToOne", _data, Port, Driver(peer, me, group));
            // The second run on the same folder is the restart.
            Isolated.Run("OwnLastMessageRead", _data, Port);
        }
    
        [Fact]
        public void GroupChatPagesOlderHistoryAndQueuesASendWhileOffline()
        {
            var peer = Peer();
            var me = _server.SignedIn(_data);
            var group = Store.CreateGroup(peer, new GroupCreateOrUpdate { name = "Team", type = "Public", members_attributes = new[] { new MemberCreate { user_id = me.Id } } });
            // 130 messages, more than the first load shows, so GroupChat has to page back.
            for (int i = 1; i <= 130; i++)
                Send(peer, group, "m" + i);
            Isolated.Run("GroupChat", _data, Port, Driver(peer, me, group));
        }
    
        [Fact]
        public void MediaGoesUpAndComesDownEncryptedInParts()
        {
            var peer = Peer();
            var me = _server.SignedIn(_data);
            // This time the app user creates the group, with the peer as its member.
            var group = Store.CreateGroup(me, new GroupCreateOrUpdate { name = "PrivateGroup", type = "Private", members_attributes = new[] { new MemberCreate { user_id = peer.Id } } });
            // 3000 random bytes after the given header.
            var photo = File(".png", 3000, new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R', 0, 0, 0, 64, 0, 0, 0, 48 });
            // 2,500,000 bytes with no header; SendMedia splits a video of this size into 3 parts.
            var video = File(".mp4", 2500000, new byte[0]);
            // The "hi" gives the app a thread to open.
            Send(peer, group, "hi");
            Isolated.Run("Media", _data, Port, Driver(peer, me, group), photo, video);
        }
    
        [Fact]
        public void NewConversationNewGroupAndAddedMemberReachTheServer()
        {
            var bob = Peer();
            var cid = Peer();
            var dan = Peer();
            var me = _server.SignedIn(_data);
            // bob, the app user, cid and dan make the 4 members of "Old:Public:4".
            var old = Store.CreateGroup(bob, new GroupCreateOrUpdate { name = "Old", type = "Public", members_attributes = new[] { new MemberCreate { user_id = me.Id }, new MemberCreate { user_id = cid.Id }, new MemberCreate { user_id = dan.Id } } });
            Send(bob, old, "hi all");
            Isolated.Run("NewConversationsAndMembers", _data, Port, Driver(bob, me, old), bob.UserName, cid.UserName, dan.UserName);
        }
    
        [Fact]
        public void PrivateChatIsTitledWithTheOtherMemberOnBothSides()
        {
            // The peer gets its own app data folder next to this test's.
            var peerData = _data + "-peer";
            var peer = _server.SignedIn(peerData);
            var me = _server.SignedIn(_data);
            // First run as the app user, who opens the chat by the peer's e-mail.
            Isolated.Run("PrivateChatTitle", _data, Port, peer.Email, "Ann " + peer.UserName);
            // The peer's only group is the new private chat; a message in it lets the peer's app
            // list the thread.
            Send(me, Store.Group(Store.Groups(peer, 1, 1).groups.Single().id), "hi");
            // Second run in the peer's folder, opening the chat from the thread list.
            Isolated.Run("PrivateChatTitle", peerData, Port, null, "Ann " + me.UserName);
        }

        [Fact]
        public void GroupInfoRenamesSetsPictureLeavesAndDeletes()
        {
            var peer = Peer();
            var cid = Peer();
            var me = _server.SignedIn(_data);
            // Team has the peer, the app user and Cid: the 3 members that GroupInfo's
            // "Renamed:Public:3" expects.
            var team = Store.CreateGroup(peer, new GroupCreateOrUpdate { name = "Team", type = "Public", members_attributes = new[] { new MemberCreate { user_id = me.Id }, new MemberCreate { user_id = cid.Id } } });
            var other = Store.CreateGroup(peer, new GroupCreateOrUpdate { name = "Other", type = "Public", members_attributes = new[] { new MemberCreate { user_id = me.Id } } });
            Send(peer, team, "hi team");
            Send(peer, other, "hi other");
            var photo = File(".png", 2000, new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' });
            Isolated.Run("GroupInfo", _data, Port, Driver(peer, me, team), photo);
        }
    
        [Fact]
        public void NotificationsOpenTheirAttachmentsAndKeepTheConfirmationAndThePollAnswerAfterARestart()
        {
            var me = _server.SignedIn(_data);
            var pdf = File(".pdf", 5000, Encoding.ASCII.GetBytes("%PDF-1.4"));
            var photo = File(".jpg", 3000, new byte[] { 0xFF, 0xD8 });
            Action notify = () =>
            {
                // Drill requires confirmation and carries a PDF and a JPEG; Lunch, sent next,
                // carries two poll options.
                Store.Broadcast("Acme", new[] { me.Id }, new NotificationMessage { title = "Drill", body = "Fire drill at noon", requires_confirmation = 1 },
                    new System.Collections.Generic.KeyValuePair<string, byte[]>("plan.pdf", System.IO.File.ReadAllBytes(pdf)), new System.Collections.Generic.KeyValuePair<string, byte[]>("map.jpg", System.IO.File.ReadAllBytes(photo)));
                Store.Broadcast("Acme", new[] { me.Id }, new NotificationMessage { title = "Lunch", body = "Pick one", polling = new[] { new PollingNotificationMessage { index = 1, option_text = "Soup" }, new PollingNotificationMessage { index = 2, option_text = "Salad" } } });
            };
            // The Driver gets the app user in both roles and no group; only "answer" lines are
            // used.
            Isolated.Run("Notifications", _data, Port, Driver(me, me, null), notify, pdf, photo);
            // The app user's first group, the notification thread, passed by id.
            Isolated.Run("NotificationsAnswered", _data, Port, Store.Groups(me, 1, 1).groups[0].id);
        }
    
        [Fact]
        public void AwayMemberAnswersANewMessageAndItsEscalationChatOpensFromTheReply()
        {
            var alice = Peer();
            var dan = Peer();
            var carl = Peer();
            var me = _server.SignedIn(_data);
            // alice is away daily around this hour; dan's away dates are over.
            alice.InPresence = dan.InPresence = true;
            // alice's daily away window runs from an hour ago to an hour ahead, so it covers now;
            // @contact in her message stands for carl, her escalation user.
            alice.Presence = new PresenceData { daily = true, from_date = DateTime.UtcNow.AddHours(-1), to_date = DateTime.UtcNow.AddHours(1), message = "Out today, ask @contact", escalation_user_id = carl.Id };
            dan.Presence = new PresenceData { from_date = DateTime.UtcNow.AddDays(-2), to_date = DateTime.UtcNow.AddDays(-1), message = "Back on Monday" };
            var team = Store.CreateGroup(alice, new GroupCreateOrUpdate { name = "Team", type = "Public", members_attributes = new[] { new MemberCreate { user_id = me.Id }, new MemberCreate { user_id = dan.Id } } });
            Send(alice, team, "hi team");
            var escalation = Store.CreateGroup(carl, new GroupCreateOrUpdate { name = "PrivateGroup", type = "Private", members_attributes = new[] { new MemberCreate { user_id = me.Id } } });
            Send(carl, escalation, "hello");
            // carl's name and the escalation group's id are what the reply must name and open.
            Isolated.Run("AwayReply", _data, Port, carl.UserName, escalation.Id);
        }

        [Fact]
        public void PushPromptOverTheChatAsksUntilYesAndIsKept()
        {
            var peer = Peer();
            var me = _server.SignedIn(_data);
            var group = Store.CreateGroup(peer, new GroupCreateOrUpdate { name = "PrivateGroup", type = "Private", members_attributes = new[] { new MemberCreate { user_id = me.Id } } });
            Send(peer, group, "hi");
            // The first run has no earlier Yes; the second, on the same folder, follows it.
            Isolated.Run("PushPrompt", _data, Port, false);
            Isolated.Run("PushPrompt", _data, Port, true);
        }

        [Fact]
        public void RetentionDropsOldMessagesAndDeletesThoseThatAged()
        {
            var peer = Peer();
            var me = _server.SignedIn(_data);
            var group = Store.CreateGroup(peer, new GroupCreateOrUpdate { name = "PrivateGroup", type = "Private", members_attributes = new[] { new MemberCreate { user_id = me.Id } } });
            Send(peer, group, "ancient");
            Send(peer, group, "fresh");
            // Ten days back in seconds, beyond the 7-day retention.
            group.Messages[0].Message.sent_at -= 10 * 86400;
            Isolated.Run("Retention", _data, Port, group.Id, false);

            // Eight days pass: on the server, and in the app's database (its message and its last retention run).
            group.Messages[1].Message.sent_at -= 8 * 86400;
            // The local database file is named by the user's id.
            using (var db = new SQLite.SQLiteConnection(System.IO.Path.Combine(_data, "SafeChat.user." + me.Id + ".db")))
            {
                // SentAt is in seconds, so the shift is given as a double number of seconds.
                db.Execute("UPDATE \"message\" SET SentAt = SentAt - ?", 8 * 86400.0);
                // Dating the last retention run eight days back makes the next start enforce
                // retention again.
                db.Execute("UPDATE \"profile\" SET LastEnforceRetentionRun = ?", DateTime.Now.AddDays(-8));
            }
            Isolated.Run("Retention", _data, Port, group.Id, true);
        }

        [Fact]
        public void RetentionPushedWhileSignedInHidesOlderMessagesWhenTheChatOpensAgain()
        {
            var peer = Peer();
            var name = _server.AddUser("ann", Password, true);
            var me = Store.UserNamed(name);
            // The user's own organisation, with no domain and no retention setting yet.
            me.Organizations.Add(Store.AddOrganization(new OrganizationData { id = name, name = name }, null).Data);
            var group = Store.CreateGroup(peer, new GroupCreateOrUpdate { name = "PrivateGroup", type = "Private", members_attributes = new[] { new MemberCreate { user_id = me.Id } } });
            Send(peer, group, "ancient");
            Send(peer, group, "fresh");
            // Eight days old, so only a 7-day retention hides it.
            group.Messages[0].Message.sent_at -= 8 * 86400;
            // A plain sign-in first stores the session that SignedIn uses.
            Isolated.Run("SignIn", _data, Port, name, Password, "MainViewModel");
            // Cast so that the lambda reaches Isolated.Run as an Action.
            Isolated.Run("RetentionPushed", _data, Port, (Action)(() => Store.UpdateOrganization(name, "{\"client_retention_policy\":7}")));
        }

        [Fact]
        public void OwnMessageReadsItsOwnGroupOnlyAndIsNotCountedLive()
        {
            var peer = Peer();
            var me = _server.SignedIn(_data);
            var chat = Store.CreateGroup(peer, new GroupCreateOrUpdate { name = "PrivateGroup", type = "Private", members_attributes = new[] { new MemberCreate { user_id = me.Id } } });
            var team = Store.CreateGroup(peer, new GroupCreateOrUpdate { name = "Team", type = "Public", members_attributes = new[] { new MemberCreate { user_id = me.Id } } });
            Send(peer, chat, "hi");
            Send(peer, team, "hi team");
            // The Driver is bound to the private chat; Team's id is passed separately so the job
            // can tell the two threads apart.
            Isolated.Run("OwnMessageReadTime", _data, Port, Driver(peer, me, chat), team.Id);
        }
    }
}
