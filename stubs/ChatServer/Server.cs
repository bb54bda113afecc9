// Replacement of the chat server that can't be had here: HTTPS REST and WSS on 127.0.0.1, started in-process or by Program.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace ChatServer
{
    public class Server : IDisposable
    {
        private readonly WebApplication _app;

        private Server(WebApplication app, Store store)
        {
            _app = app;
            Store = store;
            Port = new Uri(app.Urls.First()).Port;
        }

        public Store Store { get; private set; }

        /// <summary>
        /// The bound port (useful when started with port 0).
        /// </summary>
        public int Port { get; private set; }

        /// <summary>
        /// Listens on https://127.0.0.1:port and wss://127.0.0.1:port/ with a fresh, empty state.
        /// </summary>
        public static Server Start(int port)
        {
            var certificate = X509CertificateLoader.LoadPkcs12FromFile(FindCertificate(), string.Empty);
            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseKestrelHttpsConfiguration();
            builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port, l => l.UseHttps(certificate)));
            var app = builder.Build();
            var store = new Store();

            app.Use(async (ctx, next) =>
            {
                try
                {
                    await next();
                }
                finally
                {
                    Console.WriteLine("{0:HH:mm:ss} {1} {2}{3} {4}", DateTime.UtcNow, ctx.Request.Method, ctx.Request.Path, ctx.Request.QueryString, ctx.Response.StatusCode);
                }
            });
            app.UseWebSockets();
            app.Map("/", (Func<HttpContext, Task>)(async ctx =>
            {
                if (!ctx.WebSockets.IsWebSocketRequest)
                {
                    ctx.Response.StatusCode = StatusCodes.Status404NotFound;
                    return;
                }
                Console.WriteLine("WS open");
                await new ChatSocket(await ctx.WebSockets.AcceptWebSocketAsync(), store).Run(ctx.RequestAborted);
                Console.WriteLine("WS closed");
            }));
            new Rest(store).Map(app);

            app.StartAsync().GetAwaiter().GetResult();
            return new Server(app, store);
        }

        /// <summary>
        /// CHAT_SERVER_CERT, else cert/server.pfx (made by make-cert.sh) beside this source, above the program or above the current folder.
        /// </summary>
        private static string FindCertificate([CallerFilePath] string source = "")
        {
            var path = Environment.GetEnvironmentVariable("CHAT_SERVER_CERT");
            if (!string.IsNullOrEmpty(path))
                return path;
            foreach (var start in new[] { Path.GetDirectoryName(source), AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
            {
                for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                {
                    foreach (var candidate in new[] { Path.Combine(dir.FullName, "cert", "server.pfx"), Path.Combine(dir.FullName, "stubs", "ChatServer", "cert", "server.pfx") })
                    {
                        if (File.Exists(candidate))
                            return candidate;
                    }
                }
            }
            throw new FileNotFoundException("No certificate: run stubs/ChatServer/make-cert.sh or set CHAT_SERVER_CERT.");
        }

        public void Wait()
        {
            _app.WaitForShutdown();
        }

        public void Dispose()
        {
            _app.StopAsync().GetAwaiter().GetResult();
            ((IDisposable)_app).Dispose();
        }
    }
}
