// Replacement of the chat server that can't be had here: the video call endpoints (new session, accept, decline, exists).
using System.Threading.Tasks;
using Chat.Core.Model;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace ChatServer
{
    public partial class Rest
    {
        partial void MapCalls(IEndpointRouteBuilder app)
        {
            app.MapPost("/media/video/call", ctx => Authorized(ctx, user => new VideoCallResponseRoot { video = _store.NewCall(user) }));
            app.MapPost("/media/video/accept", ctx => Answer(ctx, true));
            app.MapPost("/media/video/decline", ctx => Answer(ctx, false));
            app.MapPost("/media/video/exists", async ctx =>
            {
                var user = Authorize(ctx);
                var root = user == null ? null : await Read<VideoCallActionJsonRoot>(ctx);
                if (root != null)
                    ctx.Response.StatusCode = _store.OpenCall(user, root.video) != null ? StatusCodes.Status200OK : StatusCodes.Status404NotFound;
            });
        }

        private async Task Answer(HttpContext ctx, bool accept)
        {
            var user = Authorize(ctx);
            var root = user == null ? null : await Read<VideoCallActionJsonRoot>(ctx);
            if (root == null)
                return;
            var answer = _store.AnswerCall(user, root.video, accept);
            if (answer == null)
                ctx.Response.StatusCode = StatusCodes.Status404NotFound;
            else
                await Write(ctx, new VideoCallResponseRoot { video = answer });
        }
    }
}
