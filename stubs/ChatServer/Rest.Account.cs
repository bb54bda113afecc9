// Replacement of the chat server that can't be had here: presence, the SSO server (key phrase info, sign-in page, invitation sign-up), the Auth0 tenant, log upload, and the administrator's lock and wipe with their headers.
using System.Net;
using System.Threading.Tasks;
using Chat.Core.Model;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace ChatServer
{
    public partial class Rest
    {
        private const string SsoFinishPath = "/sso/finish";

        partial void MapAccount(IEndpointRouteBuilder app)
        {
            ((IApplicationBuilder)app).Use(async (ctx, next) =>
            {
                var header = ctx.Request.Headers.Authorization.ToString();
                var user = header.StartsWith("Bearer ") ? _store.UserOf(header.Substring(7).Trim()) : null;
                if (user != null && user.WipePending)
                {
                    user.WipePending = false;
                    ctx.Response.Headers["X-SecureMessaging-Purge"] = "1";
                }
                else if (user != null && user.Locked)
                    ctx.Response.Headers["X-SecureMessaging-Locked"] = "1";
                if (user != null && user.UserName == null && HttpMethods.IsPut(ctx.Request.Method) && ctx.Request.Path == "/profile" && !await TakeUserName(ctx, user))
                    return;
                await next();
            });
            app.MapGet("/presence", ctx => Authorized(ctx, user => new PresenceObject { presence = user.Presence }));
            app.MapPut("/presence", PutPresence);
            app.MapGet("/api/v1/organization/keyPhrase/{phrase}/sso/info", ctx =>
            {
                var info = _store.SsoInfo((string)ctx.Request.RouteValues["phrase"], "https://" + ctx.Request.Host + SsoFinishPath);
                return info == null ? NotFound(ctx) : Write(ctx, info);
            });
            app.MapGet("/manage/{id}", ctx => Page(ctx, "<form method=\"post\"><input name=\"username\"/><input name=\"password\" type=\"password\"/><button>Sign in</button></form>"));
            app.MapPost("/manage/{id}", SsoSignIn);
            app.MapGet(SsoFinishPath, ctx => Page(ctx, WebUtility.HtmlEncode(ctx.Request.Query["jwtToken"].ToString())));
            app.MapGet("/api/v1/autoSignup", ctx => Write(ctx, _store.AutoSignup(ctx.Request.Query["orgId"], ctx.Request.Query["contactId"], ctx.Request.Query["time"], ctx.Request.Query["key"])));
            app.MapGet("/auth0/connections", ctx => Write(ctx, _store.Auth0Connections()));
            app.MapPost("/auth0/login", async ctx =>
            {
                var form = await ctx.Request.ReadFormAsync();
                await Write(ctx, _store.Auth0SignIn(form["username"], form["password"], form["connection"]));
            });
            app.MapGet("/userInfo", ctx =>
            {
                var details = _store.Auth0Details(ctx.Request.Query["access_token"]);
                if (details != null)
                    return Write(ctx, details);
                ctx.Response.StatusCode = StatusCodes.Status401Unauthorized;
                return Task.CompletedTask;
            });
            app.MapPost("/logs", async ctx => await Write(ctx, _store.AddLog(await Read<LogRootobject>(ctx))));
            app.MapPost("/clients/{id}/success", ctx => Done(ctx, _store.ClientWipeDone((string)ctx.Request.RouteValues["id"])));
            app.MapPost("/admin/users/{name}/lock", ctx => Admin(ctx, user => _store.Lock(user)));
            app.MapPost("/admin/users/{name}/wipe", ctx => Admin(ctx, user => user.WipePending = true));
            app.MapPost("/admin/clients/{id}/wipe", ctx => Done(ctx, _store.WipeClient((string)ctx.Request.RouteValues["id"])));
            app.MapPost("/admin/sso", ctx => Write(ctx, _store.AddSsoOrganization(ctx.Request.Query["phrase"], ctx.Request.Query["name"], ctx.Request.Query["domain"], ctx.Request.Query["connection"].ToString() is var c && c.Length > 0 ? c : null)));
            app.MapPost("/admin/invitations", ctx => Write(ctx, _store.Invite(ctx.Request.Query["org"], ctx.Request.Query["email"], ctx.Request.Host.ToString())));
        }

        private static Task NotFound(HttpContext ctx)
        {
            ctx.Response.StatusCode = StatusCodes.Status404NotFound;
            return Task.CompletedTask;
        }

        private static Task Done(HttpContext ctx, bool found)
        {
            ctx.Response.StatusCode = found ? StatusCodes.Status204NoContent : StatusCodes.Status404NotFound;
            return Task.CompletedTask;
        }

        private static Task Page(HttpContext ctx, string body)
        {
            ctx.Response.ContentType = "text/html; charset=utf-8";
            return ctx.Response.WriteAsync("<html><body>" + body + "</body></html>");
        }

        private Task Admin(HttpContext ctx, System.Action<User> action)
        {
            var user = _store.Account((string)ctx.Request.RouteValues["name"]);
            if (user != null)
                action(user);
            return Done(ctx, user != null);
        }

        // An invited account (no user name yet) takes the user name its quick registration sends along with the profile; a taken one is answered as the registration answers it.
        private async Task<bool> TakeUserName(HttpContext ctx, User user)
        {
            ctx.Request.EnableBuffering();
            QuickRegisterProfileDataUploadRootobject root;
            using (var reader = new System.IO.StreamReader(ctx.Request.Body, System.Text.Encoding.UTF8, false, 1024, true))
                root = Newtonsoft.Json.JsonConvert.DeserializeObject<QuickRegisterProfileDataUploadRootobject>(await reader.ReadToEndAsync());
            ctx.Request.Body.Position = 0;
            var error = root != null && root.profile != null && !string.IsNullOrWhiteSpace(root.profile.username) ? _store.TakeUserName(user, root.profile.username.Trim()) : null;
            if (error != null)
                await Write(ctx, new RegisterUserResponse { error = error });
            return error == null;
        }

        private async Task PutPresence(HttpContext ctx)
        {
            var user = Authorize(ctx);
            var root = user == null ? null : await Read<PresenceObject>(ctx);
            if (root == null || root.presence == null)
            {
                if (user != null)
                    ctx.Response.StatusCode = StatusCodes.Status400BadRequest;
                return;
            }
            if (!root.presence.daily && root.presence.to_date < root.presence.from_date)
            {
                await Write(ctx, new SMServerError { code = (int)SMApiErrorCodes.ValidationFailed, message = "The end is before the start." }, StatusCodes.Status422UnprocessableEntity);
                return;
            }
            user.Presence = root.presence;
            await Write(ctx, root);
        }

        // The organisation's sign-in page: a member's name and password lead on to the finish address with the session token.
        private async Task SsoSignIn(HttpContext ctx)
        {
            var form = await ctx.Request.ReadFormAsync();
            var token = _store.SsoSignIn((string)ctx.Request.RouteValues["id"], form["username"], form["password"]);
            if (token == null)
            {
                ctx.Response.StatusCode = StatusCodes.Status401Unauthorized;
                await Page(ctx, "Wrong user name or password.");
                return;
            }
            ctx.Response.Redirect("https://" + ctx.Request.Host + SsoFinishPath + "?jwtToken=" + WebUtility.UrlEncode(token));
        }
    }
}
