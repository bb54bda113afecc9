/*
 * Each method here is one start of the app: it opens an AppSession on a data folder and server
 * port, then acts as a user would. Screens are awaited by view model type or name. Input is typed
 * as "set Property value" and "run Command" lines, and WaitForLine waits for the app's output.
 * AppSession.Screens records the view model names in the order they were shown. Asserts fail
 * inside the load context, and Isolated.Run rethrows the exception to the test.
 */
using System.Linq;
using Chat.Core.ViewModels;
using Xunit;

namespace Chat.Host.Tests
{
    // The jobs as a user runs them on one start of the program; each method runs in its own load context (see Isolated).
    public static partial class Jobs
    {
        public static void StartShowsLogin(string data, int port)
        {
            using (var app = new AppSession(data, port))
            {
                app.WaitFor<LoginViewModel>();
                // A start with no saved session must show exactly Splash and then Login, with no
                // other screen in between.
                Assert.Equal(new[] { "SplashViewModel", "LoginViewModel" }, app.Screens);
            }
        }

        public static void SignIn(string data, int port, string user, string password, string expected)
        {
            using (var app = new AppSession(data, port))
            {
                app.WaitFor<LoginViewModel>();
                // The first attempt uses a wrong password ("not-" plus the real one), so the
                // server's error must appear before a good sign-in is tried.
                app.Type("set UserLogin " + user, "set Password not-" + password, "run LoginCommand");
                app.WaitForLine("[Error] Wrong password.");
                app.Type("set Password " + password, "run LoginCommand");
                // The caller names the expected screen: "MainViewModel" for a complete profile, or
                // "SignupViewModel" when the name is missing.
                app.WaitFor(expected);
                if (expected == "MainViewModel")
                    ChoosePasscode(app);
            }
        }

        public static void NextStartShows(string data, int port, string expected)
        {
            using (var app = new AppSession(data, port))
            {
                app.WaitFor(expected);
                // Only the first two screens are checked, so screens shown later, such as the
                // passcode screen, do not matter. Login must not appear anywhere.
                Assert.Equal(new[] { "SplashViewModel", expected }, app.Screens.Take(2));
                Assert.DoesNotContain("LoginViewModel", app.Screens);
            }
        }

        public static void Register(string data, int port, string user)
        {
            using (var app = new AppSession(data, port))
            {
                app.WaitFor<LoginViewModel>();
                app.Type("run ShowSignUpCommand");
                var registration = app.WaitFor<RegistrationViewModel>();
                // The form, including SecurityQuestionKey first_pet, is filled in only once the
                // questions have loaded.
                app.Until(() => registration.IsSecurityQuestionsLoaded, "security questions");
                // Email is left empty on purpose, so the first SignUpCommand must fail with the
                // e-mail error.
                app.Type("set UserName " + user, "set Password Secret123!", "set ConfirmedPassword Secret123!",
                    "set SecurityQuestionKey first_pet", "set SecurityQuestionAnswer Rex", "set AgreeWithTerms true", "run SignUpCommand");
                app.WaitForLine("[Error] Enter your e-mail.");
                // Next the e-mail is valid but the password is "short", which must give the
                // too-short error before the valid password is sent.
                app.Type("set Email " + user + "@example.com", "set Password short", "set ConfirmedPassword short", "run SignUpCommand");
                app.WaitForLine("[Error] The password is too short.");
                app.Type("set Password Secret123!", "set ConfirmedPassword Secret123!", "run SignUpCommand");
                app.WaitFor<SignupViewModel>();
            }
        }

        public static void RegisterBlockedDomain(string data, int port)
        {
            using (var app = new AppSession(data, port))
            {
                app.WaitFor<LoginViewModel>();
                app.Type("run ShowSignUpCommand");
                app.WaitFor<RegistrationViewModel>();
                // Setting only this e-mail is enough. No sign-up command is run, and the app goes
                // back to Login by itself.
                app.Type("set Email dana@agency-one.example");
                // Login is counted twice, once before registration and once after, so the first
                // Login screen does not end the wait.
                app.Until(() => app.Screens.Count(s => s == "LoginViewModel") == 2, "login again");
                Assert.Equal(Chat.Core.Model.LoginScreenType.OrgSearch, app.WaitFor<LoginViewModel>().ScreenType);
            }
        }

        public static void ForgotPassword(string data, int port, string user, string answer)
        {
            using (var app = new AppSession(data, port))
            {
                app.WaitFor<LoginViewModel>();
                app.Type("run ForgotPasswordCommand");
                var forgot = app.WaitFor<ForgotPasswordViewModel>();
                // Input is typed only when the questions have loaded and no request is running.
                app.Until(() => forgot.IsSecurityQuestionsLoaded && !forgot.InProgress, "security questions");
                app.Type("set UserInput " + user, "run ContinueCommand");
                // For the key first_pet, the server's question text must be shown before an answer
                // is given.
                app.Until(() => forgot.QuestionText == "What was the name of your first pet?", "security question");
                app.Type("set UserInput not-" + answer, "run ContinueCommand");
                app.WaitForLine("[Error] The answer to the security question is not correct.");
                // After the wrong answer, the job waits for InProgress to clear, so the second
                // ContinueCommand is not sent while the first check is still running.
                app.Until(() => !forgot.InProgress, "answer checked");
                app.Type("set UserInput " + answer, "run ContinueCommand");
                app.WaitForLine("An e-mail with the next steps has been sent.");
                app.Until(() => app.Screens.Last() == "LoginViewModel", "login again");
            }
        }

        // via: "settings", "help", or "badtoken" (the stored session meets a server that does not know its token).
        public static void LogOut(string data, int port, string via)
        {
            using (var app = new AppSession(data, port))
            {
                // All three variants start from the session that SignIn saved, so Main is shown
                // first.
                app.WaitFor<MainViewModel>();
                if (via == "help")
                {
                    app.Type("run SettingsVM.NavigateToHelp");
                    app.WaitFor<HelpViewModel>();
                    app.Type("run LogoutCommand");
                }
                else if (via == "settings")
                {
                    app.Type("run SettingsVM.LogoutCommand");
                }
                else
                {
                    // Nothing is typed here. The app must report the expired session on its own
                    // and return to Login.
                    app.WaitForLine("[Session Expired]");
                }
                app.Until(() => app.Screens.Last() == "LoginViewModel", "login");
                // Main must appear before the last Login, which shows that Login came after the
                // user was signed in.
                Assert.True(app.Screens.IndexOf("MainViewModel") < app.Screens.LastIndexOf("LoginViewModel"));
            }
        }

        // A user whose policy enforces a passcode (no organisation, or one that asks for it) chooses one on the screen shown once signed in.
        private static void ChoosePasscode(AppSession app)
        {
            // Settings is static, so in this load context it holds only the user who signed in
            // during this start.
            if (!Chat.Core.Helpers.Settings.LoggedUser.EnforcePasscode)
                return;
            var passcode = app.WaitFor<PasscodeViewModel>();
            // Four key presses, 1, 2, 3 and 4, set the passcode. The job waits for the
            // confirmation step with an empty display, then the same four keys confirm it.
            app.Type("run EnterKeyCommand 1", "run EnterKeyCommand 2", "run EnterKeyCommand 3", "run EnterKeyCommand 4");
            app.Until(() => passcode.IsSecondStepConfigure && passcode.DisplayPasscodeString == PasscodeViewModel.EmptyPasscodeDisplayString, "passcode confirmation step");
            app.Type("run EnterKeyCommand 1", "run EnterKeyCommand 2", "run EnterKeyCommand 3", "run EnterKeyCommand 4");
            // The presenter takes the passcode screen off its stack before it shows main again.
            app.Until(() => app.Screens.Last() == "MainViewModel", "main after the passcode");
        }
    }
}
