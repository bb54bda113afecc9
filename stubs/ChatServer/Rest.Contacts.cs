// Replacement of the chat server that can't be had here: contacts (by id, by phone/e-mail hash, by e-mail), organisations with their users and the administrators' settings change, and the company directory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Chat.Core.Model;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace ChatServer
{
    public partial class Rest
    {
        partial void MapContacts(IEndpointRouteBuilder app)
        {
            app.MapGet("/contacts", ctx => Authorized(ctx, user => ctx.Request.Query.ContainsKey("q")
                ? new UsersServerDataRootobject { users = _store.ContactsByHash(user, ctx.Request.Query["q"]) }
                : (object)new ContactsRootobject { contacts = _store.ContactsOf(user) }));
            app.MapGet("/contacts/{id:int}", ctx => Authorized(ctx, user =>
            {
                var contact = _store.ContactById(user, int.Parse((string)ctx.Request.RouteValues["id"]));
                return contact == null ? null : new ContactDataRootobject { contact = contact };
            }));
            app.MapGet("/search", ctx => Authorized(ctx, user => new SearchResultsRootObject { searches = _store.ContactsByEmail(user, ctx.Request.Query["q"]) }));
            app.MapGet("/organizations", ctx => Authorized(ctx, user => new OrganizationRootobject { organizations = _store.OrganizationsFor(user) }));
            app.MapGet("/organizations/{id}/users", ctx => OrganizationUsers(ctx, null));
            app.MapGet("/organizations/{id}/users/search", ctx => OrganizationUsers(ctx, (string)ctx.Request.Query["q"] ?? string.Empty));
            app.MapPost("/admin/organizations/{name}/settings", async ctx => await Done(ctx, _store.UpdateOrganization((string)ctx.Request.RouteValues["name"], (await Read<Newtonsoft.Json.Linq.JObject>(ctx)).ToString())));
            app.MapGet("/directories/groups", ctx => Authorized(ctx, user => Paged(ctx, _store.DirectoryGroups(user, (long)Number(ctx, "group_id"), Search(ctx)), (items, meta) => new { groups = items, meta })));
            app.MapGet("/directories/contacts", ctx => Authorized(ctx, user => Paged(ctx, _store.DirectoryContacts(user, (long)Number(ctx, "group_id"), Search(ctx)), (items, meta) => new { contact = items, meta })));
            app.MapGet("/directories/contacts/{id:long}", ctx => Authorized(ctx, user => _store.DirectoryContact(user, long.Parse((string)ctx.Request.RouteValues["id"]))));
        }

        /// <summary>
        /// Writes what the user's request gives, or 404 for null.
        /// </summary>
        private async Task Authorized(HttpContext ctx, Func<User, object> answer)
        {
            var user = Authorize(ctx);
            if (user == null)
                return;
            var result = answer(user);
            if (result == null)
                ctx.Response.StatusCode = StatusCodes.Status404NotFound;
            else
                await Write(ctx, result);
        }

        private Task OrganizationUsers(HttpContext ctx, string search)
        {
            return Authorized(ctx, user =>
            {
                var users = _store.OrganizationUsers(user, (string)ctx.Request.RouteValues["id"], search);
                return users == null ? null : Paged(ctx, users, (items, meta) => new OrganizationUsersRootobject { users = items.ToArray(), meta = meta });
            });
        }

        private static string Search(HttpContext ctx)
        {
            var q = (string)ctx.Request.Query["q"];
            return string.IsNullOrWhiteSpace(q) ? null : q.Trim();
        }

        /// <summary>
        /// One page (query page, per_page; 1 and 50 when absent) of the items, with its meta.
        /// </summary>
        private static object Paged<T>(HttpContext ctx, List<T> all, Func<List<T>, PageableSearchMeta, object> shape)
        {
            var page = (int)Math.Max(1, Number(ctx, "page"));
            var perPage = (int)Number(ctx, "per_page");
            perPage = perPage > 0 ? perPage : 50;
            var meta = new PageableSearchMeta { page = page, per_page = perPage, total_pages = Math.Max(1, (all.Count + perPage - 1) / perPage) };
            return shape(all.Skip((page - 1) * perPage).Take(perPage).ToList(), meta);
        }
    }
}
