/*
 * Declares a cache for contacts and groups keyed by int id, with blocking, cached-only and
 * Task-returning reads, add or update, removal, generic Touch and Remove, and statistics for each
 * store.
 */
namespace Chat.Core.Interfaces
{
    using Chat.Core.Helpers.Telemetry;
    using Chat.Core.Model;
    using System.Threading.Tasks;

public interface IStoreService
    {
        Contact GetContact(int id);

        Contact GetCachedContact(int id);

        Task<Contact> GetContactAsync(int id);

        void AddUpdateContact(Contact contact);

        Group GetGroup(int id);

        Group GetCachedGroup(int id);

        Task<Group> GetGroupAsync(int id, CTQContext ctqContext = null);

        void AddUpdateGroup(Group group);

        void RemoveGroup(int id);

        void Touch<T>(T entry);

        void Remove<T>(T entry);

        void ClearAll();

        StoreStatistics ContactStatistics { get; }

        StoreStatistics GroupStatistics { get; }
    }
}
