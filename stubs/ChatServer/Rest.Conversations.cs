// Replacement of the chat server that can't be had here: groups, group messages, the message post, receipts and media with their blob URLs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Chat.Core.Model;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json.Linq;

namespace ChatServer
{
    public partial class Rest
    {
        partial void MapConversations(IEndpointRouteBuilder app)
        {
            app.MapGet("/groups", ctx => Authorized(ctx, user => _store.Groups(user, (int)Number(ctx, "page"), (int)Number(ctx, "per_page"))));
            app.MapPost("/groups", CreateGroup);
            app.MapGet("/groups/{id:int}", ctx => WithGroup(ctx, (user, group) => Write(ctx, new RootobjectGroupResponse { group = _store.ToResponse(group, user) })));
            app.MapPut("/groups/{id:int}", UpdateGroup);
            app.MapDelete("/groups/{id:int}", ctx => WithGroup(ctx, (user, group) =>
            {
                _store.LeaveGroup(group, user);
                ctx.Response.StatusCode = StatusCodes.Status204NoContent;
                return Task.CompletedTask;
            }));
            app.MapGet("/groups/{id:int}/messages", ctx => WithGroup(ctx, (user, group) => Write(ctx, _store.Messages(group, user, Number(ctx, "before"), Number(ctx, "after"), (int)Number(ctx, "page"), (int)Number(ctx, "per_page")))));
            app.MapPost("/messages", PostMessage);
            app.MapGet("/receipts/{id}", ctx => Authorized(ctx, user =>
            {
                var receipts = _store.Receipts(user, (string)ctx.Request.RouteValues["id"]);
                return receipts == null ? null : new SeenReceiptsRootObject { receipts = receipts };
            }));
            app.MapPost("/media/{kind}", PostMedia);
            app.MapGet("/media/{kind}", GetMedia);
            app.MapPut("/blobs/{**key}", PutBlob);
            app.MapGet("/blobs/{**key}", GetBlob);
            app.MapPost("/admin/notifications", PostNotification);
        }

        /// <summary>
        /// What the organisation's server sends: {"organization", "users": [user names], "notification": {...}, "files": {"name": base64}}.
        /// </summary>
        private async Task PostNotification(HttpContext ctx)
        {
            var root = await Read<JObject>(ctx);
            var users = root["users"].Select(u => _store.UserNamed((string)u)).Where(u => u != null).Select(u => u.Id).ToArray();
            var files = ((JObject)root["files"] ?? new JObject()).Properties().Select(f => new KeyValuePair<string, byte[]>(f.Name, Convert.FromBase64String((string)f.Value))).ToArray();
            await Write(ctx, new ReceivedMessageRootobject { message = _store.Broadcast((string)root["organization"], users, root["notification"].ToObject<NotificationMessage>(), files) });
        }

        private static double Number(HttpContext ctx, string name)
        {
            double value;
            return double.TryParse(ctx.Request.Query[name], NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        private async Task WithGroup(HttpContext ctx, Func<User, Store.ServerGroup, Task> action)
        {
            var user = Authorize(ctx);
            if (user == null)
                return;
            var group = _store.Group(int.Parse((string)ctx.Request.RouteValues["id"]));
            if (group == null || !group.Members.ContainsKey(user.Id))
                ctx.Response.StatusCode = StatusCodes.Status404NotFound;
            else
                await action(user, group);
        }

        private async Task CreateGroup(HttpContext ctx)
        {
            var user = Authorize(ctx);
            var root = user == null ? null : await Read<RootObjectGroupCreateOrUpdate>(ctx);
            if (root != null && root.group != null)
                await Write(ctx, new RootobjectGroupResponse { group = _store.ToResponse(_store.CreateGroup(user, root.group), user) });
            else if (user != null)
                ctx.Response.StatusCode = StatusCodes.Status400BadRequest;
        }

        private Task UpdateGroup(HttpContext ctx)
        {
            return WithGroup(ctx, async (user, group) =>
            {
                var root = (JObject)(await Read<JObject>(ctx))["group"];
                if (root == null)
                {
                    ctx.Response.StatusCode = StatusCodes.Status400BadRequest;
                    return;
                }
                _store.UpdateGroup(group, user, root.ToObject<GroupCreateOrUpdate>(), root["deleted_at"] == null ? 0 : (double)root["deleted_at"]);
                await Write(ctx, new RootobjectGroupResponse { group = _store.ToResponse(group, user) });
            });
        }

        private async Task PostMessage(HttpContext ctx)
        {
            var user = Authorize(ctx);
            if (user == null)
                return;
            var frame = await Read<JObject>(ctx);
            var message = frame["message"] == null ? null : _store.Post(user, frame["message"].ToObject<SendMessage>());
            if (message != null)
                await Write(ctx, new ReceivedMessageRootobject { message = message });
            else
                ctx.Response.StatusCode = ChatSocket.HandleSimple(_store, user, frame) ? StatusCodes.Status204NoContent : StatusCodes.Status400BadRequest;
        }

        private static MediaRootobject Media(HttpContext ctx, string key, int parts)
        {
            var base_ = "https://" + ctx.Request.Host + "/blobs/";
            if ((string)ctx.Request.RouteValues["kind"] != "video_clip")
                return new MediaRootobject { key = key, uri = base_ + key };
            var clips = Enumerable.Range(1, Math.Max(1, parts)).Select(i => key + ".part" + i).ToArray();
            return new MediaRootobject { key = key, video_clips = clips.Select(c => new VideoClips { key = c, uri = base_ + c }).ToArray() };
        }

        private async Task PostMedia(HttpContext ctx)
        {
            var root = Authorize(ctx) == null ? null : await Read<MediaPostObject>(ctx);
            if (root != null && root.key != null)
                await Write(ctx, Media(ctx, root.key, root.parts));
            else if (ctx.Response.StatusCode != StatusCodes.Status401Unauthorized)
                ctx.Response.StatusCode = StatusCodes.Status400BadRequest;
        }

        private async Task GetMedia(HttpContext ctx)
        {
            if (Authorize(ctx) == null)
                return;
            var key = (string)ctx.Request.Query["key"];
            var media = key == null ? null : Media(ctx, key, _store.PartsOf(key));
            if (media == null || (media.uri != null ? _store.GetBlob(key) == null : media.video_clips.Any(c => _store.GetBlob(c.key) == null)))
                ctx.Response.StatusCode = StatusCodes.Status404NotFound;
            else
                await Write(ctx, media);
        }

        private async Task PutBlob(HttpContext ctx)
        {
            var data = new MemoryStream();
            await ctx.Request.Body.CopyToAsync(data);
            _store.PutBlob((string)ctx.Request.RouteValues["key"], data.ToArray());
            ctx.Response.StatusCode = StatusCodes.Status200OK;
        }

        private async Task GetBlob(HttpContext ctx)
        {
            var data = _store.GetBlob((string)ctx.Request.RouteValues["key"]);
            if (data == null)
            {
                ctx.Response.StatusCode = StatusCodes.Status404NotFound;
                return;
            }
            ctx.Response.ContentType = "application/octet-stream";
            await ctx.Response.Body.WriteAsync(data);
        }
    }
}
