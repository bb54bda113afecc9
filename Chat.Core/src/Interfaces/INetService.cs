/*
 * Declares the HTTP layer: GET, POST, PUT and DELETE calls to a uri that return a typed object, a
 * string or a success flag. Each takes an optional token and a callerName that CallerMemberName
 * fills with the calling member's name, so callers normally omit it.
 */
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Chat.Core.Helpers.Telemetry;

namespace Chat.Core.Interfaces
{
    public interface INetService
    {
        /// <summary>
        /// useToken appears only on the GET calls, and returnErrorContent appears only on
        /// GetServerObject. CTQContext is taken by the GET calls and by the object-returning POST
        /// and PUT.
        /// </summary>
        Task<T> GetServerObject<T>(string uri, string token = null, bool useToken = true,
                [CallerMemberName] string callerName = "", CTQContext ctqContext = null,
                bool returnErrorContent = false);

        Task<bool> GetIfSucceedAsync(string uri, string token = null, bool useToken = true,
                [CallerMemberName] string callerName = "", CTQContext ctqContext = null);

        Task<string> GetServerStringAsync(string uri, string token = null, bool useToken = true,
                [CallerMemberName] string callerName = "", CTQContext ctqContext = null);

        /// <summary>
        /// The string-returning POST and PUT require jsonData, while the bool and object variants
        /// default it to an empty string.
        /// </summary>
        Task<string> PostServerStringAsync(string uri, string jsonData, string token = null,
                [CallerMemberName] string callerName = "");

        Task<bool> PostServerStringGetIfSucceedAsync(string uri, string jsonData = "",
                string token = null, [CallerMemberName] string callerName = "");

        Task<T> PostServerStringGetObjectAsync<T>(string uri, string jsonData = "", string token = null,
                [CallerMemberName] string callerName = "", CTQContext ctqContext = null);

        Task<T> PutServerStringGetObjectAsync<T>(string uri, string jsonData = "", string token = null,
                [CallerMemberName] string callerName = "", CTQContext ctqContext = null);

        Task<string> PutServerStringAsync(string uri, string jsonData, string token = null,
                [CallerMemberName] string callerName = "");

        Task<bool> DeleteServerAsync(string uri, string token = null,
            [CallerMemberName] string callerName = "");
    }
}
