/*
 * A URL-keyed cache contract; Download takes a content type, a crypt key owner and a decrypt id,
 * plus a success callback and an optional error callback.
 */
using Chat.Core.Model;
using Chat.Core.Services;

namespace Chat.Core.Interfaces
{
    public interface ICacheService
    {
        bool Contains(string url);
        void Download(string url, ContentType contentType, object extraInfo, CryptKeyOwner cryptKeyOwner, object decryptId, System.Action callback, System.Action callbackError = null);
        void ClearAll();
        void DeleteCacheEntry(string url);
    }
}
