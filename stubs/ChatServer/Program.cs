// Replacement of the chat server that can't be had here: the console start, port from CHAT_SERVER_PORT (default 8443).
using System;

namespace ChatServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port;
            if (!int.TryParse(Environment.GetEnvironmentVariable("CHAT_SERVER_PORT"), out port))
                port = 8443;
            using (var server = Server.Start(port))
            {
                if (Environment.GetEnvironmentVariable("CHAT_SERVER_SEED") != null)
                    server.Store.Seed(Environment.GetEnvironmentVariable("CHAT_SERVER_SEED"));
                Console.WriteLine("chat server on https://127.0.0.1:{0} and wss://127.0.0.1:{0}/", server.Port);
                server.Wait();
            }
        }
    }
}
