/*
 * Tests that drive whole app starts against one local chat server that is shared by every test in
 * the class. ServerFixture starts the server and chooses a root folder for data, and AddUser puts
 * accounts straight into the server's store. Each test then calls Isolated.Run with the name of a
 * method in Jobs and its own data folder. Two runs in the same test share that folder, so a later
 * start sees the session that an earlier one saved. Tests never run in parallel in this assembly.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Chat.Core.Model;
using ChatServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Chat.Host.Tests
{
    // The chat server replacement on a free loopback port, shared by the tests; each test makes its own accounts.
    public sealed class ServerFixture : IDisposable
    {
        public ServerFixture()
        {
            // FreePort asks the OS for a loopback port and releases it again, so the server can
            // bind to that number.
            Server = Server.Start(FreePort());
            // The "N" format gives 32 hex digits with no hyphens, so each fixture writes into a
            // new folder under the temp path.
            DataRoot = Path.Combine(Path.GetTempPath(), "chat-host-tests", Guid.NewGuid().ToString("N"));
        }

        // The tests' data folders; removed when all tests are done, as app starts of this process may still write to them until then.
        public string DataRoot { get; private set; }

        public Server Server { get; private set; }

        public static int FreePort()
        {
            // Binding to port 0 lets the OS choose a free port, which LocalEndpoint then reports.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // The listener is stopped before the port is returned, so the port is free for
            // Server.Start to bind.
            listener.Stop();
            return port;
        }

        // A new account with the security question first_pet (answer "Rex"); complete gives it a name and phone.
        public string AddUser(string prefix, string password, bool complete)
        {
            // Eight hex digits make each name unique on the shared server. For example, prefix
            // "ann" gives a name like "ann3f9a0c1b", and the e-mail becomes that name plus
            // "@example.com".
            var name = prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
            var result = Server.Store.Register(new RegisterUserRequest
            {
                username = name, email = name + "@example.com", password = password, confirmed_password = password,
                security_question = "first_pet", security_answer = "Rex"
            });
            // A failed registration stops the test here, before any app start runs.
            Assert.Null(result.error);
            // Without this step the account has no first name, last name or phone. The "bob" test
            // needs that to reach the Signup screen.
            if (complete)
                Server.Store.UpdateProfile(Server.Store.UserOf(result.token), new PasswordAndQuestionProfileDataUpload { first_name = "Ann", last_name = name, phone = "+12025550123" });
            return name;
        }

        // A complete account, signed in once on the data folder.
        public ChatServer.User SignedIn(string data)
        {
            var name = AddUser("ann", "Secret123!", true);
            Isolated.Run("SignIn", data, Server.Port, name, "Secret123!", "MainViewModel");
            return Server.Store.UserNamed(name);
        }

        public void Dispose()
        {
            Server.Dispose();
            // Each failed delete waits 200 ms. The IOException filter catches only while i is 0 to
            // 9, so the eleventh failure escapes and fails the run, after about 2 seconds of
            // retries. The loop ends as soon as the folder is gone.
            for (int i = 0; Directory.Exists(DataRoot); i++)
            {
                try
                {
                    Directory.Delete(DataRoot, true);
                }
                catch (IOException) when (i < 10)
                {
                    Thread.Sleep(200);
                }
            }
        }
    }

    public class JobTests : IClassFixture<ServerFixture>
    {
        private const string Password = "Secret123!";
        private readonly ServerFixture _server;
        private readonly string _data;

        public JobTests(ServerFixture server)
        {
            _server = server;
            // Each test instance builds a new folder under DataRoot. Runs within one test share
            // app state, but separate tests do not.
            _data = Path.Combine(server.DataRoot, Guid.NewGuid().ToString("N"));
        }

        private int Port
        {
            get { return _server.Server.Port; }
        }

        [Fact]
        public void StartWithoutSessionGoesFromSplashToLogin()
        {
            Isolated.Run("StartShowsLogin", _data, Port);
        }

        [Fact]
        public void SignInShowsTheServersErrorThenGoesToMainAndTheNextStartToo()
        {
            var user = _server.AddUser("ann", Password, true);
            // SignIn saves a session in _data, and the next start on the same folder must go to
            // Main without the Login screen.
            Isolated.Run("SignIn", _data, Port, user, Password, "MainViewModel");
            Isolated.Run("NextStartShows", _data, Port, "MainViewModel");
        }

        [Fact]
        public void ProfileWithoutNameGoesToSignupNowAndOnTheNextStart()
        {
            var user = _server.AddUser("bob", Password, false);
            // The incomplete profile leads to Signup both right after sign-in and on the next
            // start.
            Isolated.Run("SignIn", _data, Port, user, Password, "SignupViewModel");
            Isolated.Run("NextStartShows", _data, Port, "SignupViewModel");
        }

        [Fact]
        public void RegisterChecksTheFieldsThenGoesToSignup()
        {
            Isolated.Run("Register", _data, Port, "cid" + Guid.NewGuid().ToString("N").Substring(0, 8));
        }

        [Fact]
        public void RegisterWithABlockedDomainMovesToOrganisationSearch()
        {
            Isolated.Run("RegisterBlockedDomain", _data, Port);
        }

        [Fact]
        public void ForgotPasswordAsksTheQuestionThenMailsANewPassword()
        {
            var user = _server.AddUser("eve", Password, true);
            Isolated.Run("ForgotPassword", _data, Port, user, "Rex");
            // The server's outbox holds entries that start with "address: ". This checks that a
            // mail went to this user's address.
            Assert.Contains(_server.Server.Store.Outbox, m => m.StartsWith(user + "@example.com: "));
        }

        [Theory]
        [InlineData("settings")]
        [InlineData("help")]
        [InlineData("badtoken")]
        public void LogOutGoesBackToLogin(string via)
        {
            var user = _server.AddUser("fay", Password, true);
            Isolated.Run("SignIn", _data, Port, user, Password, "MainViewModel");
            // For "settings" and "help", the saved session is still valid on the fixture's server.
            if (via != "badtoken")
            {
                Isolated.Run("LogOut", _data, Port, via);
                return;
            }
            // For "badtoken", a new server is started whose store does not know the token that
            // SignIn saved. It is disposed once the job ends.
            using (var fresh = Server.Start(ServerFixture.FreePort()))
                Isolated.Run("LogOut", _data, fresh.Port, via);
        }
    }
}
