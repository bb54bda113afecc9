// Replacement of the chat server that can't be had here: the REST endpoints the core calls, JSON in the core's model shapes.
using System.IO;
using System.Threading.Tasks;
using Chat.Core.Model;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json;

namespace ChatServer
{
    public partial class Rest
    {
        private readonly Store _store;

        public Rest(Store store)
        {
            _store = store;
        }

        public void Map(IEndpointRouteBuilder app)
        {
            app.MapPost("/logins", async ctx => await Write(ctx, _store.Login(await Read<AuthRequest>(ctx))));
            app.MapPost("/registered_users", async ctx => await Write(ctx, _store.Register(await Read<RegisterUserRequest>(ctx))));
            app.MapGet("/security_questions", ctx => Write(ctx, Store.SecurityQuestions));
            app.MapPost("/forgot_password", ForgotPassword);
            app.MapPost("/reset_password", async ctx => await Write(ctx, _store.Reset(await Read<ResetPasswordRequest>(ctx))));
            app.MapGet("/profile", ctx => Authorized(ctx, user => new ProfileDataRootobject { profile = user.ToProfile() }));
            app.MapPut("/profile", PutProfile);
            app.MapPost("/clients", PostClient);
            app.MapPost("/devices", PostDevice);
            app.MapDelete("/devices/{id:int}", DeleteDevice);
            MapAccount(app);
            MapConversations(app);
            MapContacts(app);
            MapCalls(app);
        }

        partial void MapAccount(IEndpointRouteBuilder app);

        partial void MapConversations(IEndpointRouteBuilder app);

        partial void MapContacts(IEndpointRouteBuilder app);

        partial void MapCalls(IEndpointRouteBuilder app);

        private static async Task<T> Read<T>(HttpContext ctx)
        {
            using (var reader = new StreamReader(ctx.Request.Body))
            {
                return JsonConvert.DeserializeObject<T>(await reader.ReadToEndAsync());
            }
        }

        private static Task Write(HttpContext ctx, object value, int status = StatusCodes.Status200OK)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            return ctx.Response.WriteAsync(JsonConvert.SerializeObject(value, JsonSettings.DefaultSerializationSettings));
        }

        /// <summary>
        /// The user of the request's "Authorization: Bearer" token; null after answering 401.
        /// </summary>
        private User Authorize(HttpContext ctx)
        {
            var header = ctx.Request.Headers.Authorization.ToString();
            var user = header.StartsWith("Bearer ") ? _store.UserOf(header.Substring(7).Trim()) : null;
            if (user == null)
                ctx.Response.StatusCode = StatusCodes.Status401Unauthorized;
            return user;
        }

        private async Task ForgotPassword(HttpContext ctx)
        {
            var result = _store.Forgot(await Read<ForgotPasswordRequest>(ctx));
            if (result == null)
                await Write(ctx, new AuthError { code = (int)SMApiErrorCodes.ValidationFailed, msg = "Unknown user name or e-mail." }, StatusCodes.Status404NotFound);
            else
                await Write(ctx, result);
        }

        private async Task PutProfile(HttpContext ctx)
        {
            var user = Authorize(ctx);
            if (user == null)
                return;
            var root = await Read<PasswordAndQuestionProfileDataUploadRootobject>(ctx);
            var error = root == null || root.profile == null ? new AuthError { code = (int)SMApiErrorCodes.ValidationFailed, msg = "No profile." } : _store.UpdateProfile(user, root.profile);
            if (error != null)
                await Write(ctx, new RegisterUserResponse { error = error }, StatusCodes.Status422UnprocessableEntity);
            else
                await Write(ctx, new ProfileDataRootobject { profile = user.ToProfile() });
        }

        private async Task PostClient(HttpContext ctx)
        {
            var user = Authorize(ctx);
            var root = user == null ? null : await Read<ClientDataRoot>(ctx);
            if (root != null && root.client != null)
                await Write(ctx, new ClientDataUpdatedRootobject { client = _store.RegisterClient(user, root.client) });
            else if (user != null)
                ctx.Response.StatusCode = StatusCodes.Status400BadRequest;
        }

        private async Task PostDevice(HttpContext ctx)
        {
            var user = Authorize(ctx);
            var root = user == null ? null : await Read<DeviceUpdateRoot>(ctx);
            if (root != null && root.device != null)
                await Write(ctx, _store.AddDevice(user, root.device));
            else if (user != null)
                ctx.Response.StatusCode = StatusCodes.Status400BadRequest;
        }

        private Task DeleteDevice(HttpContext ctx)
        {
            var user = Authorize(ctx);
            return user == null ? Task.CompletedTask : Done(ctx, _store.RemoveDevice(user, int.Parse((string)ctx.Request.RouteValues["id"])));
        }

        private class PasswordAndQuestionProfileDataUploadRootobject
        {
            public PasswordAndQuestionProfileDataUpload profile { get; set; }
        }
    }
}
