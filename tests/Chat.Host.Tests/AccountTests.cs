/*
 * Covers the account jobs end to end against the shared test server. Each test prepares accounts
 * and organizations through the server's Store, runs a named method of Jobs through Isolated.Run
 * with a data folder and the server's port, and then checks the Store's records. Each job drives
 * the app through AppSession: Type sends text commands such as set, run and back, WaitFor waits
 * for a view model, WaitForLine for a shown line, and Until polls a labelled condition. Jobs share
 * the Settings and Mvx static state of the app, and several tests run two jobs in turn on one data
 * folder so the second starts from what the first left.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text.RegularExpressions;
using Chat.Core;
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Model;
using Chat.Core.ViewModels;
using ChatServer;
using Cirrious.CrossCore;
using Xunit;

namespace Chat.Host.Tests
{
    // The account jobs: profile, presence, passcode, settings and help, SSO and Auth0 sign-in, invitation links, wipe and lock.
    public class AccountTests : IClassFixture<ServerFixture>
    {
        private const string Password = "Secret123!";
        private readonly ServerFixture _server;
        private readonly string _data;

        public AccountTests(ServerFixture server)
        {
            _server = server;
            // Each test instance gets its own new folder under DataRoot. Jobs that must start
            // without that state get a subfolder of it.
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

        [Fact]
        public void CompletingTheProfileSavesItAndLandsOnMain()
        {
            // Unlike the users added with true elsewhere, this one signs in to the sign-up screen,
            // where the job completes the profile.
            var user = _server.AddUser("cid", Password, false);
            Isolated.Run("CompleteProfile", _data, Port, user);
            Assert.Equal("Lee", Store.Account(user).LastName);
            // The chosen picture is stored with a URL beginning with image/.
            Assert.StartsWith("image/", Store.Account(user).Url);
        }

        [Fact]
        public void EditingTheProfileRefusesABlankNameThenSavesTheNewPassword()
        {
            var user = _server.AddUser("ed", Password, true);
            Isolated.Run("EditProfile", _data, Port, user, "NewSecret1!");
            // A sign-in on the Store with the new password returning 200 shows the password the
            // job saved reached the server.
            Assert.Equal(200, Store.Login(new AuthRequest { username = user, password = "NewSecret1!" }).response_code);
        }

        [Fact]
        public void AwayMessageRefusesAnEndBeforeTheStartAndPutsThePresence()
        {
            var user = _server.AddUser("al", Password, true);
            var escalation = _server.AddUser("esc", Password, true);
            // The job finds the escalation contact by e-mail. The assertions then check that
            // presence is on, with the typed message and that user's id.
            Isolated.Run("AwayMessage", _data, Port, user, escalation + "@example.com");
            var account = Store.Account(user);
            Assert.True(account.InPresence);
            Assert.Equal("Out of office", account.Presence.message);
            Assert.Equal(Store.Account(escalation).Id, account.Presence.escalation_user_id);
        }

        [Fact]
        public void EnforcedPasscodeLocksAfterTheTimeoutAndFiveWrongCodesLogOut()
        {
            // A fresh domain and user name per run keep this organisation and registration apart
            // from other runs. The e-mail in that domain ties the user to the organisation that
            // enforces a one-minute passcode.
            var domain = Guid.NewGuid().ToString("N").Substring(0, 8) + ".example";
            Store.AddOrganization(new OrganizationData { id = domain, name = domain, client_passcode = true, client_passcode_timeout_in_minutes = 1 }, domain);
            var name = "pat" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.Null(Store.Register(new RegisterUserRequest { username = name, email = name + "@" + domain, password = Password, confirmed_password = Password, security_question = "first_pet", security_answer = "Rex" }).error);
            Store.UpdateProfile(Store.Account(name), new PasswordAndQuestionProfileDataUpload { first_name = "Pat", last_name = name, phone = "+12025550123" });
            // PasscodeLock leaves the deactivation time two minutes back, so each PasscodeUnlock
            // run opens locked. The first unlocks after one wrong code, and the second is logged
            // out by five.
            Isolated.Run("PasscodeLock", _data, Port, name);
            Isolated.Run("PasscodeUnlock", _data, Port, 1);
            Isolated.Run("PasscodeUnlock", _data, Port, 5);
        }

        [Fact]
        public void HelpStatusUploadsTheLogAndTheHiddenSwitchChangesTheEnvironment()
        {
            var user = _server.AddUser("hal", Password, true);
            // The count taken beforehand lets the assertion expect one new log, whose second field
            // holds the text of the job's crash.
            var logs = Store.Logs.Count;
            Isolated.Run("HelpAndStatus", _data, Port, user);
            Assert.Equal(logs + 1, Store.Logs.Count);
            Assert.Contains("TestException: This is test, manual caused exception", Store.Logs.Last()[1]);
        }

        [Fact]
        public void OrganisationSearchSignsInOnTheSsoPageAndAuth0SignsInThroughItsConnection()
        {
            var domain = Guid.NewGuid().ToString("N").Substring(0, 8) + ".example";
            // Both users get e-mail addresses in the SSO domain. One signs in through the
            // organisation's web page found by its phrase, the other through the connection found
            // for its e-mail, in its own auth0 subfolder.
            var org = Store.AddSsoOrganization("phrase-" + domain, "Org " + domain, domain, "conn-" + domain);
            var web = _server.AddUser("sso", Password, true);
            var auth0 = _server.AddUser("azo", Password, true);
            foreach (var name in new[] { web, auth0 })
                Store.UpdateProfile(Store.Account(name), new PasswordAndQuestionProfileDataUpload { email = name + "@" + domain });
            Isolated.Run("SsoWebSignIn", _data, Port, org.Phrase, org.Id, web, Password);
            Isolated.Run("Auth0SignIn", Path.Combine(_data, "auth0"), Port, auth0 + "@" + domain, Password);
        }

        [Fact]
        public void InvitationLinkRegistersOnceThenShowsTheUsedLinkMessage()
        {
            var name = "inv" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The link points at this server. The taken name is a user added on the spot, so the
            // job's first sign-up hits a duplicate name before the real one is accepted.
            var link = Store.Invite("1", name + "@example.com", "127.0.0.1:" + Port);
            Isolated.Run("QuickRegister", _data, Port, link, name, _server.AddUser("tk", Password, true));
            Assert.Equal("Wu", Store.Account(name).LastName);
            // A fresh subfolder starts the same link over, which the server now refuses.
            Isolated.Run("UsedLink", Path.Combine(_data, "again"), Port, link);
        }

        /// <summary>
        /// The user lock, the user wipe and the client wipe, whose address the job fills with the
        /// device id. Only after the client wipe does a second sign-in run on the same data.
        /// </summary>
        [Theory]
        [InlineData("users/{0}/lock", false)]
        [InlineData("users/{0}/wipe", true)]
        [InlineData("clients/{1}/wipe", true)]
        public void WipeAndLockLogOutWithTheirReason(string admin, bool wipe)
        {
            var user = _server.AddUser("wl", Password, true);
            Isolated.Run("WipeOrLock", _data, Port, user, admin, wipe);
            if (admin.StartsWith("clients"))
                Isolated.Run("SignInAfterWipe", _data, Port, user);
        }
    }

    public static partial class Jobs
    {
        /// <summary>
        /// Signs in from the login screen, waits for main, then goes through the passcode step. The
        /// returned main view model gives jobs its SettingsVM. The default password is the one the
        /// tests create users with.
        /// </summary>
        private static MainViewModel SignInAs(AppSession app, string user, string password = "Secret123!")
        {
            app.WaitFor<LoginViewModel>();
            app.Type("set UserLogin " + user, "set Password " + password, "run LoginCommand");
            var main = app.WaitFor<MainViewModel>();
            ChoosePasscode(app);
            return main;
        }

        public static void CompleteProfile(string data, int port, string user)
        {
            using (var app = new AppSession(data, port))
            {
                app.WaitFor<LoginViewModel>();
                app.Type("set UserLogin " + user, "set Password Secret123!", "run LoginCommand");
                var signup = app.WaitFor<SignupViewModel>();
                // The profile loads after the screen opens; the picture and fields are set only
                // once loading ends.
                app.Until(() => !signup.InProgress, "profile loaded");
                var picture = Path.Combine(data, "picture.png");
                // Writes the embedded bytes to picture.png; the file picker's [Choose] prompt then
                // takes that path.
                File.WriteAllBytes(picture, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8DwHwAFBQIAX8jx0gAAAABJRU5ErkJggg=="));
                app.Type("run PickImage");
                app.WaitForLine("[Choose]");
                app.Type(picture);
                app.Until(() => signup.Profile.Url != null, "picture chosen");
                app.Type("set FirstName Ann", "set LastName Lee", "set Phone +12025550123", "set SecurityQuestionAnswer Rex", "run SaveAndContinue");
                app.WaitFor<MainViewModel>();
                Assert.Equal("Lee", Settings.LoggedUser.LastName);
                ChoosePasscode(app);
                // Going back from main must leave no screen, which shows the finished sign-up
                // screen was not kept below it.
                app.Type("back");
                app.Until(() => app.Host.Presenter.Current == null, "no finished sign-up screen below main");
            }
        }

        public static void EditProfile(string data, int port, string user, string password)
        {
            using (var app = new AppSession(data, port))
            {
                SignInAs(app, user);
                app.Type("run SettingsVM.NavigateToProfile");
                var profile = app.WaitFor<ProfileViewModel>();
                app.Until(() => profile.IsSecurityQuestionsLoaded, "profile from the server");
                // A set with no value blanks the first name, and saving must show the invalid-name
                // line before the valid save.
                app.Type("set FirstName", "run SaveProfileCommand");
                app.WaitForLine("Invalid first name");
                app.Type("set FirstName Ann", "set Title Nurse", "set Password " + password, "set ConfirmPassword " + password, "run SaveProfileCommand");
                // The save is seen through the logged-in user's Title in Settings.
                app.Until(() => Settings.LoggedUser.Title == "Nurse", "saved profile");
                app.Type("run LogoutCommand");
                app.Until(() => app.Screens.Last() == "LoginViewModel", "login");
            }
        }

        public static void AwayMessage(string data, int port, string user, string escalation)
        {
            using (var app = new AppSession(data, port))
            {
                SignInAs(app, user);
                var errors = new System.Collections.Generic.List<Exception>();
                // Collects the exception of every ConnectionMessage published while the away
                // screen works.
                var token = Mvx.Resolve<Cirrious.MvvmCross.Plugins.Messenger.IMvxMessenger>().Subscribe<Chat.Core.Messages.ConnectionMessage>(m => errors.Add(m.Exception));
                app.Type("run SettingsVM.NavigateToAwayMessage");
                var away = app.WaitFor<AwayMessageViewModel>();
                // An end date five days before the start must show the [End Date/Time] prompt and
                // mark the settings invalid.
                app.Type("set AwayMessageOn true", "set AwayMessage Out of office", "set StartDate 2030-01-10 09:00", "set EndDate 2030-01-05 09:00");
                app.WaitForLine("[End Date/Time]");
                Assert.True(away.HasInvalidSettings);
                app.Type("set EndDate 2030-01-20 17:00", "set EscalationOn true", "run SelectEscalationCommand");
                app.WaitFor<ContactsPickerViewModel>();
                app.Type("run FindContactCommand " + escalation);
                // Waits for the contact to be chosen and for the picker to return to the away
                // screen.
                app.Until(() => away.EscalationContact != null && app.Host.Presenter.Current == away, "escalation contact chosen");
                Assert.False(away.HasInvalidSettings);
                app.Type("run SavePresenceSettingsCommand");
                app.Until(() => Settings.LoggedUser.AwayOn, "away on");
                // Waits a second, then for Busy to clear, so the collected errors include the work
                // that follows the save.
                System.Threading.Thread.Sleep(1000);
                app.Until(() => !Settings.Busy, "busy banner ended");
                // The screen asked for the presence of a user who had never saved one: no connection error.
                Assert.All(errors, Assert.Null);
                // Keeps the subscription token reachable until here; the MvvmCross messenger ends
                // a subscription once its token is collected.
                GC.KeepAlive(token);
            }
        }

        // The organisation enforces a passcode with a one-minute timeout, which the settings keep on; on closing, the deactivation time is set back as if the app had been away.
        public static void PasscodeLock(string data, int port, string user)
        {
            using (var app = new AppSession(data, port))
            {
                var settings = SignInAs(app, user).SettingsVM;
                // The enforced passcode was already asked for during sign-in.
                Assert.Contains("PasscodeViewModel", app.Screens);
                app.Until(() => settings.PasscodeSettingText == "Require Passcode after 1 min.", "enforced passcode in the settings");
                var shown = app.Screens.Count;
                // Toggling an enforced passcode opens no screen and leaves the provider enforcing
                // a one-minute timeout.
                app.Type("run SettingsVM.TogglePasscode");
                Assert.Equal(shown, app.Screens.Count);
                Assert.True(Mvx.Resolve<IPasscodeProvider>().PasscodeEnforced);
                Assert.Equal(1, Mvx.Resolve<IPasscodeProvider>().PasscodeTimeout);
            }
            AwayTwoMinutes();
        }

        /// <summary>
        /// Two minutes is past the one-minute timeout, so the next session opens on the verify
        /// screen.
        /// </summary>
        private static void AwayTwoMinutes()
        {
            var settings = Mvx.Resolve<IDataService>().GetPasscodeSettings();
            settings.DeactivatedTime = DateTime.Now.AddMinutes(-2);
            Mvx.Resolve<IDataService>().SavePasscodeSettingsAsync(settings).Wait();
        }

        public static void PasscodeUnlock(string data, int port, int wrong)
        {
            using (var app = new AppSession(data, port))
            {
                var passcode = app.WaitFor<PasscodeViewModel>();
                // The session starts locked, in verify mode.
                Assert.Equal(PasscodeMode.Verify, passcode.CurrentMode);
                for (var i = 0; i < wrong; i++)
                {
                    // 9999 is a wrong code; 1234, typed below, unlocks.
                    app.Type("run EnterKeyCommand 9", "run EnterKeyCommand 9", "run EnterKeyCommand 9", "run EnterKeyCommand 9");
                    // The input opens again a moment before the entered digits are cleared.
                    app.Until(() => (passcode.EnterKeyCommand.CanExecute("1") && passcode.DisplayPasscodeString == PasscodeViewModel.EmptyPasscodeDisplayString) || app.Screens.Last() == "LoginViewModel", "input again");
                }
                // Five wrong codes end at login, so neither the unlock nor AwayTwoMinutes follows.
                if (wrong == 5)
                {
                    app.Until(() => app.Screens.Last() == "LoginViewModel", "logout after five wrong codes");
                    return;
                }
                app.Type("run EnterKeyCommand 1", "run EnterKeyCommand 2", "run EnterKeyCommand 3", "run EnterKeyCommand 4");
                app.Until(() => app.Host.Presenter.Current is MainViewModel, "main after unlocking");
            }
            // Locks the next session again for the run with five wrong codes.
            AwayTwoMinutes();
        }

        public static void HelpAndStatus(string data, int port, string user)
        {
            using (var app = new AppSession(data, port))
            {
                SignInAs(app, user);
                app.Type("run SettingsVM.NavigateToHelp");
                app.WaitFor<HelpViewModel>();
                app.Type("run OpenWebPageCommand terms");
                // The terms page opens in the in-app web view at the terms site's address.
                Assert.StartsWith("http://www.terms.example/", app.WaitFor<InAppWebViewModel>().StartAddress);
                app.Type("back", "run StatusCommand");
                var status = app.WaitFor<StatusViewModel>();
                // The crash raises the test exception whose text the test later finds in the
                // uploaded log; the returned token starts with "log".
                app.Type("run CrashCommand", "run UploadLog");
                app.Until(() => status.LogToken != null && status.LogToken.StartsWith("log"), "log uploaded");
                // The hidden switch returns to login with environment "dev" and hidden options
                // shown.
                app.Type("back", "run SwitchEnvironmentCommand dev");
                app.Until(() => app.Screens.Last() == "LoginViewModel", "login");
                Assert.Equal("dev", Settings.EnvironmentId);
                Assert.True(Settings.ShowHiddenOptions);
            }
        }

        // The web view's steps: it opens the organisation's page, the member signs in there, and the page at the finish address holds the token.
        public static void SsoWebSignIn(string data, int port, string phrase, string orgId, string user, string password)
        {
            using (var app = new AppSession(data, port))
            {
                app.WaitFor<LoginViewModel>();
                app.Type("run EnableSSOCommand", "set UserLogin " + phrase, "run ContinueCommand");
                var sso = app.WaitFor<AuthSSOViewModel>();
                // The phrase resolves to the organisation, whose start URL ends in /manage/ and
                // its id.
                Assert.EndsWith("/manage/" + orgId, sso.AuthStartUrl);
                string finish;
                using (var web = new HttpClient())
                {
                    // HttpClient follows redirects, so the final request URI is the finish address
                    // with jwtToken in its query.
                    var page = web.PostAsync(sso.AuthStartUrl, new FormUrlEncodedContent(new System.Collections.Generic.Dictionary<string, string> { { "username", user }, { "password", password } })).Result;
                    Assert.Equal(HttpStatusCode.OK, page.StatusCode);
                    finish = page.RequestMessage.RequestUri.AbsoluteUri;
                }
                // Replays the web view's events in order: start, then the start page loaded, then
                // the finish page loaded. After that the view model is in progress until the token
                // arrives.
                app.Type("run StartProcessingCommand " + sso.AuthStartUrl, "run UriLoadedCommand " + sso.AuthStartUrl, "run UriLoadedCommand " + finish);
                Assert.True(sso.InProgress);
                // Passes the jwtToken value from the finish address, quoted, as the loaded token.
                app.Type("run TokenLoadedCommand \"" + Regex.Match(finish, "jwtToken=([^&]+)").Groups[1].Value + "\"");
                app.WaitFor<MainViewModel>();
            }
        }

        public static void Auth0SignIn(string data, int port, string email, string password)
        {
            using (var app = new AppSession(data, port))
            {
                var login = app.WaitFor<LoginViewModel>();
                // The connections load first. After that an e-mail in the SSO domain switches the
                // screen to SSO login.
                app.Until(() => !login.InProgress, "connections");
                app.Type("set UserLogin " + email);
                Assert.Equal(LoginScreenType.SSOLogin, login.ScreenType);
                // A wrong password must first show the error line; the right one then leads to the
                // sign-up screen.
                app.Type("set Password not-" + password, "run LoginCommand");
                app.WaitForLine("Wrong user name or password.");
                app.Type("set Password " + password, "run LoginCommand");
                app.WaitFor<SignupViewModel>();
            }
        }

        public static void QuickRegister(string data, int port, string link, string name, string taken)
        {
            // The parsed link is placed in Settings before the session starts, so the app opens on
            // quick registration.
            Settings.QuickRegistration = QuickRegistrationLink.Parse(link);
            using (var app = new AppSession(data, port))
            {
                var register = app.WaitFor<QuickRegisterViewModel>();
                app.Until(() => !register.InProgress && register.IsSecurityQuestionsLoaded, "invitation signed in");
                // The first attempt uses a taken user name and must be refused before the real
                // name is tried.
                app.Type("set UserName " + taken, "set Password Secret123!", "set ConfirmedPassword Secret123!", "set FirstName Eve", "set LastName Wu",
                    "set Phone +12025550199", "set SecurityQuestionKey first_pet", "set SecurityQuestionAnswer Rex", "set AgreeWithTerms true", "run SignUpCommand");
                app.WaitForLine("This user name is already taken.");
                app.Type("set UserName " + name, "run SignUpCommand");
                app.WaitFor<MainViewModel>();
                // A finished registration clears the stored link.
                Assert.Null(Settings.QuickRegistration);
                app.Until(() => !Settings.Busy, "busy banner ended");
            }
        }

        public static void UsedLink(string data, int port, string link)
        {
            // The same link a second time shows the used-link message and then returns to login.
            Settings.QuickRegistration = QuickRegistrationLink.Parse(link);
            using (var app = new AppSession(data, port))
            {
                app.WaitForLine("This invitation link has already been used.");
                app.Until(() => app.Screens.Last() == "LoginViewModel", "login");
            }
        }

        // admin: the administrator's call on the server, {0} the user, {1} this device's identifier; the device's address book outlasts a wipe.
        public static void WipeOrLock(string data, int port, string user, string admin, bool wipe)
        {
            using (var app = new AppSession(data, port))
            {
                app.Type("addressbook Carl Cole carl@nowhere.example");
                SignInAs(app, user);
                var terminated = new System.Collections.Generic.List<string>();
                // Replaces the device service for everything the app resolves after sign-in, so a
                // termination is only recorded.
                Mvx.RegisterSingleton<IDeviceService>(TerminateRecorder.Wrap(Mvx.Resolve<IDeviceService>(), terminated));
                // Sign-in leaves exactly one user database in the folder; a wipe must delete it.
                var userDb = Directory.GetFiles(data, "SafeChat.user.*.db").Single();
                using (var web = new HttpClient())
                    Assert.Equal(HttpStatusCode.NoContent, web.PostAsync("https://127.0.0.1:" + port + "/admin/" + string.Format(admin, user, Settings.DeviceId), null).Result.StatusCode);
                // For the user-level calls the job opens the profile before the notice is
                // expected; the client wipe needs no such step.
                if (admin.StartsWith("users"))
                    app.Type("run SettingsVM.NavigateToProfile");
                app.WaitForLine(wipe ? "[Data Removed]" : "[Account Locked]");
                app.Until(() => app.Screens.Last() == "LoginViewModel", "login");
                // A wipe deletes the user database and records one termination; a lock does
                // neither.
                Assert.Equal(wipe, !File.Exists(userDb));
                Assert.Equal(wipe ? 1 : 0, terminated.Count);
                Assert.Equal("Cole", Mvx.Resolve<IDeviceService>().GetFullAddressBookData().Result.Single().last_name);
            }
        }

        // The wipe was delivered on the socket: the device signs in again and keeps its data.
        public static void SignInAfterWipe(string data, int port, string user)
        {
            using (var app = new AppSession(data, port))
            {
                app.WaitFor<LoginViewModel>();
                var terminated = new System.Collections.Generic.List<string>();
                Mvx.RegisterSingleton<IDeviceService>(TerminateRecorder.Wrap(Mvx.Resolve<IDeviceService>(), terminated));
                SignInAs(app, user);
                // Waits until the address book sync finishes or a termination is recorded, then
                // requires that none was recorded.
                app.Until(() => Mvx.Resolve<IChatService>().AddressbookSyncNormalizeFinished || terminated.Count > 0, "signed in");
                Assert.Empty(terminated);
            }
        }
    }

    // The device service as the app sees it, with the app's termination recorded instead of done (it would end the test run).
    public class TerminateRecorder : DispatchProxy
    {
        private IDeviceService _inner;
        private System.Collections.Generic.List<string> _terminated;

        /// <summary>
        /// DispatchProxy.Create builds a proxy that implements IDeviceService and sends every call
        /// to Invoke. The cast through object reaches the proxy's own fields, which are set before
        /// it is returned.
        /// </summary>
        public static IDeviceService Wrap(IDeviceService inner, System.Collections.Generic.List<string> terminated)
        {
            var proxy = Create<IDeviceService, TerminateRecorder>();
            ((TerminateRecorder)(object)proxy)._inner = inner;
            ((TerminateRecorder)(object)proxy)._terminated = terminated;
            return proxy;
        }

        /// <summary>
        /// TerminateApp is recorded by its first argument and returns null. Every other call is
        /// forwarded to the wrapped service.
        /// </summary>
        protected override object Invoke(MethodInfo method, object[] args)
        {
            if (method.Name == "TerminateApp")
            {
                _terminated.Add((string)args[0]);
                return null;
            }
            try
            {
                return method.Invoke(_inner, args);
            }
            catch (TargetInvocationException ex)
            {
                // Reflection wraps an exception thrown by the wrapped service in
                // TargetInvocationException; rethrowing the inner one lets callers see its own
                // type.
                throw ex.InnerException;
            }
        }
    }
}
